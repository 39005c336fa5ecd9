/*
 * Holds one device's counter snapshot as read by XmlSerializer: an identifier, a timestamp and
 * four counter groups, each of which stays null when its element is missing.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition
{
    public class AllCounterDetails
    {

        [XmlElement("device_id")]
        public string DeviceId { get; set; }

        [XmlElement("time")]
        public long Time { get; set; }

        [XmlElement("accounting_counter")]
        public AccountingCounter AccountingCounter { get; set; }

        [XmlElement("device_life_counter")]
        public DeviceLifeCounter DeviceLifeCounter { get; set; }

        [XmlElement("accounting_general_counter")]
        public AccountingGeneralCounter AccountingGeneralCounter { get; set; }

        [XmlElement("device_unit_counter")]
        public DeviceUnitCounter DeviceUnitCounter { get; set; }
    }
}
