/*
 * Carries the values for one temp operation row, the same fields as CreateOperation plus
 * statusInfo.
 */
#region Using Directive

using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

#endregion

namespace OBROVIK.DataAccess.Data.Task.Models
{
    public class CreateTempOperation
    {
        public int taskId { get; set; }
        public OperationType operationType { get; set; }
        public int status { get; set; }
        /// <summary>
        /// An int here, unlike the OperationStatusInfo used by CreateCancelledOperations.
        /// </summary>
        public int statusInfo { get; set; }
        public int retryAttempts { get; set; }
        public string target { get; set; }
        public TargetType TargetType { get; set; }
        public int progress { get; set; }
    }


}
