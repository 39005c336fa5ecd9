/*
 * Certificate step of automatic configuration, grouping separate import, delete, enroll and assign
 * configurations with a SCEP unenrollment choice.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.CertificateManagement;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    [DataContract(Name = "certificateConfigurationInfo")]
    public class CertificateConfigurationInfo
    {
        [DataMember(Name = "importConfiguration")]
        public ImportConfiguration ImportConfiguration { get; set; }

        [DataMember(Name = "deleteConfiguration")]
        public DeleteConfiguration DeleteConfiguration { get; set; }

        [DataMember(Name = "enrollConfiguration")]
        public EnrollConfiguration EnrollConfiguration { get; set; }

        [DataMember(Name = "assignConfiguration")]
        public AssignConfiguration AssignConfiguration { get; set; }

        /// <summary>
        /// Serialized as scepUnenrollment, the one member here without the word configuration in
        /// its name.
        /// </summary>
        [DataMember(Name = "scepUnenrollment")]
        public ScepUnenrollmentType ScepUnenrollment { get; set; }
    }
}
