/*
 * Property constraints as deserialized from JSON: values keyed by id with their conditional
 * constraints, and an enabled condition that ArraysJsonConverter turns into nested object arrays.
 */
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.DeviceSettings.Converting;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceSettings.Models.Constraints
{
    public class PropertyConstraints : AdvancedConstraints
    {
        public Dictionary<string, ConditionalValueConstraint[]> Values { get; set; }

        [JsonConverter(typeof(DeviceSettings.Converting.ArraysJsonConverter))]
        public object Enabled { get; set; }
    }
}
