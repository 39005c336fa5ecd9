/*
 * Holds the Firebird versions of the dialect-specific statements, using double-quoted identifiers.
 */
namespace OBROVIK.DataAccess.Data.FirmwareUpgrade.Query
{
    internal class QueriesFirebird
    {        
        internal const string GetStartServerAgentInfo = @"SELECT * FROM ""FirmwareServerAgentInfo"" WHERE ""package_id"" = @packageId";

        /// <summary>
        /// UPDATE OR INSERT with MATCHING on package_id updates the existing row for that id, or
        /// inserts one when none exists.
        /// </summary>
        internal const string InsertOrUpdateExtractFirmwarePackageFlag = @"
            UPDATE OR INSERT INTO ""FirmwareServerAgentInfo""(""package_id"", ""is_extraction_started"")
            VALUES (@packageId, @extractionStarted)
            MATCHING (""package_id"")";

        internal const string UpdateServerAgentInfo = @"UPDATE ""FirmwareServerAgentInfo"" 
                SET ""server_url"" = @server_url,
                    ""file_path"" = @file_path,
                    ""server_subnet"" = @server_subnet,
                    ""server_type"" = @server_type
                WHERE ""package_id"" = @packageId";
    }
}
