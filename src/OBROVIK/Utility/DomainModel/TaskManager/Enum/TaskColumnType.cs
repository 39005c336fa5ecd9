/*
 * Names each column of the task list, one member per column. Values count up from 0 in declaration
 * order, so TaskName is 0 and TriggerType is 16.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Serializers use the data contract name columnType for this enum's type.
    /// </summary>
    [DataContract(Name = "columnType")]
    public enum TaskColumnType
    {
        TaskName,
        CreatedBy,
        Status,
        CreateTime,
        ScheduledTime,
        StartTime,
        FinishTime,
        OperationType,
        SerialNumber,
        Progress,
        Description,
        TimeRemaining,
        IsEnabled,
        ModelName,
        DeviceIpAddress,
        TaskType,
        TriggerType
    }
}
