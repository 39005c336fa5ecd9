/*
 * Serialized through its data contract; members run from OneDay = 0 to TwoWeeks = 2.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SystemConfiguration.Enums
{
    [DataContract(Name = "promptToResetPassword")]
    public enum PromptToResetPassword
    {
        [EnumMember]OneDay,
        [EnumMember]OneWeek,
        [EnumMember]TwoWeeks
    }
}
