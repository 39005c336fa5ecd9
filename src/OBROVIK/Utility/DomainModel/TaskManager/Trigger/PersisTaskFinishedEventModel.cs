/*
 * Event payload carrying only the integer id of a finished task, serialized as taskId.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.Trigger
{
    [DataContract( Name = "persisTaskFinishedEventModel" )]
    public class PersisTaskFinishedEventModel
    {
        /// <summary>
        ///     TaskId
        /// </summary>
        [DataMember( Name = "taskId" )]
        public int TaskId { get; set; }
    }
}
