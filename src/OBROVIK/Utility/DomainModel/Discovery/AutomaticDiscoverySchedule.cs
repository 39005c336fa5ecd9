using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Discovery.Enums;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Recurrence of a discovery task. Time is "H:m"; Weekday counts for weekly and MonthDay for
    /// monthly tasks.
    /// </summary>
    [DataContract(Name = "automaticDiscoverySchedule")]
    public class AutomaticDiscoverySchedule
    {
        [DataMember(Name = "mode")]
        public RecurrenceMode Mode { get; set; }

        [DataMember(Name = "time")]
        public string Time { get; set; }

        [DataMember(Name = "weekday")]
        public Weekdays Weekday { get; set; }

        [DataMember(Name = "monthDay")]
        public int MonthDay { get; set; }
    }
}
