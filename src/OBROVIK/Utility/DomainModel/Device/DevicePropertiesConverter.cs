/*
 * Flattens DeviceProperties into GeneralDeviceExtractionProperties. SysLocation and ImportStatus
 * are read from BaseInfo, and the other members are assigned directly by name.
 */
namespace OBROVIK.Utility.DomainModel.Device
{
    public class DevicePropertiesConverter
    {
        /// <summary>
        /// A null deviceProperties or a null BaseInfo throws NullReferenceException.
        /// </summary>
        public static GeneralDeviceExtractionProperties Convert(DeviceProperties deviceProperties) 
            =>  new GeneralDeviceExtractionProperties() { 
                SysLocation = deviceProperties.BaseInfo.SysLocation,
                ImportStatus = deviceProperties.BaseInfo.ImportStatus,
                Firmware = deviceProperties.Firmware,
                Units = deviceProperties.Units,
                MediaInputs = deviceProperties.MediaInputs,
                Capability = deviceProperties.Capability,
                Memory = deviceProperties.Memory,
                PanelMessages = deviceProperties.PanelMessages,
                IsRegistered = deviceProperties.IsRegistered,
                RegisterationServerUrl = deviceProperties.RegisterationServerUrl
            };
    }
}
