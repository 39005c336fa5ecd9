/*
 * Holds statements written with standard double-quoted identifiers, so both the MS SQL and the
 * Firebird providers return the same text.
 */
namespace OBROVIK.DataAccess.Data.FirmwareUpgrade.Query
{
    internal class QueriesCommon
    {
        internal const string SelectPackageId = @"SELECT ""package_id""
              FROM ""FirmwareServerAgentInfo""
              WHERE ""package_id"" = @packageId";

        internal const string InsertPackageId = @"INSERT INTO ""FirmwareServerAgentInfo""(""package_id"")
                VALUES (@packageId)";

        /// <summary>
        /// Matches on file_path, so every package row stored with that path is removed.
        /// </summary>
        internal const string RemovePackageInfo = @"DELETE FROM ""FirmwareServerAgentInfo""
                WHERE ""file_path"" = @filePath";
    }
}
