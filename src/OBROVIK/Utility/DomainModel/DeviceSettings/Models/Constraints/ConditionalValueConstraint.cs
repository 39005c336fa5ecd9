/*
 * Describes a conditional value rule in three parts, For, Visible and Selected; each is untyped
 * and read through ArraysJsonConverter, so its runtime type depends on that converter.
 */
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceSettings.Converting;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class ConditionalValueConstraint
    {
        [JsonConverter(typeof(ArraysJsonConverter))]
        public object For { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Visible { get; set; }

        [JsonConverter(typeof(ArraysJsonConverter))]
        public object Selected { get; set; }
    }
}
