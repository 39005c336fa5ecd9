/*
 * Wraps a single nullable occurrence count, where null is kept distinct from zero.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "eventOccurence")]
    public class EventOccurence
    {
        [DataMember(Name = "occurrence")]
        public int? occurrence { get; set; }
    }
}
