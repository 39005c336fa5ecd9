/*
 * Supplies the Firebird text of every system-information, proxy and start-time statement that
 * SystemDataAccess runs, overriding the QueryProvider members one for one. Identifiers are
 * double-quoted, which in Firebird makes them case-sensitive, so they must match the table and
 * column names exactly. Placeholders such as @instance_id are bound by name to the parameters
 * built by SystemInfoDbParamHelper and SystemDataAccess. None of the UPDATE or DELETE statements
 * has a WHERE clause, so each one changes every row of its table.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.System.SystemQuery
{
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        public override string _getSystemInformation
        {
            get
            {
                return @"SELECT * FROM ""SystemInformation""";
            }
        }
        public override string _insertIdentityInformation
        {
            get
            {
                // Used by SetIdentityInformation only when no system row exists; the columns not
                // listed are left to the table's definition.
                return @"INSERT INTO ""SystemInformation""(""obrovik_instance_id"",""obrovik_ga_tracking_id"")VALUES(@instance_id,@ga_tracking_id)";
            }
        }

        public override string _updateIdentityInformation
        {
            get
            {
                return @"UPDATE ""SystemInformation"" SET ""obrovik_instance_id"" = @instance_id,""obrovik_ga_tracking_id"" = @ga_tracking_id";
            }
        }

        public override string _initSystemInformation
        {
            get
            {
                // Fourteen columns are paired in order with fourteen placeholders, so a new column
                // also needs a matching parameter from SystemInfoDbParamHelper.
                return @"INSERT INTO ""SystemInformation""(""obrovik_instance_id"",""obrovik_ga_tracking_id"",""obrovik_installation_date"",""eula_accepted"",""predefined_rules_initialized"",""feature_set"",""branding"",""documentation_path"",""db_type"",""db_server_name"",""db_version"",""db_location"", ""start_time"", ""privacy_policy_accepted"")VALUES(@instance_id,@ga_tracking_id,@installation_date,@eula_accepted,@rules_initialized,@feature_set,@branding,@documentation_path,@dbType,@dbServerName,@dbVersion,@dbLocation,@start_time,@privacy_policy_accepted)";
            }
        }

        public override string _updateEula
        {
            get
            {
                return @"UPDATE ""SystemInformation"" SET ""eula_accepted"" = @eula_accepted";
            }
        }

        public override string _updatePrivacyPolicy
        {
            get
            {
                return @"UPDATE ""SystemInformation"" SET ""privacy_policy_accepted"" = @privacy_policy_accepted";
            }
        }

        public override string _updateGdpr
        {
            get
            {
                // The explicit flag is set to 1 on every call, whatever the setting, and
                // _isGdprAcceptedExplicitly reads that flag.
                return @"UPDATE ""SystemInformation"" SET ""gdpr_setting"" = @gdpr_setting, " +
                       @"    ""gdpr_accepted_explicitly"" = 1;";
            }
        }

        public override string _isGdprAcceptedExplicitly
        {
            get
            {
                return @"SELECT ""gdpr_accepted_explicitly""
              FROM ""SystemInformation"";";
            }
        }

        /// <summary>
        /// 1 marks the predefined rules as initialized; _initRulesFailed below writes 0.
        /// </summary>
        public override string _initRules
        {
            get
            {
                return @"UPDATE ""SystemInformation"" SET ""predefined_rules_initialized"" = 1";
            }
        }

        public override string _initRulesFailed
        {
            get
            {
                return @"UPDATE ""SystemInformation"" SET ""predefined_rules_initialized"" = 0";
            }
        }

        public override string _insertProxySettings
        {
            get
            {
                return @"INSERT INTO ""ExternalProxy""(""host_name"",""user_name"",""password"",""port"")VALUES (@host_name,@user_name,@password,@port)";
            }
        }

        public override string _updateProxySettings
        {
            get
            {
                return @"UPDATE ""ExternalProxy"" SET ""host_name"" = @host_name,""user_name"" = @user_name,""password"" = @password,""port"" = @port";
            }
        }

        public override string _updateProxySettingsNoPw
        {
            get
            {
                // Leaves the password column unchanged; InsertOrUpdateProxySettings picks this
                // text when the caller does not supply a new password.
                return @"UPDATE ""ExternalProxy"" SET ""host_name"" = @host_name,""port"" = @port,""user_name"" = @user_name";
            }
        }

        public override string _getProxySettings
        {
            get
            {
                return @"SELECT ""host_name"", ""user_name"", ""password"", ""port"" FROM ""ExternalProxy""";
            }
        }

        public override string _deleteProxySettings
        {
            get
            {
                return @"DELETE FROM ""ExternalProxy""";
            }
        }

        public override string _updateDatabaseInformation
        {
            get
            {
                // This is a verbatim string, so the line breaks and indentation become part of the
                // SQL text sent to the server.
                return @"UPDATE ""SystemInformation"" SET ""db_type"" = @dbType,
                               ""db_server_name"" = @dbServerName,
                               ""db_version"" = @dbVersion,
                               ""db_location"" = @dbLocation";
            }
        }
        public override string UpdateObrovikStartTime
        {
            get
            {
                // The value bound here is the UTC time taken in UpdateStartTime.
                return @"UPDATE ""SystemInformation"" SET ""start_time"" = @start_time";
            }
        }
        public override string GetObrovikStartTime
        {
            get
            {
                return @"SELECT ""start_time"" FROM ""SystemInformation""";
            }
        }

        public override string _updateExpiryEmail
        {
            get
            {
                return @"UPDATE ""SystemInformation"" SET ""expiry_email_sent"" = @expiryEmail";
            }
        }

        public override string _updateExpiryNotification
        {
            get
            {
                return @"UPDATE ""SystemInformation"" SET ""expiry_notification_sent"" = @expiryNotification";
            }
        }

        /// <summary>
        /// The same SQL as the inline first-login statements in GetAndUpdateFirstLogin.
        /// </summary>
        public override string _getIsFirstLogin
        {
            get
            {
                return @"SELECT ""is_first_login"" FROM ""SystemInformation""";
            }
        }

        public override string _setIsFirstLogin
        {
            get
            {
                return @"UPDATE ""SystemInformation"" SET ""is_first_login"" = 0";
            }
        }
    }
}
