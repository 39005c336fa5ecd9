/*
 * Event payload of the same shape as the persisted variant, holding only an integer taskId.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.Trigger
{
    [DataContract( Name = "tempTaskFinishedEventModel" )]
    public class TempTaskFinishedEventModel
    {
        /// <summary>
        ///     TaskId
        /// </summary>
        [DataMember( Name = "taskId" )]
        public int TaskId { get; set; }
    }
}
