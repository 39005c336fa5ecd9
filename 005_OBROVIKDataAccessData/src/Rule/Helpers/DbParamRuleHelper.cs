using OBROVIK.DataAccess.DbController.Controller;
using System.Data;

namespace OBROVIK.DataAccess.Data.Rule.Helpers
{
    public class DbParamRuleHelper
    {
        internal static IDbDataParameter[] GetTasksForApplicationEventParams(IDbController controller, int eventTypeId)
        {
            return new[]
            {
                controller.CreateParameter("eventTypeId", eventTypeId)
            };
        }
    }
}
