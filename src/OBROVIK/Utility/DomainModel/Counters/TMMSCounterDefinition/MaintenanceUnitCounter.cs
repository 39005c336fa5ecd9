/*
 * Maps counters for maintenance kits a through e to XML elements with matching names. Each is
 * uint?, so a kit the XML omits deserializes as null rather than zero.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition
{
    public class MaintenanceUnitCounter
    {
        /// <summary>
        /// The kits are fixed properties, so adding a kit takes both a new property and a new
        /// element name.
        /// </summary>
        [XmlElement("maintenance_kit_a_counter")]
        public uint? maintenance_kit_a_counter { get; set; }

        [XmlElement("maintenance_kit_b_counter")]
        public uint? maintenance_kit_b_counter { get; set; }

        [XmlElement("maintenance_kit_c_counter")]
        public uint? maintenance_kit_c_counter { get; set; }

        [XmlElement("maintenance_kit_d_counter")]
        public uint? maintenance_kit_d_counter { get; set; }

        [XmlElement("maintenance_kit_e_counter")]
        public uint? maintenance_kit_e_counter { get; set; }
    }
}
