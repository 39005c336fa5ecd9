using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Properties
{
    /// <summary>
    /// Only DataMember members are serialized, under the camel-case names given, and these are the
    /// names the front end reads.
    /// </summary>
    [DataContract(Name = "uiAdvancedInfo")]
    public class UIAdvancedInfo : IUISettingEntity
    {
        /// <summary>
        /// Leaves every member null or false; the other constructors set only what they take.
        /// </summary>
        public UIAdvancedInfo()
        {

        }

        public UIAdvancedInfo(IReadOnlyList<UIValueInfo> values)
        {
            this.Values = values;
        }

        public UIAdvancedInfo(IReadOnlyList<UIValueInfo> values, string type)
        {
            this.Values = values;
            Type = type;
        }

        /// <summary>
        /// minLengh sets MinLength. Null limits mean the front end gets no bound for that
        /// constraint.
        /// </summary>
        public UIAdvancedInfo(IReadOnlyList<UIValueInfo> values, string type, int? min, int? max, double? step, int? maxLength, int? minLengh, bool notEmpty, int? numberOfDigits)
        {
            this.Values = values;
            Type = type;
            Min = min;
            Max = max;
            Step = step;
            MaxLength = maxLength;
            MinLength = minLengh;
            NotEmpty = notEmpty;
            NumberOfDigits = numberOfDigits;
        }

        /// <summary>
        /// Возможные значения
        /// </summary>
        [DataMember(Name = "values")]
        public IReadOnlyList<UIValueInfo> Values { get; private set; }

        /// <summary>
        /// Тип значения (Boolean, Number или String)
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; private set; }

        /// <summary>
        /// Минимальное целочисленное значение
        /// </summary>
        [DataMember(Name = "min")]
        public int? Min { get; private set; }

        /// <summary>
        /// Максимальное целочисленное значение
        /// </summary>
        [DataMember(Name = "max")]
        public int? Max { get; private set; }

        /// <summary>
        /// На каждое изменение будет меняться на step
        /// </summary>
        [DataMember(Name = "step")]
        public double? Step { get; private set; }

        /// <summary>
        /// Максимальная длина строки
        /// </summary>
        [DataMember(Name = "maxLength")]
        public int? MaxLength { get; private set; }

        /// <summary>
        /// Минимальная длина строки
        /// </summary>
        [DataMember(Name = "minLength")]
        public int? MinLength { get; private set; }

        /// <summary>
        /// Должно быть заполненно
        /// </summary>
        [DataMember(Name = "notEmpty")]
        public bool NotEmpty { get; set; }

        /// <summary>
        /// Количество цифр в строке
        /// </summary>
        [DataMember(Name = "numberOfDigits")]
        public int? NumberOfDigits { get; set; }
    }
}
