/*
 * Holds one advanced-constraints entry as read from JSON: a type name, several numeric limits and
 * a not-empty flag.
 */
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceSettings.Converting;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class AdvancedConstraints
    {
        public string Type { get; set; }

        /// <summary>
        /// Min, Max, Step and the length and digit limits are typed object and read through
        /// ArraysJsonConverter, so their runtime type depends on that converter.
        /// </summary>
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Min { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Max { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Step { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object MaxLength { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object MinLength { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object NumberOfDigits { get; set; }

        public bool NotEmpty { get; set; }
    }
}
