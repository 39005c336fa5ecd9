using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    [DataContract(Name = "taskTrigger")]
    public enum TaskTrigger
    {
        /// <summary>
        /// Numbering starts at 1, so a default zero value matches no member.
        /// </summary>
        [EnumMember] Immediate = 1,

        [EnumMember] Scheduled = 2,

        [EnumMember] Trigerred = 3,

        [EnumMember] Recurring = 4,
        Immediately = Immediate
    }
}
