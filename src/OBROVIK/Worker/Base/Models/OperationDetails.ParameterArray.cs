/*
 * Describes one operation to run: its target, how that target is interpreted, which operation it
 * is, and its raw string parameters.
 */
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Worker.Base.Models
{
    public class OperationDetails
    {
        public string Target { get; set; }

        public OperationTargetType TargetType { get; set; }

        public OperationType OperationType { get; set; }
        
        public string[] Parameters { get; set; }
    }
}
