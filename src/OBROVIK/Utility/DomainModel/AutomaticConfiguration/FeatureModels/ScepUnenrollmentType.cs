/*
 * Lists Scep unenrollment options as a data-contract enum; None, 0, is the default value.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels
{
    /// <summary>
    /// Represents Scep Unenrollment (access control) option.
    /// </summary>
    [DataContract(Name = "scepUnenrollmentType")]
    public enum ScepUnenrollmentType
    {
        /// <summary>
        /// Members without EnumMember would not serialize under this DataContract.
        /// </summary>
        [EnumMember]
        None = 0,

        [EnumMember]
        UnenrollCertificates = 1,

        [EnumMember]
        CleanCertificates = 2
    }
}
