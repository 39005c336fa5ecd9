/*
 * Maps three dp counters to XML: single side, both sides by inversion and both sides
 * simultaneously. Each is nullable, so an unreported counter stays null.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition
{
    public class InputUnitCounter
    {
        [XmlElement("dp_single_side_counter")]
        public uint? dp_single_side_counter { get; set; }

        [XmlElement("dp_both_sides_inversion_counter")]
        public uint? dp_both_sides_inversion_counter { get; set; }

        [XmlElement("dp_both_sides_simultaneity_counter")]
        public uint? dp_both_sides_simultaneity_counter { get; set; }
    }
}
