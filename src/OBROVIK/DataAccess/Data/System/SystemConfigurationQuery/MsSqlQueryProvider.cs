/*
 * Supplies the SQL Server form of the same statements. The value update runs first, and @@ROWCOUNT
 * = 0 after it means no row had that key, so the insert then adds one.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.System.SystemConfigurationQuery
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string SelectValue => "SELECT TOP 1 [value] FROM [Configuration] WHERE [key]=@key";

        public override string UpdateOrInsertValue => @"
            UPDATE [Configuration] SET [value]=@value WHERE [key]=@key;
            IF @@ROWCOUNT = 0
            BEGIN
                INSERT [Configuration] ([key], [value]) VALUES (@key, @value);
            END";

        public override string ForceUserPasswordChange => @"UPDATE ""User""
              SET ""password_change_reason"" = @passwordChangeReason
              WHERE ""password_change_reason"" <> 1;";
    }
}
