using OBROVIK.AccessDevice.DeviceController;

namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract
{
    /// <summary>
    /// Класс представляющий помощник для получения значений в парсерах
    /// </summary>
    public class DevicePropertiesHelper
    {
        /// <summary>
        /// контруллер для получения настроек
        /// </summary>
        protected readonly IDeviceController controller;
  
        /// <summary>
        /// IP-Address of current device
        /// </summary>
        internal string ip;

        /// <summary>
        /// Конструктор с параметрами
        /// </summary>
        /// <param name="controller">контруллер для получения настроек</param>
        /// <param name="ip">IP-Address of current device</param>
        public DevicePropertiesHelper(IDeviceController controller, string ip)
        {
            // Both values are stored as given with no null check, so a null controller only fails
            // later when a derived helper first reads a setting through it.
            this.controller = controller;
            this.ip = ip;
        }
    }
}
