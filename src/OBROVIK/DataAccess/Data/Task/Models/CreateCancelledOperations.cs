/*
 * Carries the values for one cancelled operation row: the same fields as CreateOperation plus a
 * typed StatusInfo.
 */
#region Using Directive

using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

#endregion

namespace OBROVIK.DataAccess.Data.Task.Models
{
    public class CreateCancelledOperations
    {
        public int taskId { get; set; }
        public OperationType operationType { get; set; }
        public int status { get; set; }
        public int progress { get; set; }
        public int retryAttempts { get; set; }
        public string target { get; set; }
        public TargetType TargetType { get; set; }
        /// <summary>
        /// Typed here, whereas CreateTempOperation stores its status info as an int.
        /// </summary>
        public OperationStatusInfo StatusInfo { get; set; }
    }

}
