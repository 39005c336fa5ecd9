/*
 * Holds the SQL text for both supported dialects; the two QueryProvider subclasses expose it
 * through properties of the same purpose. The MS SQL versions bracket identifiers and the Firebird
 * versions double-quote them, which keeps the mixed-case table names exact because quoted Firebird
 * identifiers are case-sensitive.
 */
namespace OBROVIK.DataAccess.Data.Certificate
{
    /// <summary>
    /// Contains SQL queries for the Certificate table.
    /// </summary>
    internal sealed class Queries
    {
        #region MS SQL
        internal const string SelectCertificateContentMsSql = @"SELECT [content]
            FROM [DeviceCertificates]
            WHERE device_id = @deviceId AND certificate_number = @certificateNumber";
        /// <summary>
        /// SELECT * returns the is_*_support columns that GetConstraints reads by name.
        /// </summary>
        internal const string GetProtocolsConstraintsMsSql = @"SELECT * FROM [DeviceProtocolsConstraints]
                WHERE [device_id] = @deviceId";
        internal const string InsertOrUpdateProtocolConstraintsMsSql = @"UPDATE [DeviceProtocolsConstraints]
                SET [is_thinprint_support] = @is_thinprint_support,
                    [is_dsm_support] = @is_dsm_support,
                    [is_escl_support] = @is_escl_support,
                    [is_wifi_support] = @is_wifi_support
                WHERE [device_id] = @deviceId


                IF @@ROWCOUNT = 0 
                    INSERT INTO [DeviceProtocolsConstraints]([device_id], [is_thinprint_support], [is_dsm_support], [is_escl_support], [is_wifi_support])
                    VALUES(@deviceId, @is_thinprint_support, @is_dsm_support, @is_escl_support, @is_wifi_support)";
        #endregion

        #region Firebird
        internal const string GetProtocolsConstraintsFirebird = @"SELECT * FROM ""DeviceProtocolsConstraints""
                WHERE ""device_id"" = @deviceId";
        internal const string SelectCertificateContentFirebird = @"SELECT ""content""
            FROM ""DeviceCertificates""
            WHERE ""device_id"" = @deviceId AND ""certificate_number"" = @certificateNumber";
        /// <summary>
        /// Firebird does the same upsert in a single UPDATE OR INSERT statement, which updates the
        /// row whose device_id matches or inserts one if there is none.
        /// </summary>
        internal const string InsertOrUpdateProtocolConstraintsFirebird = @"UPDATE OR INSERT INTO ""DeviceProtocolsConstraints""(""device_id"", ""is_thinprint_support"", ""is_dsm_support"", ""is_escl_support"", ""is_wifi_support"")
                    VALUES(@deviceId, @is_thinprint_support, @is_dsm_support, @is_escl_support, @is_wifi_support)
                MATCHING (""device_id"");";
        #endregion
    }
}
