using System.Collections.Generic;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;

namespace OBROVIK.AccessDevice.DeviceController.KmwsValueObjectValidators
{
    /// <summary>
    /// Представляет базовый класс валидатора объекта настроек для КМВ устройств
    /// </summary>
    internal abstract class BaseValidator : IValueObjectValidator
    {
        #region Proeprties

        /// <summary>
        /// Версия интерфейса KM-WService
        /// </summary>
        protected string bravaliaVersion;

        /// <summary>
        /// Имя модели устройства
        /// </summary>
        protected string modelName;

        /// <summary>
        /// Параметры адаптера для свойства объекта настроек
        /// </summary>
        protected AdaptorParams AdaptorParams;
        #endregion

        #region Methods

        /// <summary>
        /// Выполняет проверку объекта
        /// </summary>
        /// <param name="valueObject">Проверяемый объект</param>
        /// <returns>Список скорректированных свойств</returns>
        public abstract List<int> Validate(object valueObject);

        /// <summary>
        /// Инициализирует парамтеры валидатора объекта настроек
        /// </summary>
        /// <param name="bravaliaVersion">Версия интерфейса KM-WService</param>
        /// <param name="modelName">Имя модели устройства</param>
        public virtual void Init(string bravaliaVersion, string modelName, AdaptorParams adaptorParams)
        {
            // Stores the per-device context that derived validators read. modelName is used for
            // capability lookups, so Init must run before Validate.
            this.bravaliaVersion = bravaliaVersion;
            this.modelName = modelName;
            AdaptorParams = adaptorParams;
        }
        #endregion
    }

    /// <summary>
    /// Accepts any object and never changes it; it always returns an empty list.
    /// </summary>
    internal class CounterValidator : BaseValidator
    {
        public override List<int> Validate(object valueObject)
        {
            List<int> skippedProperties = new List<int>();

            return skippedProperties;
        }
    }
}
