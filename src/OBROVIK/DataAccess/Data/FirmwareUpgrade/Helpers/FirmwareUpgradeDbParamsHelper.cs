/*
 * Builds the parameter arrays for firmware package queries. Each name must match its placeholder
 * in the SQL text, for example "packageId" for @packageId. Renaming one side without the other
 * breaks the binding on both databases.
 */
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;

namespace OBROVIK.DataAccess.Data.FirmwareUpgrade.Helpers
{
    internal static class FirmwareUpgradeDbParamsHelper
    {
        internal static IDbDataParameter[] CreatePackageIdParams(IDbController dbController, string packageId)
        {
            return new[] 
            {
                dbController.CreateParameter("packageId", packageId)
            };
        }

        internal static IDbDataParameter[] CreatePackageIdAndExtractParams(IDbController dbController, string packageId, bool extract)
        {
            return new[]
            {
                dbController.CreateParameter("packageId", packageId),
                dbController.CreateParameter("extractionStarted", extract)
            };
        }

        internal static IDbDataParameter[] CreateUpdateServerAgentInfo(IDbController dbController, string packageId, ServerAgentInfo extract)
        {
            return new[]
            {
                dbController.CreateParameter("packageId", packageId),
                dbController.CreateParameter("server_url", extract.ServerUrl),
                dbController.CreateParameter("file_path", extract.FilePath),
                dbController.CreateParameter("server_subnet", extract.ServerSubnet),
                dbController.CreateParameter("server_type", extract.ServerType)
            };
        }
        
        internal static IDbDataParameter[] CreatePackagePathParams(IDbController dbController, string packagePath)
        {
            return new[]
            {
                dbController.CreateParameter("filePath", packagePath),
            };
        }
    }
}
