/*
 * Carries the values for one operation row of a task, identified by taskId and target, with no
 * status info field, unlike the cancelled and temp variants.
 */
#region Using Directive

using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

#endregion

namespace OBROVIK.DataAccess.Data.Task.Models
{
    public class CreateOperation
    {
        public int taskId { get; set; }
        public OperationType operationType { get; set; }
        public int status { get; set; }
        public int progress { get; set; }
        public int retryAttempts { get; set; }
        public string target { get; set; }
        public TargetType TargetType { get; set; }
    }


}
