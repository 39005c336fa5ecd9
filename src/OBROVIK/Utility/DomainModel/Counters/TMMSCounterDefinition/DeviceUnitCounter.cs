using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition;

namespace OBROVIK.Utility.DomainModel.Counters.TMMSCounterDefinition
{
    /// <summary>
    /// Device Unit Counter Model
    /// </summary>
    public class DeviceUnitCounter
    {
        /// <summary>
        /// Get or set DefaultUnitCounter data
        /// </summary>
        [XmlElement("default_unit_counter")]
        public DefaultUnitCounter default_unit_counter { get; set; }

        /// <summary>
        /// Get or set MaintenanceUnitCounter data
        /// </summary>
        [XmlElement("maintenance_counter")]
        public MaintenanceUnitCounter maintenance_counter { get; set; }

        /// <summary>
        /// Get or set FeederUnitCounter data
        /// </summary>
        [XmlElement("feeder_unit_counter")]
        public FeederUnitCounter feeder_unit_counter { get; set; }

        /// <summary>
        /// Get or set InputUnitCounter data
        /// </summary>
        [XmlElement("input_unit_counter")]
        public InputUnitCounter input_unit_counter { get; set; }

        /// <summary>
        /// Get or set StackerUnitCounter data
        /// </summary>
        [XmlElement("stacker_unit_counter")]
        public StackerUnitCounter stacker_unit_counter { get; set; }
    }
}
