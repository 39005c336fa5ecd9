/*
 * Builds one sample DeviceProperties object for documentation by filling each of its sections from
 * a DevicePropertiesExampleFactory. GetExamples returns a new object on every call, but all calls
 * on one instance share the same factory.
 */
using OBROVIK.Utility.Common.DocumentationExamples;
using OBROVIK.Utility.Common.DocumentationExamples.Device;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.Common.Device.Examples
{
    public sealed class DevicePropertiesExample : IProvideExamples
    {
        /// <summary>
        /// The factory is created once per instance and reused on each GetExamples call.
        /// </summary>
        private readonly DevicePropertiesExampleFactory factory = new DevicePropertiesExampleFactory();

        public object GetExamples()
        {
            // Each section is built by its own factory method, so changing one sample section only
            // means changing the matching factory method.
            return new DeviceProperties
                       {
                           BaseInfo = this.factory.CreateDeviceBaseInfo(),
                           ConnectionParams = this.factory.CreateDeviceConnectionParams(),
                           Firmware = this.factory.CreateDeviceFirmware(),
                           Capability = this.factory.CreateDeviceCapability(),
                           Units = this.factory.CreateDeviceOptionUnits(),
                           MediaInputs = this.factory.CreateDeviceMediaInputs(),
                           Memory = this.factory.CreateMemory(),
                           Tags = this.factory.CreateTags(),
                           PanelMessages = this.factory.CreatePanelMessages()
                       };
        }
    }
}
