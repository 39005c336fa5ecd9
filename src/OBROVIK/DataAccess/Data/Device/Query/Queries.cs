/*
 * Holds raw SQL text for device queries as static strings and one builder method, in two dialects.
 * MS SQL quotes identifiers with square brackets, and Firebird uses double quotes, which makes
 * those names case-sensitive. Several strings come as MS SQL and Firebird pairs with the same
 * result shape, so a dialect-specific QueryProvider can return the matching one. Values are bound
 * through named parameters such as @device_id. The certificate query is the exception: its id list
 * is spliced in as text.
 */
namespace OBROVIK.DataAccess.Data.Device.Query
{
    internal partial class Queries
    {
        internal static string SelectEnrolledCertificatesExpires(string deviceIdsParams)
        {
            return @"
                SELECT cd.""device_id"", cd.""expiration_date"", cd.""certificate_number""
                FROM ""DeviceCertificates"" cd
                    INNER JOIN ""SCEPCertificatesDevice"" d 
                        ON cd.""thumbprint"" = d.""cert_id""
                        AND cd.""device_id"" = d.""device_id""
                WHERE cd.""device_id"" in (" + deviceIdsParams + @")
                ORDER BY cd.""device_id"", cd.""certificate_number""";
        }

        #region MS SQL
        internal static string SelectLocalAgentIdsMsSql = "SELECT [device_id] FROM [Device] WHERE [device_id] IN (@deviceIds) AND [is_local_device_agent] = 1";

        #endregion

        #region Firebird
        /// <summary>
        /// Same filter as the MS SQL text, written with Firebird double-quoted identifiers.
        /// </summary>
        internal static string SelectLocalAgentIdsFirebird = "SELECT \"device_id\" FROM \"Device\" WHERE \"device_id\" IN (@deviceIds) AND \"is_local_device_agent\" = 1";
        /// <summary>
        /// Has no MS SQL counterpart here; it takes no parameters and returns every device whose
        /// import_status is 1.
        /// </summary>
        internal static string SelectImportedDeviceIds = "SELECT \"device_id\" FROM \"Device\" WHERE \"import_status\" = 1";


        /// <summary>
        /// LOWER on the stored brand makes the comparison case-insensitive, so any casing of the
        /// brand gives 1. A device_id with no matching row returns no row at all rather than 0.
        /// </summary>
        internal static string IsJalrovikDeviceMsSql = @"SELECT 
                                                            CASE
                                                        		WHEN LOWER([brand_name]) = 'jalrovik' THEN CAST(1 AS BIT)
                                                        		ELSE CAST(0 AS BIT)
                                                        	END AS is_jalrovik_device
                                                        FROM [Device]
                                                        WHERE [device_id] = @device_id";
        /// <summary>
        /// Firebird yields a boolean TRUE or FALSE here where the MS SQL text casts to BIT, so code
        /// reading both results has to accept either type.
        /// </summary>
        internal static string IsJalrovikDeviceFirebird = @"SELECT 
                                                                CASE
                                                         		    WHEN LOWER(""brand_name"") = 'jalrovik' THEN TRUE
                                                         		    ELSE FALSE
                                                                END AS ""is_jalrovik_device""
                                                            FROM ""Device""
                                                            WHERE ""device_id"" = @device_id";
        #endregion

        #region Counters Time target

        /// <summary>
        /// Reads the three life counter columns for one device; the same three columns close the
        /// alert insert below.
        /// </summary>
        public static string SelectDeviceLifeCountersFirebird = "SELECT \"color_life_count_total\" , \"life_count_total\", \"total_total\" FROM \"DeviceCounter\" WHERE \"device_id\" = @device_id";

        #endregion

        #region Alerts Time target

        /// <summary>
        /// The 18 column names and the 18 parameters are listed in the same order. INSERT matches
        /// them by position, so a column added to one list needs its parameter at the same position
        /// in the other. "group" stays quoted because GROUP is an SQL keyword. The embedded \r\n
        /// sequences only lay out the text.
        /// </summary>
        public static string InsertDeviceAlertsFirebirdWithCountersFirebird = "INSERT INTO \"DeviceAlerts\"\r\n                  (\"device_id\"\r\n                  ,\"is_completed\"\r\n                  ,\"severity_level\"\r\n                  ,\"training_level\"\r\n                  ,\"group\"\r\n                  ,\"group_index\"\r\n                  ,\"location\"\r\n                  ,\"code\"\r\n                  ,\"code_decoded\"\r\n                  ,\"decoded_parameter\"\r\n                  ,\"description\"\r\n                  ,\"receive_time\"\r\n                  ,\"end_time\"\r\n                  ,\"total_pages\"\r\n                  ,\"sys_up_time\"\r\n                    ,\"total_total\"\r\n                    ,\"life_count_total\"\r\n                    ,\"color_life_count_total\")\r\n              VALUES\r\n                  (@device_id\r\n                  ,@is_completed\r\n                  ,@severity_level\r\n                  ,@training_level\r\n                  ,@group\r\n                  ,@group_index\r\n                  ,@location\r\n                  ,@code\r\n                  ,@code_decoded\r\n                  ,@decoded_parameter\r\n                  ,@description\r\n                  ,@receive_time\r\n                  ,@end_time\r\n                  ,@total_pages\r\n                  ,@sys_up_time\r\n                    ,@total_total\r\n                    ,@life_count_total\r\n                    ,@color_life_count_total)";

        #endregion
    }
}
