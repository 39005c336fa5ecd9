/*
 * Carries one device consumable (colour, kind, level, maximum capacity and name) as a data
 * contract, so a data contract serializer reads and writes each value under the lower-case name in
 * its DataMember attribute.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface.Enum;

namespace OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface
{
    /// <summary>
    /// A consumable of a device with its level and capacity.
    /// </summary>
    [DataContract(Name = "generalConsumable")]
    public class GeneralConsumable
    {
        [DataMember(Name = "colorant")]
        public TonerColorant Colorant { get; set; }

        [DataMember(Name = "type")]
        public ConsumableType Type { get; set; }

        /// <summary>
        /// Level and MaxCapacity are independent ints, and nothing here keeps Level within 0 to
        /// MaxCapacity.
        /// </summary>
        [DataMember(Name = "level")]
        public int Level { get; set; }

        [DataMember(Name = "maxCapacity")]
        public int MaxCapacity { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }
    }
}
