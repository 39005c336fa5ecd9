/*
 * Reads and writes string values in a key/value configuration store, and adds JSON conversion
 * through typed GetValue and SetValue overloads that wrap the string versions with
 * Newtonsoft.Json. The constructor picks an MS SQL or Firebird query set from the database
 * settings. Every call then opens its own controller from the same settings and connection string.
 * UpdatePolicyAndForcePasswordChange saves a password policy and runs the password-change query
 * inside one transaction. IsAutoReEnrollmentEnabled reads one key as a boolean.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System.SystemConfigurationQuery;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using Newtonsoft.Json;
using System;

namespace OBROVIK.DataAccess.Data.System
{
    public class SystemConfigurationDataAccess : ISystemConfigurationDataAccess
    {
        /// <summary>
        /// Chosen once in the constructor from DbSettings; it holds the dialect-specific SQL that
        /// every method here runs.
        /// </summary>
        private QueryProvider QueryProvider;
        private readonly DatabaseSettings dbSettings;
        private readonly string connectionString;

        /// <summary>
        /// The parameterless constructor takes the settings and connection string from
        /// ConnectionStringProvider.
        /// </summary>
        public SystemConfigurationDataAccess() : this(ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString()) { }
        public SystemConfigurationDataAccess(DatabaseSettings dbSettings, string connectionString)
        {
            this.dbSettings = dbSettings;
            this.connectionString = connectionString;

            // DbSettings reads the field assigned just above, so this line must stay after the
            // assignments or the factory would receive null settings.
            QueryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(DbSettings);
        }

        /// <summary>
        /// Database settings
        /// </summary>
        protected DatabaseSettings DbSettings
        {
            get { return dbSettings; }
        }

        /// <summary>
        /// Database connection string
        /// </summary>
        protected string ConnectionString
        {
            get { return connectionString; }
        }

        public string GetValue(string key)
        {
            // A blank key throws before any database work. Every failure during the query itself
            // is swallowed and becomes null, so callers cannot tell a missing key from a failed
            // read.
            if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));
            try
            {
                using (var controller = DatabaseFactory.CreateController(DbSettings, ConnectionString))
                {
                    // The as cast also turns a non-string scalar into null.
                    return controller.ExecuteScalar(QueryProvider.SelectValue, controller.CreateParameter("key", key)) as string;
                }
            }
            catch
            {
                // ignored
            }
            return null;
        }

        public T GetValue<T>(string key) where T : class
        {
            var o = GetValue(key);
            if (!string.IsNullOrWhiteSpace(o))
            {
                // A stored JSON literal null deserializes to null and falls through to default.
                // Malformed JSON throws from JsonConvert, because only the string read is guarded.
                var result = JsonConvert.DeserializeObject(o, typeof(T)) as T;
                if (result != null) return result;
            }
            return default(T);
        }

        public void SetValue(string key, string value)
        {
            if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));
            // Null is rejected, so a key cannot be cleared through this method; an empty string is
            // still accepted.
            if (value == null) throw new ArgumentNullException(nameof(value));
            using (var controller = DatabaseFactory.CreateController(DbSettings, ConnectionString))
            {
                controller.ExecuteNonQuery(QueryProvider.UpdateOrInsertValue
                    , controller.CreateParameter("key", key)
                    , controller.CreateParameter("value", value));
            }
        }

        public void SetValue<T>(string key, T value) where T : class
        {
            // A null value serializes to the text null. That text passes the check in SetValue and
            // reads back as null from GetValue<T>.
            SetValue(key, JsonConvert.SerializeObject(value));
        }

        public void UpdatePolicyAndForcePasswordChange(string key, PasswordPolicySettings value, PasswordChangeReason passwordChangeReason)
        {
            if (string.IsNullOrWhiteSpace(key)) throw new ArgumentNullException(nameof(key));
            if (value == null) throw new ArgumentNullException(nameof(value));
            using (var controller = DatabaseFactory.CreateController(DbSettings, ConnectionString))
            {
                // Both writes share one transaction. Commit is reached only when both statements
                // succeed; otherwise the exception leaves the using block without committing.
                controller.BeginTransaction();
                controller.ExecuteNonQuery(QueryProvider.UpdateOrInsertValue
                    , controller.CreateParameter("key", key)
                    , controller.CreateParameter("value", JsonConvert.SerializeObject(value)));
                controller.ExecuteNonQuery(QueryProvider.ForceUserPasswordChange
                    , controller.CreateParameter("passwordChangeReason", passwordChangeReason));
                controller.Commit();
            }
        }

        public bool IsAutoReEnrollmentEnabled()
        {
            // A missing key, a failed read or unparsable text all give false. bool.TryParse
            // ignores case and surrounding whitespace, so " TRUE " counts as enabled but "1" does
            // not.
            return bool.TryParse(GetValue("AutoReEnrollment"), out var isEnabled) && isEnabled;
        }
    }
}
