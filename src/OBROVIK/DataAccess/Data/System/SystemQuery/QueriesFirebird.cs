namespace OBROVIK.DataAccess.Data.System.SystemQuery
{
    /// <summary>
    /// Firebird text matching Queries. Identifiers are double-quoted because Firebird treats quoted
    /// names as case-sensitive, so they must match the stored table and column names exactly. The
    /// start-time update is named UpdateObrovikStartTime here but UpdateStartTime in Queries, so
    /// code that selects between the two by name must allow for that.
    /// </summary>
    public class QueriesFirebird
    {
        /// <summary>
        /// get system infomation
        /// </summary>
        public const string _getSystemInformation = @"SELECT * FROM ""SystemInformation""";

        /// <summary>
        /// insert instance id information and GA tracking information  
        /// </summary>
        public const string _insertIdentityInformation = @"INSERT INTO ""SystemInformation""(""obrovik_instance_id"",""obrovik_ga_tracking_id"")VALUES(@instance_id,@ga_tracking_id)";

        /// <summary>
        /// update instance id information and GA tracking information  
        /// </summary>
        public const string _updateIdentityInformation = @"UPDATE ""SystemInformation"" SET ""obrovik_instance_id"" = @instance_id,""obrovik_ga_tracking_id"" = @ga_tracking_id";

        /// <summary>
        /// insert the rest of the system info in one many.
        /// </summary>
        public const string _initSystemInformation = @"INSERT INTO ""SystemInformation""(""obrovik_instance_id"",""obrovik_ga_tracking_id"",""obrovik_installation_date"",""eula_accepted"",""predefined_rules_initialized"",""feature_set"",""branding"",""documentation_path"",""db_type"",""db_server_name"",""db_version"",""db_location"", ""start_time"", ""privacy_policy_accepted"")VALUES(@instance_id,@ga_tracking_id,@installation_date,@eula_accepted,@rules_initialized,@feature_set,@branding,@documentation_path,@dbType,@dbServerName,@dbVersion,@dbLocation,@start_time,@privacy_policy_accepted)";

        /// <summary>
        /// update eular accepted infomation
        /// </summary>
        public const string _updateEula = @"UPDATE ""SystemInformation"" SET ""eula_accepted"" = @eula_accepted";

        /// <summary>
        /// update privacy policy accepted infomation
        /// </summary>
        public const string _updatePrivacyPolicy = @"UPDATE ""SystemInformation"" SET ""privacy_policy_accepted"" = @privacy_policy_accepted";

        /// <summary>
        /// update GDPR accepted information
        /// </summary>
        public const string _updateGdpr = @"UPDATE ""SystemInformation"" SET ""gdpr_setting"" = @gdpr_setting,     ""gdpr_accepted_explicitly"" = 1;";

        /// <summary>
        /// Query to check if GDPR has been accepted explicitly.
        /// </summary>
        public const string _isGdprAcceptedExplicitly = @"SELECT ""gdpr_accepted_explicitly""
              FROM ""SystemInformation"";";

        /// <summary>
        /// update rules accepted infomation
        /// </summary>
        public const string _initRules = @"UPDATE ""SystemInformation"" SET ""predefined_rules_initialized"" = 1";

        /// <summary>
        /// update rules failed infomation
        /// </summary>
        public const string _initRulesFailed = @"UPDATE ""SystemInformation"" SET ""predefined_rules_initialized"" = 0";

        /// <summary>
        /// insert proxy config settings
        /// </summary>
        public const string _insertProxySettings = @"INSERT INTO ""ExternalProxy""(""host_name"",""user_name"",""password"",""port"")VALUES (@host_name,@user_name,@password,@port)";

        /// <summary>
        /// update proxy config settings
        /// </summary>
        public const string _updateProxySettings = @"UPDATE ""ExternalProxy"" SET ""host_name"" = @host_name,""user_name"" = @user_name,""password"" = @password,""port"" = @port";

        /// <summary>
        /// update proxy config settings
        /// </summary>
        public const string _updateProxySettingsNoPw = @"UPDATE ""ExternalProxy"" SET ""host_name"" = @host_name,""port"" = @port,""user_name"" = @user_name";

        /// <summary>
        /// get proxy config settings
        /// </summary>
        public const string _getProxySettings = @"SELECT ""host_name"", ""user_name"", ""password"", ""port"" FROM ""ExternalProxy""";

        /// <summary>
        /// delete proxy configuration
        /// </summary>
        public const string _deleteProxySettings = @"DELETE FROM ""ExternalProxy""";

        /// <summary>
        /// update database information
        /// </summary>
        public const string _updateDatabaseInformation = @"UPDATE ""SystemInformation"" SET ""db_type"" = @dbType,
                               ""db_server_name"" = @dbServerName,
                               ""db_version"" = @dbVersion,
                               ""db_location"" = @dbLocation";

        /// <summary>
        /// Update OBROVIK start time
        /// </summary>
        public const string UpdateObrovikStartTime = @"UPDATE ""SystemInformation"" SET ""start_time"" = @start_time";

        /// <summary>
        /// Get OBROVIK start time
        /// </summary>
        public const string GetObrovikStartTime = @"SELECT ""start_time"" FROM ""SystemInformation""";

        /// <summary>
        /// Update license expiry email sent flag
        /// </summary>
        public const string _updateEmailExpryFlag = @"UPDATE ""SystemInformation"" SET ""expiry_email_sent"" = @expiryEmail";

        /// <summary>
        /// Update license expiry notification
        /// </summary>
        public const string _updateExpiryNotificationFlag = @"UPDATE ""SystemInformation"" SET ""expiry_notification_sent"" = @expiryNotification";

        /// <summary>
        /// Get the names of all database tables
        /// </summary>
        public const string _getAllTableNames = @"SELECT a.RDB$RELATION_NAME FROM RDB$RELATIONS a WHERE RDB$SYSTEM_FLAG = 0 AND RDB$RELATION_TYPE = 0";

        /// <summary>
        /// Firebird form of the first-login read. Like the SQL Server version, it assumes a single
        /// row.
        /// </summary>
        public const string _getIsFirstLogin = @"SELECT ""is_first_login"" FROM ""SystemInformation""";

        /// <summary>
        /// Firebird form of the first-login reset. It has no WHERE clause, so it clears the flag on
        /// every row.
        /// </summary>
        public const string _setIsFirstLogin = @"UPDATE ""SystemInformation"" SET ""is_first_login"" = 0";
    }
}
