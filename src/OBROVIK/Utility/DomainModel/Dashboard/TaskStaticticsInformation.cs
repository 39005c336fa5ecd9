/*
 * Holds counts of active, scheduled and completed tasks plus an optional average progress, under
 * the data contract keys set on each member.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Dashboard
{
    [DataContract(Name = "taskStaticticsInformation")]
    public sealed class TaskStaticticsInformation
    {
        [DataMember(Name = "activeTaskCount")]
        public int ActiveTaskCount { get; set; }

        [DataMember(Name = "activeTaskAverageProgress")]
        public int? ActiveTaskAverageProgress { get; set; }

        [DataMember(Name = "scheduledTaskCount")]
        public int ScheduledTaskCount { get; set; }

        /// <summary>
        /// The key is completedTaskcount, with a lowercase c in count, and serializers match this
        /// exact spelling.
        /// </summary>
        [DataMember(Name = "completedTaskcount")]
        public int CompletedTaskCount { get; set; }

        public override string ToString()
        {
            // ActiveTaskAverageProgress is not included in the text.
            return string.Format("activeTaskCount={0}, scheduledTaskCount={1}, completedTaskCount={2}", ActiveTaskCount, ScheduledTaskCount, CompletedTaskCount);
        }
    }
}
