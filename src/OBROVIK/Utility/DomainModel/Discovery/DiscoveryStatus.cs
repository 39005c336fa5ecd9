using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.DomainModel.Discovery
{
    /// <summary>
    /// Progress of a discovery task and the counts of the devices it found.
    /// </summary>
    [DataContract(Name = "discoveryStatus")]
    public class DiscoveryStatus
    {
        [DataMember(Name = "statusResult")]
        public TaskStatusResult StatusResult { get; set; }

        [DataMember(Name = "newlyDiscovered")]
        public int NewlyDiscovered { get; set; }

        [DataMember(Name = "previouslyDiscovered")]
        public int PreviouslyDiscovered { get; set; }

        [DataMember(Name = "previouslyDeleted")]
        public int PreviouslyDeleted { get; set; }
    }
}
