/*
 * Success is 1 and Failed is 2, so the default value 0 is neither.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Common
{
    [DataContract(Name = "status")]
    public enum ExecutionStatus
    {
        [EnumMember] Success = 1,
        [EnumMember] Failed = 2
    }
}
