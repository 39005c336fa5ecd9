/*
 * Supplies the Firebird form of the configuration key-value statements: FIRST 1 limits the select
 * to one row, and UPDATE OR INSERT MATCHING on key replaces an existing key's value or adds a new
 * row in one statement.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.System.SystemConfigurationQuery
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string SelectValue => @"SELECT FIRST 1 ""value"" FROM ""Configuration"" WHERE ""key"" = @key";

        public override string UpdateOrInsertValue => @"UPDATE OR INSERT INTO ""Configuration""
                  (""key""
                  ,""value"")
              VALUES
                  (@key
                  ,@value)
              MATCHING (""key"");";

        public override string ForceUserPasswordChange => @"UPDATE ""User""
              SET ""password_change_reason"" = @passwordChangeReason
              WHERE ""password_change_reason"" <> 1;";
    }
}
