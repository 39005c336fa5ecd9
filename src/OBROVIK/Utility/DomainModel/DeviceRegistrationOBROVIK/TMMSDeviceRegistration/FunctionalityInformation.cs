/*
 * XML element collecting a device's installed functionality: option kits, HyPAS applications,
 * Fiery option, policy manager, emulations, option serial numbers and remote maintenance details,
 * plus the embedded API version string and two application limits. List members become repeated
 * sibling elements with no wrapper.
 */
using System.Xml.Serialization;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class FunctionalityInformation
    {
        [XmlElement("option_kit_information")]
        public List<OptionKitInformation> OptionKitInformation { get; set; }
        [XmlElement("hypas_application_information")]
        public List<HYPASApplicationInformation> HYPASApplicationInformation { get; set; }
        [XmlElement("fiery_option_information")]
        public FieryOptionInformation FieryOptionInformation { get; set; }
        [XmlElement("policy_manager_information")]
        public PolicyManagerInformation PolicyManagerInformation { get; set; }
        [XmlElement("emulation_information")]
        public List<EmulationInformation> EmulationInformation  { get; set; }
        [XmlElement("hypas_embedded_api_version")]
        public string HyPASEmbededAPIVersion { get; set; }
        /// <summary>
        /// Both max_hypas_appl_num and max_hypas_appl_num_for_mobile are plain ints with no
        /// ShouldSerialize guard, so they are always serialized, and are written as 0 when never
        /// set.
        /// </summary>
        [XmlElement("max_hypas_appl_num")]
        public int MAXHyPASApplicationNumber { get; set; }
        [XmlElement("option_serial_number_information")]
        public List<OptionSerialNumberInformation> OptionSerialNumberInformation { get; set; }
        [XmlElement("remote_maintenance_information")]
        public RemoteMaintenanceInformation RemoteMaintenanceInformation { get; set; }
        [XmlElement("max_hypas_appl_num_for_mobile")]
        public int MaxHYPASAppNumberMobile { get; set; }
    }
}
