using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Utility.Ioc;
using System.Collections.Concurrent;


namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract
{
    /// <summary>
    /// Извлекает настройки устройства в несколько потоков
    /// </summary>
    /// <typeparam name="T">Тип извлекаемых настроек</typeparam>
    public abstract class ParallelPropertiesExtractor<T> : DevicePropertiesToExtract, IDevicePropertiesExtractor<T>
    {
        /// <summary>
        /// The logger is resolved lazily from the IoC container, so construction does not need the
        /// container to be ready; the first log call does.
        /// </summary>
        private readonly System.Lazy<ILogger<ParallelPropertiesExtractor<T>>> lazyLogger = IoC.Instance().GetLazy<ILogger<ParallelPropertiesExtractor<T>>>();

        /// <summary>
        /// IO ( Debug в консоль и трассировка в лог-файл)
        /// </summary>
        private ILogger<ParallelPropertiesExtractor<T>> logger => lazyLogger.Value;

        /// <summary>
        /// контруллер для получения значений с устройства
        /// </summary>
        protected readonly IDeviceController controller;
        /// <summary>
        /// ip-адрес в String формате
        /// </summary>
        protected readonly string ip;

        /// <summary>
        /// Выделяет настройки в переданной коллекции
        /// </summary>
        /// <param name="result">Коллекция настроек, полученная с контроллера</param>
        public abstract T ExtractProperties(ConcurrentDictionary<int, RequestResult> result);  

        /// <summary>
        /// Конструктор
        /// </summary>
        protected ParallelPropertiesExtractor(IDeviceController controller, string ip)
        {
            // Controller and ip are kept as passed; the ip is not validated here and is only
            // carried for derived extractors to use.
            this.controller = controller;
            this.ip = ip;
        }

        /// <summary>
        /// Выделяет настройки в переданной коллекции
        /// </summary>
        /// <param name="pollingJobOperation">Флаг, определяющий требуется ли установить в PollingJob в заголовок операции, когда делается метод Get / Search / Extract в Контроллер  </param>

        public T ExtractProperties(bool? pollingJobOperation = null )
        {
            // PropertiesToExtract is null unless a subclass overrides it, so each concrete
            // extractor must supply its identifier set before this call is meaningful.
            ConcurrentDictionary<int, RequestResult> result  = controller.GetProperties (PropertiesToExtract, logger, pollingJobOperation: pollingJobOperation);
            // Parsing is left to the abstract overload, which receives whatever the controller
            // returned, including missing identifiers.
            return ExtractProperties(result);
        }
    }     
}
