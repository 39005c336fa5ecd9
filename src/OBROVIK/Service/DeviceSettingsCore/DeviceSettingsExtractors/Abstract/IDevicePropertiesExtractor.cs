namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract
{
    /// <summary>
    /// Интерфейс, выделяющий группу признаков из коллекции через парсер
    /// </summary>
    /// <typeparam name="T">тип группы признаков</typeparam>
    public interface IDevicePropertiesExtractor<T>
    {
        /// <summary>
        /// Выделяет из коллекции признаков группу признаков
        /// </summary>
        /// <param name="pollingJobOperation">Флаг, определяющий требуется ли установить в PollingJob в заголовок операции, когда делается метод Get / Search / Extract в Контроллер  </param>
        T ExtractProperties(bool? pollingJobOperation = null); 
    }
}
