/*
 * Identifies an operation by task id and target, with its retry count.
 */
namespace OBROVIK.DataAccess.Data.Task.Models
{
    public class OperationInfo
    {
        public int taskId { get; set; }
        public string target { get; set; }
        public int retryAttempts { get; set; }
    }


}
