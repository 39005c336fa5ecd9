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

        /// <summary>
        /// The rule manager's names for the same triggers.
        /// </summary>
        RunOnce = Scheduled,
        RunOnTrigger = Trigerred,
        // Names the device settings service uses for its tasks that run at once.
        Immediately = Immediate,
        Single = Immediate,
        // The firmware upgrade service's name for the same.
        OnTimeRunNow = Immediate
    }
}
