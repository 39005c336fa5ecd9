/*
 * Builds the parameter arrays that the system-information and proxy statements bind, each created
 * through dbController.CreateParameter so that the controller supplies the provider-specific
 * parameter type. Every parameter name matches a @placeholder in the matching statement of Queries
 * and QueriesFirebird, so renaming one side without the other leaves that placeholder without a
 * value. Enum values are cast to int before binding, matching the integer columns that
 * SystemInfoDbRowMapper reads back with GetInt32 and casts to the enum again. Each call returns a
 * new array.
 */
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.DataAccess.DbController.Controller;
using System.Data;

namespace OBROVIK.DataAccess.Data.System.Helpers
{
    public class SystemInfoDbParamHelper
    {
        /// <summary>
        /// Pairs with the insert and the update of the identity columns; instanceId and
        /// gaTrackingId are bound unchanged.
        /// </summary>
        internal static IDbDataParameter[] PrepareParameters(IDbController dbController, string instanceId, string gaTrackingId)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("instance_id", instanceId),
                dbController.CreateParameter("ga_tracking_id", gaTrackingId)
            };
        }

        /// <summary>
        /// Full proxy set for the insert and for the update that also writes the password; the
        /// password is bound exactly as passed, while ToProxySettings decrypts the stored value
        /// when it is read.
        /// </summary>
        internal static IDbDataParameter[] PrepareParameters(IDbController dbController, string hostname, string username, string password, int port)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("host_name", hostname),
                dbController.CreateParameter("user_name", username),
                dbController.CreateParameter("password", password),
                dbController.CreateParameter("port", port)
            };
        }

        /// <summary>
        /// Same set as the overload above but without the password, matching
        /// _updateProxySettingsNoPw, which leaves the stored password column untouched.
        /// </summary>
        internal static IDbDataParameter[] PrepareParameters(IDbController dbController, string hostname, string username, int port)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("host_name", hostname),
                dbController.CreateParameter("user_name", username),                                
                dbController.CreateParameter("port", port)
            };
        }

        /// <summary>
        /// Binds every column of the full insert from one SystemInformation; the three database
        /// enums become ints, and a null InstallationDate is handed to CreateParameter as null.
        /// </summary>
        internal static IDbDataParameter[] PrepareParameters(IDbController dbController, SystemInformation systemInfo)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("instance_id", systemInfo.InstanceId),
                dbController.CreateParameter("ga_tracking_id", systemInfo.GATrackingId),
                dbController.CreateParameter("installation_date", systemInfo.InstallationDate),
                dbController.CreateParameter("eula_accepted", systemInfo.EulaAccepted),
                dbController.CreateParameter("privacy_policy_accepted", systemInfo.PrivacyPolicyAccepted),
                dbController.CreateParameter("rules_initialized", systemInfo.RulesInitialized),
                dbController.CreateParameter("feature_set", systemInfo.FeatureSet),
                dbController.CreateParameter("branding", systemInfo.Branding),
                dbController.CreateParameter("documentation_path", systemInfo.DocumentationPath),
                dbController.CreateParameter("dbType", (int)systemInfo.DatabaseType),
                dbController.CreateParameter("dbServerName", (int)systemInfo.DatabaseName),
                dbController.CreateParameter("dbVersion", systemInfo.DatabaseVersion),
                dbController.CreateParameter("dbLocation", (int)systemInfo.DatabaseLocation),
                dbController.CreateParameter("start_time", systemInfo.StartTime),
                dbController.CreateParameter("gdpr_setting", systemInfo.GdprAccepted)
            };
        }

        /// <summary>
        /// Binds only the EULA flag. The privacy and GDPR setters below take the same (controller,
        /// bool) list, and C# cannot overload on parameter names alone, so those methods need their
        /// own names.
        /// </summary>
        internal static IDbDataParameter[] PrepareParameters(IDbController dbController, bool accepted)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("eula_accepted", accepted)
            };
        }

        internal static IDbDataParameter[] PrivacyParameters(IDbController dbController, bool accepted)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("privacy_policy_accepted", accepted)
            };
        }

        internal static IDbDataParameter[] GdprParameters(IDbController dbController, bool accepted)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("gdpr_setting", accepted)
            };
        }

        /// <summary>
        /// Binds the value written as given to expiry_email_sent by the expiry-email update.
        /// </summary>
        internal static IDbDataParameter[] PrepareEmailExpryParameter(IDbController dbController, bool sent)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("expiryEmail", sent)
            };
        }

        internal static IDbDataParameter[] PrepareExpiryNotificationParameter(IDbController dbController, bool notification)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("expiryNotification", notification)
            };
        }

        /// <summary>
        /// Used for the database-information update; the enums are cast to their int values as in
        /// the full overload, so the row mapper's casts turn them back into the same members.
        /// </summary>
        internal static IDbDataParameter[] PrepareParameters(
            IDbController dbController,
            OBROVIK.Utility.DomainModel.SystemConfiguration.Enums.DatabaseType dbType,
            OBROVIK.Utility.DomainModel.SystemConfiguration.Enums.DatabaseName dbName,
            OBROVIK.Utility.DomainModel.SystemConfiguration.Enums.DatabaseLocation dbLocation,
            string dbVersion)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("dbType", (int)dbType),
                dbController.CreateParameter("dbServerName", (int)dbName),
                dbController.CreateParameter("dbVersion", dbVersion),
                dbController.CreateParameter("dbLocation", (int)dbLocation)
            };
        }
    }
}
