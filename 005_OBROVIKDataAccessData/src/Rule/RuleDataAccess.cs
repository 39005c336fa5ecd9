using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Rule.Converter;
using OBROVIK.DataAccess.Data.Rule.Helpers;
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.DataAccess.Data.Rule.Query;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.DataAccess.DbController.Common;

namespace OBROVIK.DataAccess.Data.Rule
{
    /// <summary>
    /// Reads trigger settings for application events, using the dialect-specific SQL chosen at
    /// construction.
    /// </summary>
    public class RuleDataAccess : BaseDataAccess, IRuleDataAccess
    {
        private readonly QueryProvider _queryProvider;

        public RuleDataAccess()
        {
            _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        /// <summary>
        /// Only tasks with isEnable = 1 are returned. The result is an empty list when nothing
        /// matches.
        /// </summary>
        public List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int eventTypeId)
        {
            List<TriggerSettingData> list = null;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var dbParams = DbParamRuleHelper.GetTasksForApplicationEventParams(controller, eventTypeId);
                // The converter consumes the whole reader inside the using block, so the list is
                // complete before the controller is disposed.
                list = controller.Select(_queryProvider.TasksForApplicationEvent, dbParams,
                    RuleConverter.GetTasksForApplicationEvent);
            }

            return list;
        }
    }
}
