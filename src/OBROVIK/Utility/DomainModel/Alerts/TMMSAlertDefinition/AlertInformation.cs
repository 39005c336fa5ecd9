/*
 * One detected error inside detected_errors: the alert's detail and MIB data plus the time and
 * counter readings taken with it.
 */
using System.Xml.Serialization;

namespace OBROVIK.Utility.DomainModel.Alerts.TMMSAlertDefinition
{
    public class AlertInformation
    {
        /// <summary>
        /// Bound to the alert_information child element, which AlertDetailInformation maps in turn.
        /// </summary>
        [XmlElement("alert_information")]
        public AlertDetailInformation AlertDetailInformation { get; set; }

        [XmlElement("time")] 
        public long Time { get; set; }

        [XmlElement("life_counter")]
        public int LifeCounter { get; set; }

        [XmlElement("alert_mib_information")]
        public AlertMIBInformation AlertMIBInformation { get; set; }
        
        [XmlElement("print_total_counter")]
        public int PrintTotalCounter { get; set; }

        [XmlElement("color_life_counter")]
        public int ColorLifeCounter { get; set; }
    }
}
