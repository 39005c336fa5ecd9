/*
 * XML element describing one application: name, number, version, manufacturer, categories, status
 * and state enums, license and trial settings, and two timestamps. The timestamps use
 * DateTimeInfo, so licensed_date and expiration_date_of_trial are nested elements made of integer
 * parts rather than formatted date strings.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum;

namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration
{
    public class HYPASApplicationInformation
    {
        [XmlElement("name")]
        public string Name { get; set; }
        /// <summary>
        /// application_number is a string, not an int, so its text is kept exactly as given,
        /// including any leading zeros.
        /// </summary>
        [XmlElement("application_number")]
        public string ApplicationNumber { get; set; }
        [XmlElement("status")]
        public ApplicationStatusType Status { get; set; }
        [XmlElement("version")]
        public string Version { get; set; }
        [XmlElement("program_type")]
        public ProgramType ProgramType { get; set; }
        [XmlElement("license_type")]
        public LicenseType LicenseType { get; set; }
        [XmlElement("activation_key_required")]
        public ActivationKeyRequiredType ActivationKeyRequired { get; set; }
        [XmlElement("trial_license_can_be_enabled")]
        public TrialLicenseEnabledType TrialLicenseEnabled { get; set; }
        [XmlElement("licensed_date")]
        public DateTimeInfo LicensedDate { get; set; }
        /// <summary>
        /// Non-nullable int that is always written; after reading, a value of 0 cannot be told
        /// apart from a missing element.
        /// </summary>
        [XmlElement("remaining_trial_counts")]
        public int RemainingTrialCounts { get; set; }
        [XmlElement("expiration_date_of_trial")]
        public DateTimeInfo ExpirationDateTrial { get; set; }
        [XmlElement("application_state")]
        public ApplicationStateType ApplicationState { get; set; }
        [XmlElement("manufacturer")]
        public string Manufacturer { get; set; }
        [XmlElement("application_category")]
        public List<ApplicationCategoryType> ApplicationCategory { get; set; }
    }
}
