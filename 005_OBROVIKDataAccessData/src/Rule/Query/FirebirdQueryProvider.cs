using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.Rule.Query
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// COALESCE turns NULLs into '' and '0', so the converter's non-nullable reads never see
        /// DBNull.
        /// </summary>
        public override string TasksForApplicationEvent => @"SELECT TD.""task_id"", TD.""trigger_settings"", COALESCE(TD.""trigger_setting_value"", '') trigger_setting_value, COALESCE(TD.""number_occurences_ui"", '0') number_occurences_ui, COALESCE(TD.""unresolved_time"", '0') unresolved_time FROM ""TriggerData"" TD, ""Tasks"" T WHERE TD.""task_id"" = T.""task_id"" AND T.""isEnable"" = 1 AND TD.""trigger_type"" = @eventTypeId";
    }
}
