using System.Collections.Generic;

using OBROVIK.Utility.DomainModel.DeviceSettings.Properties;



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
