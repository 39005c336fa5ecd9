/*
 * Bundles a device's filter info, adaptor parameters and capability into one object with no logic
 * of its own.
 */
using OBROVIK.Utility.DomainModel.Device;


namespace OBROVIK.Utility.DomainModel.Device.Filtter
{
    public class FullDeviceFilterInfo
    {
        public DeviceFilterInfo FilterInfo { get; set; }

        public DeviceAdaptorParams AdaptorParams { get; set; }

        public DeviceCapability CapabilityParams { get; set; }
    }
}
