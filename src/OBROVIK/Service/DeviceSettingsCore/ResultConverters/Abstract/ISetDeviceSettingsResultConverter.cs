using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;

namespace OBROVIK.Service.DeviceSettingsCore.ResultConverters.Abstract
{
    /// <summary>
    /// Интерфейс Mapper'a применяемого для конвертации ответов на установку настроек устройства
    /// </summary>
    public interface ISetDeviceSettingsResultConverter
    {
        /// <summary>
        /// Конвертация ответа сервера устройства в коллекцию OperationStatusInfo
        /// </summary>
        /// <param name="deviceSettingsKeys">Список ключей настроек</param>
        /// <param name="responseResults">Результаты выполнения запроса на устройство</param>
        Dictionary<int, OperationStatusInfo> Convert(List<int> deviceSettingsKeys, List<object> responseResults);

        /// <summary>
        /// Конвертирование результата в операции
        /// </summary>
        /// <param name="deviceSettingsInformation">Настройки устройства</param>
        /// <param name="deviceSettingsKeys">Наименования настроек</param>
        /// <param name="responseResults">Результат установки настроек</param>
        /// <returns></returns>
        Dictionary<int, OperationStatusInfo> Convert(DeviceSettingsDeviceInfo deviceSettingsInformation, List<int> deviceSettingsKeys, List<object> responseResults);
    }
}
