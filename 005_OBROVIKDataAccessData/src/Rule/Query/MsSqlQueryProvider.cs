using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Rule.Query
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        /// <summary>
        /// ISNULL gives '' for number_occurences_ui and unresolved_time. Unlike the Firebird query,
        /// the default here is not '0'.
        /// </summary>
        public override string TasksForApplicationEvent =>
            @"SELECT TriggerData.task_id,
                        TriggerData.trigger_settings,
                        ISNULL(TriggerData.trigger_setting_value,'') AS trigger_setting_value,
                        ISNULL(TriggerData.number_occurences_ui,'') AS number_occurences_ui,
                        ISNULL(TriggerData.unresolved_time,'') AS unresolved_time 
                    FROM TriggerData, Tasks
                    WHERE TriggerData.task_id=Tasks.task_id 
                    AND Tasks.isEnable=1
                    AND [trigger_type]=@eventTypeId;";
    }
}
