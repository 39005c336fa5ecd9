/*
 * Holds the SQL that reads and upserts single key/value rows of the Configuration table, with
 * separate MS SQL and Firebird text for each, plus one User statement that overwrites the password
 * change reason.
 */
namespace OBROVIK.DataAccess.Data.System.SystemConfigurationQuery
{
    internal static class Queries
    {
        public const string SelectValueMsSql =
            "SELECT TOP 1 [value] FROM [Configuration] WHERE [key]=@key";

        public const string SelectValueFirebird =
            @"SELECT FIRST 1 ""value"" FROM ""Configuration"" WHERE ""key"" = @key";

        public const string UpdateOrInsertValueMsSql = @"
            UPDATE [Configuration] SET [value]=@value WHERE [key]=@key;
            IF @@ROWCOUNT = 0
            BEGIN
                INSERT [Configuration] ([key], [value]) VALUES (@key, @value);
            END";

        public const string UpdateOrInsertValueFirebird =
            @"UPDATE OR INSERT INTO ""Configuration""
                  (""key""
                  ,""value"")
              VALUES
                  (@key
                  ,@value)
              MATCHING (""key"");";

        public const string ForceUserPasswordChange =
            @"UPDATE ""User""
              SET ""password_change_reason"" = @passwordChangeReason
              WHERE ""password_change_reason"" <> 1;";

    }
}
