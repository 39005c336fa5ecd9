/*
 * Names the columns that a task search can match against, with AllColumns at zero first.
 */
using System;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Data contract serialization uses the name searchTaskColumnType instead of the type name.
    /// </summary>
    [DataContract(Name ="searchTaskColumnType")]
    public enum SearchTaskColumnType
    {
        AllColumns,
        TaskName,
        OperationType,
        SerialNumber,
        Description,
        CreatedBy,
        Status,
        CreateTime,
        ScheduledTime,
        StartTime,
        FinishTime,
        Progress,
        TimeRemaining,
        IsEnabled,
        ModelName,
        DeviceIpAddress,
    }
}
