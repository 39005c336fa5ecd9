/*
 * Turns a task search column choice into the task columns to search. GetColumns gives the whole
 * column set and hands every value except AllColumns to GetColumn. Because of that, GetColumn
 * needs a case for each single-column value, or GetColumns throws as well. Both methods return a
 * fresh result on each call, so callers can change the returned array freely.
 */
using System;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{

    public static class SearchTaskColumnTypeExtensions
    {
        /// <summary>
        /// AllColumns expands to task name, operation type, serial number and description only; every
        /// other value maps to one column through GetColumn.
        /// </summary>
        public static TaskColumnType[] GetColumns(this SearchTaskColumnType searchColumn)
        {
            switch (searchColumn)
            {
                // Leaves out CreatedBy, Status, the four time columns, Progress, TimeRemaining,
                // IsEnabled, ModelName and DeviceIpAddress. A column must be added here for an
                // all-columns search to cover it.
                case SearchTaskColumnType.AllColumns:
                    return new TaskColumnType[]
                           {
                               TaskColumnType.TaskName,
                               TaskColumnType.OperationType,
                               TaskColumnType.SerialNumber,
                               TaskColumnType.Description,
                           };
                default:
                    // For example, Status becomes a one-element array holding
                    // TaskColumnType.Status. An ArgumentOutOfRangeException from GetColumn passes
                    // through to the caller unchanged.
                    return new TaskColumnType[] { searchColumn.GetColumn() };
            }
        }

        /// <summary>
        /// One-to-one mapping; a SearchTaskColumnType added without a case here throws
        /// ArgumentOutOfRangeException, which includes AllColumns when called directly.
        /// </summary>
        public static TaskColumnType GetColumn(this SearchTaskColumnType searchColumn)
        {
            // Each case maps to the TaskColumnType member of the same name, not the same number.
            // The mapping holds even if the two enums order their members differently.
            switch (searchColumn)
            {
                case SearchTaskColumnType.TaskName:
                    return TaskColumnType.TaskName;
                case SearchTaskColumnType.OperationType:
                    return TaskColumnType.OperationType;
                case SearchTaskColumnType.SerialNumber:
                    return TaskColumnType.SerialNumber;
                case SearchTaskColumnType.Description:
                    return TaskColumnType.Description;
                case SearchTaskColumnType.CreatedBy:
                    return TaskColumnType.CreatedBy;
                case SearchTaskColumnType.Status:
                    return TaskColumnType.Status;
                case SearchTaskColumnType.CreateTime:
                    return TaskColumnType.CreateTime;
                case SearchTaskColumnType.ScheduledTime:
                    return TaskColumnType.ScheduledTime;
                case SearchTaskColumnType.StartTime:
                    return TaskColumnType.StartTime;
                case SearchTaskColumnType.FinishTime:
                    return TaskColumnType.FinishTime;
                case SearchTaskColumnType.Progress:
                    return TaskColumnType.Progress;
                case SearchTaskColumnType.TimeRemaining:
                    return TaskColumnType.TimeRemaining;
                case SearchTaskColumnType.IsEnabled:
                    return TaskColumnType.IsEnabled;
                case SearchTaskColumnType.ModelName:
                    return TaskColumnType.ModelName;
                case SearchTaskColumnType.DeviceIpAddress:
                    return TaskColumnType.DeviceIpAddress;
                default:
                    // The exception carries the parameter name and the unmapped value, which
                    // points to the case that needs adding.
                    throw new ArgumentOutOfRangeException(nameof(searchColumn), searchColumn, null);
            }
        }
    }
}
