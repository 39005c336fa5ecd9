/*
 * Holds the audit log SQL as constants: Queries uses bracketed SQL Server syntax and
 * QueriesFirebird uses double-quoted Firebird syntax. Both sets use the same @ parameter names, so
 * the helper's parameters fit either one.
 */
namespace OBROVIK.DataAccess.Data.AuditLog.Query
{
    public class Queries
    {
        internal const string SelectAuditLogs =
            @"SELECT [event_type],[outcome],[user_name],[description],[timestamp]
              FROM [AuditLog] where [timestamp]<=@dateParam;
            ";

        internal const string SelectAuditLogsBetween =
            @"
                SELECT [event_type],[outcome],[user_name],[description],[timestamp]
                FROM [AuditLog] 
                WHERE [timestamp] BETWEEN @left AND @right
            ";

        internal const string DeleteAuditLogs =
            @"DELETE
                        FROM [AuditLog] 
                        WHERE [timestamp]<=@dateParam;";

        /// <summary>
        /// Has no WHERE clause and reads every settings row, including relative_export_path, which
        /// UpdateAuditLogSettings leaves as it is.
        /// </summary>
        internal const string SelectAuditSettings =
            @"SELECT [storage_period], [export_before_cleanup], [relative_export_path],[audit_error_notification],[report_notification]
                FROM [dbo].[AuditLogSettings]";


        /// <summary>
        /// Takes the five values bound by GetInsertParameters; the database fills in no column
        /// itself.
        /// </summary>
        internal const string InsertAuditLog =
            @"INSERT INTO [AuditLog]
              (
                [event_type],
                [outcome],
                [user_name],
                [description],
                [timestamp]
              )
              VALUES
              (
                @type,
                @outcome,
                @user,
                @description,
                @timestamp
              )
            ";

        /// <summary>
        /// Changes only the row whose audit_log_settings_id is 1.
        /// </summary>
        internal const string UpdateAuditLogSettings =
            @"UPDATE AuditLogSettings
            SET storage_period = @storagePeriod, export_before_cleanup = @exportLog,
            audit_error_notification=@errorNotification,report_notification=@reportNotification
            WHERE audit_log_settings_id = 1";

        /// <summary>
        /// TOP 1 limits the result to one row, and ExecuteScalar then reads its first column.
        /// </summary>
        internal const string SelectValue = "SELECT TOP 1 [value] FROM [Configuration] WHERE [key]=@key";

        /// <summary>
        /// Returns the email_address of every user whose user_role is 0.
        /// </summary>
        internal const string SelectAdminEmail = "Select email_address from [User] where user_role=0";
    }

    /// <summary>
    /// Quoted identifiers keep the exact case of table and column names in Firebird, and the
    /// settings table has no dbo schema prefix.
    /// </summary>
    public class QueriesFirebird
    {
        internal const string SelectAuditLogs =
            @"SELECT ""event_type"",""outcome"",""user_name"",""description"",""timestamp""FROM ""AuditLog"" where ""timestamp""<=@dateParam";

        internal const string SelectAuditLogsBetween =
           @"SELECT ""event_type"",""outcome"",""user_name"",""description"",""timestamp""FROM ""AuditLog"" where ""timestamp"" BETWEEN @left AND @right";

        internal const string DeleteAuditLogs =
            "DELETE FROM \"AuditLog\" WHERE \"timestamp\"<=@dateParam";

        internal const string SelectAuditSettings =
          @"SELECT ""storage_period"",""export_before_cleanup"",""relative_export_path"",""audit_error_notification"",""report_notification""FROM ""AuditLogSettings""";


        internal const string InsertAuditLog =
            @"INSERT INTO ""AuditLog""(""event_type"",""outcome"",""user_name"",""description"",""timestamp"") VALUES (@type,@outcome,@user,@description,@timestamp)";

        internal const string UpdateAuditLogSettings =
            @"UPDATE ""AuditLogSettings"" SET ""storage_period"" = @storagePeriod,""export_before_cleanup"" = @exportLog,""audit_error_notification"" = @errorNotification,""report_notification"" = @reportNotification WHERE ""audit_log_settings_id"" = 1";
        /// <summary>
        /// FIRST 1 is the Firebird form of TOP 1.
        /// </summary>
        internal const string SelectValue = "SELECT FIRST 1 \"value\" FROM \"Configuration\" WHERE \"key\" = @key";

        /// <summary>
        /// The User table name is quoted here, as it is bracketed in the SQL Server text.
        /// </summary>
        internal const string SelectAdminEmail = "Select \"email_address\" FROM \"User\" where \"user_role\"=0";
    }
}
