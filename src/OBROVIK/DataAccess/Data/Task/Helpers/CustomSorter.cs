/*
 * Builds the sort-clause fragment of a task query for four columns whose values need localized
 * ordering. The column is mapped to its database name through DbParamHelpers.PropertyColumnMap,
 * the direction is reduced to ASC or DESC, and a GenericCustomSorter for the user's language
 * yields the localized part, which each case combines differently.
 */
using System;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.DataAccess.Data.Task.Helpers
{
    public static class CustomSorter
    {
        /// <summary>
        /// Holds the same four columns the switch handles; any other mapped column makes
        /// GetCustomSortQueryPart return null.
        /// </summary>
        public static TaskColumnType[] SupportedCustomSortColumns =
        {
            TaskColumnType.OperationType,
            TaskColumnType.Status,
            TaskColumnType.TaskType,
            TaskColumnType.TriggerType
        };
        public static string GetCustomSortQueryPart(TaskColumnType sortColumn, string sortOrder, string userLanguage)
        {
            // An unmapped column throws here, even one listed as supported.
            if (!DbParamHelpers.PropertyColumnMap.TryGetValue(sortColumn, out var sortColumnDb))
            {
                throw new ArgumentException($"Mapping for sort column {sortColumn} does not exists.");
            }

            sortOrder = NormalizeSortOrder(sortOrder);

            var sorter = new GenericCustomSorter(userLanguage);


            switch (sortColumn)
            {
                case TaskColumnType.OperationType:
                    return sorter.GetLocalizedSortQueryPart(sortColumnDb, TaskType.Notifications) + " " + sortOrder + ", \"operations_count\" ";
                case TaskColumnType.Status:
                    return sorter.GetLocalizedSortQueryPart(sortColumnDb, Status.OnHold);
                case TaskColumnType.TaskType:
                    return sorter.GetLocalizedSortQueryPart(sortColumnDb, TaskType.Notifications);
                case TaskColumnType.TriggerType:
                    return $" \"{sortColumnDb}\" {sortOrder}, " + sorter.GetLocalizedSortQueryPart("trigger_type", TriggerEventType.DevciePropertyChanged);
                default:
                    return null;
            }
        }

        private static string NormalizeSortOrder(string sortOrder)
        {
            // Trims and ignores case, so "desc " becomes DESC while null, empty or any other text
            // becomes ASC; only these two keywords reach the query.
            return string.Equals(sortOrder?.Trim(), "DESC", StringComparison.OrdinalIgnoreCase) ? "DESC" : "ASC";
        }

    }
}
