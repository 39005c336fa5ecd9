/*
 * Holds the MS SQL versions of the statements that need dialect-specific syntax, with identifiers
 * quoted in brackets.
 */
namespace OBROVIK.DataAccess.Data.FirmwareUpgrade.Query
{
    internal class Queries
    {
        
        internal const string GetStartServerAgentInfo = @"SELECT * FROM [FirmwareServerAgentInfo] WHERE [package_id] = @packageId";

        internal const string InsertOrUpdateExtractFirmwarePackageFlag = @"UPDATE [FirmwareServerAgentInfo] 
                SET [is_extraction_started] = @extractionStarted WHERE [package_id] = @packageId
            
            IF @@ROWCOUNT = 0
                INSERT INTO [FirmwareServerAgentInfo]([package_id], [is_extraction_started])
                VALUES (@packageId, @extractionStarted)";

        /// <summary>
        /// Updates only; it never creates a row.
        /// </summary>
        internal const string UpdateServerAgentInfo = @"UPDATE [FirmwareServerAgentInfo] 
                SET [server_url] = @server_url,
                    [file_path] = @file_path,
                    [server_subnet] = @server_subnet,
                    [server_type] = @server_type
                WHERE [package_id] = @packageId";

    }
}
