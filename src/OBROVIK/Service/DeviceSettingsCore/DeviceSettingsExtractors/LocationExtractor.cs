/*
 * Gets and sets the device's location string through the controller, one property at a time rather
 * than from a shared result.
 */
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;

namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors
{
    /// <summary>
    /// Reads and writes the device's location (sysLocation, property 5002).
    /// </summary>
    public class LocationExtractor : DevicePropertiesHelper, IDevicePropertiesExtractor<string>, IDevicePropertiesSetter<string>
    {
        private const int SysLocation = 5002;

        public LocationExtractor(IDeviceController controller, string ip)
            : base(controller, ip)
        {
        }

        /// <summary>
        /// pollingJobOperation is not used.
        /// </summary>
        public string ExtractProperties(bool? pollingJobOperation = null)
        {
            return controller.GetStringProperty(SysLocation);
        }

        /// <summary>
        /// True when the device accepted the value.
        /// </summary>
        public bool SetProperty(string value)
        {
            // A result that is not a RequestResult becomes null through the as cast and is
            // reported as not accepted.
            var result = controller.SetProperty(SysLocation, value) as RequestResult;
            return result != null && !result.isError();
        }
    }
}
