/*
 * Request body carrying task ids for deletion, with IsValid rejecting negative ids.
 */
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    [DataContract(Name = "deleteTasksRequest")]
    public class DeleteTasksRequest
    {
        /// <summary>
        /// tasks identifiers
        /// </summary>
        [DataMember(Name = "taskIds")]
        public int[] TaskIds { get; set; }

        public bool IsValid()
        {
            // Zero and an empty array pass; a null TaskIds makes Any throw ArgumentNullException.
            return !TaskIds.Any(a => a < 0);
        }
    }
}
