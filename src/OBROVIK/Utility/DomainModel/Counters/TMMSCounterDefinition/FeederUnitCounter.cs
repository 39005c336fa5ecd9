/*
 * Maps feed counters to XML: mpt, seven numbered cass counters, duplex and lpf. Each is uint?, so
 * a source the XML does not report stays null instead of reading as 0.
 */
using System.Xml.Serialization;


namespace OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition
{
    public class FeederUnitCounter
    {
        [XmlElement("mpt_counter")]
        public uint? mpt_counter { get; set; }

        /// <summary>
        /// cass_1 through cass_7 are fixed properties rather than a list. An eighth one would need
        /// its own property and element name.
        /// </summary>
        [XmlElement("cass_1_counter")]
        public uint? cass_1_counter { get; set; }

        [XmlElement("cass_2_counter")]
        public uint? cass_2_counter { get; set; }

        [XmlElement("cass_3_counter")]
        public uint? cass_3_counter { get; set; }

        [XmlElement("cass_4_counter")]
        public uint? cass_4_counter { get; set; }

        [XmlElement("cass_5_counter")]
        public uint? cass_5_counter { get; set; }

        [XmlElement("cass_6_counter")]
        public uint? cass_6_counter { get; set; }

        [XmlElement("cass_7_counter")]
        public uint? cass_7_counter { get; set; }

        [XmlElement("duplex_counter")]
        public uint? duplex_counter { get; set; }

        [XmlElement("lpf_counter")]
        public uint? lpf_counter { get; set; }
    }
}
