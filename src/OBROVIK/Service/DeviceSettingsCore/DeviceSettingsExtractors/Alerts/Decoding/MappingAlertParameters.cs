namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts.Decoding
{
    /// <summary>
    /// Параметры сопоставления алерта при декодировании (IAlertsDecoder.DecodeAlert)
    /// </summary>
    public class MappingAlertParameters
    {
    }
}
