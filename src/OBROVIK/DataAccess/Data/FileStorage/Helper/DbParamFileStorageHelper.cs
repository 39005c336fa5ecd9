/*
 * Builds the named database parameters for the file storage queries through the caller's
 * controller. The first argument of each CreateParameter call must match an @-placeholder in both
 * Queries and QueriesFirebird. If a name is renamed on only one side, the query stops binding its
 * value.
 */
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Controller;

namespace OBROVIK.DataAccess.Data.FileStorage.Helper
{
    public class DbParamFileStorageHelper
    {
        /// <summary>
        /// Carries every column of the insert except file_storage_id, which the database generates
        /// and the insert returns.
        /// </summary>
        internal static List<IDbDataParameter> InsertParam(IDbController controller, FileStorageInfo fileStorage)
        {
            return new List<IDbDataParameter>
            {
                controller.CreateParameter("uniqueFileId", fileStorage.uniqueFileId),
                controller.CreateParameter("instanceName", fileStorage.instanceName),
                controller.CreateParameter("fileType", fileStorage.fileType),
                controller.CreateParameter("fileName", fileStorage.fileName),
                controller.CreateParameter("filePath", fileStorage.filePath),
            };
        }

        /// <summary>
        /// Gives the single parameter that the unique-id lookup filters on.
        /// </summary>
        internal static IDbDataParameter[] GetFileStorageByUniqueIdParam(IDbController controller, string uniqueFileId)
        {
            return new[]
            {
                controller.CreateParameter("uniqueFileId",uniqueFileId)
            };
        }

        /// <summary>
        /// fileType is passed as an int, so the comparison with file_type runs against the integer
        /// value.
        /// </summary>
        internal static IDbDataParameter[] GetFilesByFileTypeParam(IDbController controller, int fileType)
        {
            return new[]
            {
                controller.CreateParameter("fileType",fileType)
            };
        }
    }
}
