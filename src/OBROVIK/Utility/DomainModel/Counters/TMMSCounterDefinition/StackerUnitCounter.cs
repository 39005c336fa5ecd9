/*
 * Maps finishing counters to XML: finisher, punch, staple, booklet, finisher main tray, double
 * fold and triple fold. Each is uint?, so a count the XML omits stays null instead of reading as
 * zero.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition
{
    public class StackerUnitCounter
    {
        [XmlElement("finisher_counter")]
        public uint? finisher_counter { get; set; }

        [XmlElement("punch_counter")]
        public uint? punch_counter { get; set; }

        [XmlElement("staple_counter")]
        public uint? staple_counter { get; set; }

        [XmlElement("booklet_counter")]
        public uint? booklet_counter { get; set; }

        /// <summary>
        /// This element is separate from finisher_counter, and the two are read independently.
        /// </summary>
        [XmlElement("finisher_main_tray_counter")]
        public uint? finisher_main_tray_counter { get; set; }

        [XmlElement("double_fold_counter")]
        public uint? double_fold_counter { get; set; }

        [XmlElement("triple_fold_counter")]
        public uint? triple_fold_counter { get; set; }
    }
}
