/*
 * Maps per-unit counters to XML in developer, drum, fuser, transfer, separate belt and charger
 * groups. The developer, drum and charger groups each have k, c, m and y variants. Each property
 * is uint?, so a counter the XML omits stays null, which is distinct from a reading of zero.
 * Property names match their element names exactly.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition
{
    public class DefaultUnitCounter
    {
        #region developer
        /// <summary>
        /// The k, c, m, y order is the same in the developer, drum and charger regions.
        /// </summary>
        [XmlElement("developer_k_counter")]
        public uint? developer_k_counter { get; set; }

        [XmlElement("developer_c_counter")]
        public uint? developer_c_counter { get; set; }

        [XmlElement("developer_m_counter")]
        public uint? developer_m_counter { get; set; }

        [XmlElement("developer_y_counter")]
        public uint? developer_y_counter { get; set; }
        #endregion

        #region drum
        [XmlElement("drum_k_counter")]
        public uint? drum_k_counter { get; set; }

        [XmlElement("drum_c_counter")]
        public uint? drum_c_counter { get; set; }

        [XmlElement("drum_m_counter")]
        public uint? drum_m_counter { get; set; }

        [XmlElement("drum_y_counter")]
        public uint? drum_y_counter { get; set; }
        #endregion

        /// <summary>
        /// The fuser has a single counter with no k, c, m, y split.
        /// </summary>
        [XmlElement("fuser_counter")]
        public uint? fuser_counter { get; set; }

        #region transfer
        /// <summary>
        /// The intermediate and second transfer counters are independent elements.
        /// </summary>
        [XmlElement("intermediate_transfer_counter")]
        public uint? intermediate_transfer_counter { get; set; }

        [XmlElement("second_transfer_counter")]
        public uint? second_transfer_counter { get; set; }
        #endregion

        /// <summary>
        /// This counter stands outside any region and has no variants.
        /// </summary>
        [XmlElement("separate_belt_counter")]
        public uint? separate_belt_counter { get; set; }

        #region charger
        /// <summary>
        /// These charger counters mirror the developer and drum sets one for one.
        /// </summary>
        [XmlElement("charger_k_counter")]
        public uint? charger_k_counter { get; set; }

        [XmlElement("charger_c_counter")]
        public uint? charger_c_counter { get; set; }

        [XmlElement("charger_m_counter")]
        public uint? charger_m_counter { get; set; }

        [XmlElement("charger_y_counter")]
        public uint? charger_y_counter { get; set; }
        #endregion
    }
}
