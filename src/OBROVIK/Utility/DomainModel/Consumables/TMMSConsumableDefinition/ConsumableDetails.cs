using System.Xml.Serialization;
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface;


namespace OBROVIK.Utility.DomainModel.Consumables.TMMSConsumableDefinition
{
    /// <summary>
    /// Consumable report for one device.
    /// </summary>
    public class ConsumableDetails
    {

        /// <summary>
        /// Get or set DeviceId
        /// </summary>
        [XmlElement("device_id")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Get or set Time, unit : UTC Epoch Time(m/s)
        /// </summary>
        [XmlElement("time")]
        public long Time { get; set; }

        /// <summary>
        /// Get or set TonerInformation data
        /// </summary>
        [XmlElement("toner_information")]
        public List<TonerInformation> TonerInformation { get; set; }

        /// <summary>
        /// Get or set Coverage_information data
        /// </summary>
        [XmlElement("coverage_information")]
        public CoverageInformation CoverageInformation { get; set; }

        /// <summary>
        /// General Consumable Object
        /// </summary>
        [XmlElement("general_consumable_information")]
        public List<GeneralConsumable> GeneralConsumableInformation { get; set; }
    }
}
