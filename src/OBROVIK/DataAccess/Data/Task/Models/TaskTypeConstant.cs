/*
 * Defines the four accepted task type strings and a check that accepts one of them or a blank
 * value.
 */
namespace OBROVIK.DataAccess.Data.Task.Models
{
    public class TaskTypeConstant
    {
        public static string Active = "ACTIVE";
        public static string Scheduled = "SCHEDULED";
        public static string Completed = "COMPLETED";
        public static string DeviceView = "DEVICEVIEW";

        public static bool IsValidTaskType(string taskType)
        {
            // Comparison is ordinal and case-sensitive, so "active" fails while null, "" and "  "
            // pass.
            return taskType == Active ||
                taskType == Scheduled ||
                taskType == Completed ||
                taskType == DeviceView ||
                string.IsNullOrWhiteSpace(taskType);
        }

    }
}
