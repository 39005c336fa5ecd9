using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;

namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding.Abstract
{
    /// <summary>
    /// Методы кодирования, декодирования алертов 
    /// </summary>
    public interface IAlertsDecoder
    {
        /// <summary>
        /// Генерация словаря алерта
        /// </summary>
        DecodedAlert DecodeAlert(DeviceAlert alert, MappingAlertParameters parameters);

        /// <summary>
        /// Получить значение общего параметра
        /// </summary>
        /// <param name="alert">Алерт с устройства </param>
        string GetTotalParameter(DeviceAlert alert);
    }
}
