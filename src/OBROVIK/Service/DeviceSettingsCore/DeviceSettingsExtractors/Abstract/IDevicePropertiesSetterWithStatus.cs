using System.Collections.Generic;

using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models;



namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract
{
    /// <summary>
    /// Механизм обработки setter'ов в устройство
    /// </summary>
    public interface IDevicePropertiesSetterWithStatus<T>
    {
        /// <summary>
        /// Передача настроек в устройство
        /// </summary>
        /// <param name="value">Настройки</param>
        List<DeviceSettingSetResult<int, OperationStatusInfo>> SetProperty(T value);

        /// <summary>
        /// Отдает ошибку, когда не смог установить настройку
        /// </summary>
        /// <param name="settings">Настройки</param>
        /// <param name="error">Ошибка</param>
        /// <returns></returns>
        List<DeviceSettingSetResult<int, OperationStatusInfo>> CreateErrorResult(T settings, OperationStatusInfo error);
    }
}
