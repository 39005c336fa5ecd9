using System.Collections.Generic;




namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract
{
    /// <summary>
    /// Список настроек устройства, которые необходимо получить
    /// </summary>
    public class DevicePropertiesToExtract
    {
        /// <summary>
        /// Список настроек устройства, которые необходимо получить
        /// </summary>
        public virtual HashSet<int> PropertiesToExtract => null;
    } 
}
