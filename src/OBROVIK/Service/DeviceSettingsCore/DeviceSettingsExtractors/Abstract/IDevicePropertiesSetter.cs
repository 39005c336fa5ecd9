
namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract
{
    /// <summary>
    /// Механизм обработки setter'ов в устройство
    /// </summary>
    public interface IDevicePropertiesSetter<T>
    {

        /// <summary>
        /// Reports only overall success; per-setting outcomes need
        /// IDevicePropertiesSetterWithStatus instead.
        /// </summary>
        bool SetProperty(T value);
    }
}
