/*
 * Builds the named parameter lists the smart-discovery SQL expects: taskId always, plus a count
 * and a UTC timestamp for whichever of the before or after values is given, or a single timeAfter
 * filter for the results query. The names must match the @ placeholders in both query providers.
 */
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.DbController.Controller;
using System.Data;

namespace OBROVIK.DataAccess.Data.SmartDiscovery.Helper
{
    public class DbParamSmartDiscoveryHelper
    {
        internal static List<IDbDataParameter> CreateDbParameter(IDbController dbController, int taskId, int beforeCount = -1, int afterCount = -1)
        {
            var dbParameters = new List<IDbDataParameter>();
            dbParameters.Add(dbController.CreateParameter("taskId", taskId));
            // -1 means "not supplied": CreateDbParameter(db, 7, 40) adds taskId, beforeCount and
            // beforeTs for the insert, while (db, 7, -1, 55) adds taskId, afterCount and afterTs
            // for the update; a genuine count of -1 is treated as absent.
            if (beforeCount != -1)
            {
                dbParameters.Add(dbController.CreateParameter("beforeCount", beforeCount));
                // The timestamp is taken here in UTC at the moment the parameters are built, not
                // passed in by the caller.
                dbParameters.Add(dbController.CreateParameter("beforeTs", DateTime.UtcNow));
            }
            if (afterCount != -1)
            {
                dbParameters.Add(dbController.CreateParameter("afterCount", afterCount));
                dbParameters.Add(dbController.CreateParameter("afterTs", DateTime.UtcNow));
            }
            return dbParameters;
        }

        internal static List<IDbDataParameter> CreateTsParameter(IDbController dbController, DateTime afterTime)
        {
            var dbParameters = new List<IDbDataParameter>();
            dbParameters.Add(dbController.CreateParameter("timeAfter", afterTime));
            return dbParameters;
        }
    }
}
