/*
 * Maps a toner's level, waste toner state and presence to XML elements, with the two states held
 * as enums.
 */
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition.Enum;

namespace OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition
{
    public class TonerStatus
    {
        /// <summary>
        /// This is a signed int, unlike the unsigned counters elsewhere.
        /// </summary>
        [XmlElement("level")] 
        public int Level { get; set; }

        [XmlElement("waste_toner_status")]
        public WasteTonerStatusType WasteTonerStatus { get; set; }

        [XmlElement("exist")] 
        public TonerExistType Exist { get; set; }
    }
}
