using OBROVIK.DataAccess.Data.Rule.Model;
using System.Collections.Generic;
using System.Data;

namespace OBROVIK.DataAccess.Data.Rule.Converter
{
    public class RuleConverter
    {
        internal static List<TriggerSettingData> GetTasksForApplicationEvent(IDataReader reader)
        {
            return CreateModels(reader, ApplicationEventGetData);
        }

        /// <summary>
        /// Reads every remaining row in order and maps each one with fun. Returns an empty list if
        /// there are no rows.
        /// </summary>
        private static List<T> CreateModels<T>(IDataReader reader, global::System.Func<IDataReader, T> fun)
        {
            var list = new List<T>();
            while (reader.Read())
            {
                T model = fun(reader);
                list.Add(model);
            }

            return list;
        }

        /// <summary>
        /// GetInt32 and GetInt64 need numeric columns. Values that come back as strings from the
        /// query defaults could throw, depending on the provider.
        /// </summary>
        private static TriggerSettingData ApplicationEventGetData(IDataReader reader)
        {
            var taskData = new TriggerSettingData();
            taskData.taskId = reader.GetInt32(reader.GetOrdinal("task_id"));
            taskData.triggerSettingId = reader.GetInt32(reader.GetOrdinal("trigger_settings"));
            // Null values arrive as '' because of the query's NULL defaults, so GetString does not
            // throw on missing values.
            taskData.triggerEventValue = reader.GetString(reader.GetOrdinal("trigger_setting_value"));
            taskData.uiOccurence = reader.GetInt32(reader.GetOrdinal("number_occurences_ui"));
            taskData.unresolvedTime = reader.GetInt64(reader.GetOrdinal("unresolved_time"));
            return taskData;
        }
    }
}
