/*
 * Error codes serialized by member name under the contract name ErrorCode. None is 0 and the
 * default, and each other member names one failure case.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Common
{
    [DataContract(Name = "ErrorCode")]
    public enum ApiErrorCode
    {
        [EnumMember] None,
        [EnumMember] EulaNotAccepted,
        [EnumMember] PrivacyPolicyNotAccepted,
        [EnumMember] GdprNotAcceptedExplicitly,
        [EnumMember] RemoteAccessNotAllowed,
        [EnumMember] NotEnoughPermissions,
        [EnumMember] DbConnectionNotEstablished,
        [EnumMember] CsrfTokenIncorrect,
        [EnumMember] StaticFilesAccessTokenIncorrect
    }
}
