/*
 * Data contract wrapping a nullable long time, so an absent value can be told apart from zero.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "unresolvedTime")]
    public class UnresolvedTime
    {
        [DataMember(Name = "time")]
        public long? time { get; set; }
    }

}
