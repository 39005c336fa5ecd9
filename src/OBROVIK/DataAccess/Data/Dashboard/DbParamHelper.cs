/*
 * Builds the single fromDate parameter through the given controller, for queries that filter on
 * @fromDate.
 */
namespace OBROVIK.DataAccess.Data.Dashboard
{
    using DbController.Controller;
    using System;
    using global::System.Data;

    internal sealed class DbParamHelper
    {
        internal static IDbDataParameter[] DateDbParams(IDbController dbController, DateTime timeStamp)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("fromDate", timeStamp)
            };
        }
    }
}
