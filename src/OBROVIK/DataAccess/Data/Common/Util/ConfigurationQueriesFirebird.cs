/*
 * Holds configuration key-value SQL in two dialects: bracketed SQL Server texts and double-quoted
 * Firebird texts, plus a bulk reset of password change reasons.
 */
namespace OBROVIK.DataAccess.Data.Common.Util
{
    internal static class ConfigurationQueriesFirebird
    {
        public const string SelectValueByKey = @"SELECT TOP 1 [value] FROM [Configuration] WHERE [key]=@key";
        public const string SelectValueByKeyFirebird = @"SELECT FIRST 1 ""value"" FROM ""Configuration"" WHERE ""key"" = @key";

        public const string UpsertValue = @"
            UPDATE [Configuration] SET [value]=@value WHERE [key]=@key;
            IF @@ROWCOUNT = 0
            BEGIN
                INSERT [Configuration] ([key], [value]) VALUES (@key, @value);
            END";
        public const string UpsertValueFirebird = @"UPDATE OR INSERT INTO ""Configuration""
                  (""key""
                  ,""value"")
              VALUES
                  (@key
                  ,@value)
              MATCHING (""key"");";

        /// <summary>
        /// Sets the reason on every user whose current value is not 1.
        /// </summary>
        public const string ResetPasswordChangeReason = @"UPDATE ""User""
              SET ""password_change_reason"" = @passwordChangeReason
              WHERE ""password_change_reason"" <> 1;";
    }
}
