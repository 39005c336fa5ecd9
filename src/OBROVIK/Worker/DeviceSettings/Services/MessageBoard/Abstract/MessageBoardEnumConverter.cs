using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Worker.DeviceSettings.Services.MessageBoard.Abstract
{
    /// <summary>
    /// Базовый класс преобразования значений Enum в соответствующие им строковые значения контроллера и обратно
    /// </summary>
    /// <typeparam name="T">Enum тип</typeparam>
    public abstract class MessageBoardEnumConverter<T> where T : struct
    {
        /// <summary>
        /// Each enum value maps to exactly one controller string; Add throws on a duplicate key.
        /// </summary>
        protected readonly Dictionary<T, string> Mapping = new Dictionary<T, string>();

        /// <summary>
        /// Конвертирует строкове значение контроллера в enum
        /// </summary>
        /// <param name="value"></param>
        /// <returns>
        /// возвращает соответствующее enum значение или default(T) если не удалось обработать
        /// </returns>
        public virtual T ConvertControllerValueToEnum(string value)
        {
            // Unknown or null controller strings give default(T), indistinguishable from a real
            // mapping for that value.
            return Mapping.FirstOrDefault(kv => kv.Value == value).Key;
        }

        /// <summary>
        /// Конвертирует значение перечисления в представление принятое контроллером
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public virtual string ConvertEnumToControllerValue(T value)
        {
            // Throws KeyNotFoundException for an enum value with no entry in Mapping.
            return Mapping[value];
        }
    }
}
