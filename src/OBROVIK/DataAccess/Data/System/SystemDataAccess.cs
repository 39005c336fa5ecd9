/*
 * Reads and updates the system-information row, the external proxy settings, the start time and
 * the first-login flag, and can dump every user table to CSV files. The constructor picks the MS
 * SQL or Firebird query set from the inherited Settings. Every method opens its own controller,
 * runs one or a few statements and disposes it. Most Set methods first read the system-information
 * row and return false without writing when none exists. SetIdentityInformation instead inserts in
 * that case, and InitSystemInformation inserts only in that case. Parameter arrays come from
 * SystemInfoDbParamHelper, and their names must match the placeholders in the chosen provider.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System.Helpers;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.DataAccess.Data.System.SystemQuery;
using OBROVIK.DataAccess.DbController;
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;

namespace OBROVIK.DataAccess.Data.System
{

    public class SystemDataAccess : BaseDataAccess, ISystemDataAccess
    {
        /// <summary>
        /// Dialect-specific SQL chosen in the constructor; SaveDbToCSV and GetAndUpdateFirstLogin
        /// run inline SQL instead.
        /// </summary>
        private QueryProvider _queryProvider;

        public SystemDataAccess()
        {
            _queryProvider = DatabaseFactory.CreateQueryProvider<QueryProvider, MsSqlQueryProvider, FirebirdQueryProvider>(Settings);
        }

        public SystemInformation GetSystemInformation()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // ToSystemInformation decides what an empty table yields; the methods below treat
                // a null result as no row.
                SystemInformation systemInformation =
                    controller.Select(_queryProvider._getSystemInformation, reader => reader.ToSystemInformation());
                return systemInformation;
            }
        }

        /// <summary>
        /// Records the database type, name, location and version in the system row. A default
        /// databaseName is replaced by the name the controller reports. Returns true whenever no
        /// exception is thrown; with no row, the UPDATE simply changes nothing.
        /// </summary>
        public bool SetDatabaseInformation(DatabaseType dbType, DatabaseName databaseName)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                DatabaseLocation dbLocation = controller.GetDatabaseLocation();
                string dbVersion = controller.GetDatabaseVersion();
                if (databaseName == default(DatabaseName)) databaseName = controller.GetDatabaseName();

                var parameters = SystemInfoDbParamHelper.PrepareParameters(
                    controller, dbType, databaseName, dbLocation, dbVersion);

                controller.ExecuteNonQuery(_queryProvider._updateDatabaseInformation, parameters);
            }
            return true;
        }

        public bool SetIdentityInformation(string obrovikInstanceId, string obrovikGaTrackingId)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                SystemInformation systemInformation =
                    controller.Select(_queryProvider._getSystemInformation, reader => reader.ToSystemInformation());

                var parameters = SystemInfoDbParamHelper.PrepareParameters(
                    controller, obrovikInstanceId, obrovikGaTrackingId);

                // Inserting when the row is missing lets identity be stored even before
                // InitSystemInformation has run.
                if (systemInformation == null)
                {
                    controller.ExecuteNonQuery(_queryProvider._insertIdentityInformation, parameters);
                }
                else
                {
                    controller.ExecuteNonQuery(_queryProvider._updateIdentityInformation, parameters);
                }
                return true;
            }
        }

        /// <summary>
        /// Inserts the full system row only if none exists. Before inserting, it fills in the
        /// location, the version and, when left at default, the name on the caller's object. When a
        /// row is already present it returns false and leaves the object untouched.
        /// </summary>
        public bool InitSystemInformation(SystemInformation systemInformation)
        {

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                SystemInformation systemInfo = controller.Select(_queryProvider._getSystemInformation,
                    reader => reader.ToSystemInformation());
                if (systemInfo == null)
                {
                    systemInformation.DatabaseLocation = controller.GetDatabaseLocation();
                    systemInformation.DatabaseVersion = controller.GetDatabaseVersion();
                    if (systemInformation.DatabaseName == default(DatabaseName))
                        systemInformation.DatabaseName = controller.GetDatabaseName();

                    var parameters = SystemInfoDbParamHelper.PrepareParameters(controller, systemInformation);

                    controller.ExecuteNonQuery(_queryProvider._initSystemInformation, parameters);
                }
                else
                {
                    return false;
                }

                return true;
            }
        }

        public bool SetEula(bool eulaAccepted)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                SystemInformation systemInformation =
                    controller.Select(_queryProvider._getSystemInformation, reader => reader.ToSystemInformation());
                // Parameters are built before the existence check but are used only when the row
                // exists.
                var parameters = SystemInfoDbParamHelper.PrepareParameters(
                    controller, eulaAccepted);

                if (systemInformation == null)
                    return false;

                controller.ExecuteNonQuery(_queryProvider._updateEula, parameters);
            }
            return true;
        }

        public bool SetPrivacyPolicy(bool privacyPolicyAccepted)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                SystemInformation systemInformation = controller.Select(_queryProvider._getSystemInformation, reader => reader.ToSystemInformation());
                var parameters = SystemInfoDbParamHelper.PrivacyParameters(controller, true);
                // With no system row there is nothing to update, so false is returned.
                if (systemInformation == null) return false;
                controller.ExecuteNonQuery(_queryProvider._updatePrivacyPolicy, parameters);
            }
            return true;
        }

        /// <summary>
        /// The GDPR update also sets the explicit-acceptance flag to 1, and
        /// IsGdprAcceptedExplicitly reads that flag back.
        /// </summary>
        public bool SetGdpr(bool gdprAccepted)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                SystemInformation systemInformation =
                    controller.Select(_queryProvider._getSystemInformation, reader => reader.ToSystemInformation());
                var parameters = SystemInfoDbParamHelper.GdprParameters(
                    controller, gdprAccepted);

                if (systemInformation == null)
                    return false;

                controller.ExecuteNonQuery(_queryProvider._updateGdpr, parameters);
            }
            return true;
        }

        public bool IsGdprAcceptedExplicitly()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                bool isGdprAccepted =
                    controller.Select(_queryProvider._isGdprAcceptedExplicitly, reader => reader.ToIsGdprAcceptedExplicitly());

                return isGdprAccepted;
            }

        }

        /// <summary>
        /// Sets the predefined-rules flag to 1; InitRulesFailed sets it to 0. Both return true
        /// unless the statement throws.
        /// </summary>
        public bool InitRules()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                controller.ExecuteNonQuery(_queryProvider._initRules);
            }
            return true;
        }

        public bool InitRulesFailed()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                controller.ExecuteNonQuery(_queryProvider._initRulesFailed);
            }
            return true;
        }

        /// <summary>
        /// Parameters are built from all four fields even when the stored password is to be kept.
        /// Only the write is guarded: a failure there gives false, while a failure reading the
        /// current settings propagates.
        /// </summary>
        public bool InsertOrUpdateProxySettings(ExternalProxySettings settings)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var parameters = SystemInfoDbParamHelper.PrepareParameters(controller,
                                                settings.hostname,
                                                settings.username,
                                                settings.password,
                                                settings.port);

                var currentSettings = controller.Select(_queryProvider._getProxySettings,
                    reader => reader.ToProxySettings());

                try
                {
                    // With an existing row, setNewPassword false picks the update that leaves the
                    // stored password column as it is. Without a row, the insert writes all four
                    // values, password included.
                    if (currentSettings != null)
                        controller.ExecuteNonQuery(settings.setNewPassword ? _queryProvider._updateProxySettings : _queryProvider._updateProxySettingsNoPw, parameters);
                    else
                        controller.ExecuteNonQuery(_queryProvider._insertProxySettings, parameters);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns whatever ToProxySettings builds; InsertOrUpdateProxySettings treats a null
        /// result as no stored settings.
        /// </summary>
        public ExternalProxySettings GetProxySettings()
        {
            ExternalProxySettings settings = null;
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                settings = controller.Select(_queryProvider._getProxySettings,
                    reader => reader.ToProxySettings());
            }
            return settings;
        }

        public bool DeleteProxySettings()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // Removes every row of the proxy table.
                controller.ExecuteNonQuery(_queryProvider._deleteProxySettings);
            }
            return true;
        }

        /// <summary>
        /// Stores the start time in UTC; callers must treat GetObrovikStartTime as UTC.
        /// </summary>
        public void UpdateStartTime()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                var startTime = DateTime.UtcNow;

                IDbDataParameter[] parameters =
                 {
               controller.CreateParameter("start_time",startTime)
            };
                controller.ExecuteNonQuery(_queryProvider.UpdateObrovikStartTime, parameters);
            }
        }

        public DateTime GetObrovikStartTime()
        {
            DateTime obrovikStartTime;

            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                obrovikStartTime = controller.Select(_queryProvider.GetObrovikStartTime, reader => reader.ToStartTime());
            }

            return obrovikStartTime;
        }


        /// <summary>
        /// Same pattern as SetEula: false when there is no system row, otherwise the flag is
        /// written. SetExpiryNotificationSentFlag below works the same way.
        /// </summary>
        public bool SetExpiryEmailSentFlag(bool emailSent)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                SystemInformation systemInformation =
                    controller.Select(_queryProvider._getSystemInformation, reader => reader.ToSystemInformation());
                var parameters = SystemInfoDbParamHelper.PrepareEmailExpryParameter(
                    controller, emailSent);

                if (systemInformation == null)
                    return false;

                controller.ExecuteNonQuery(_queryProvider._updateExpiryEmail, parameters);
            }
            return true;
        }

        public bool SetExpiryNotificationSentFlag(bool expiryNotification)
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                SystemInformation systemInformation =
                    controller.Select(_queryProvider._getSystemInformation, reader => reader.ToSystemInformation());
                var parameters = SystemInfoDbParamHelper.PrepareExpiryNotificationParameter(
                    controller, expiryNotification);

                if (systemInformation == null)
                    return false;

                controller.ExecuteNonQuery(_queryProvider._updateExpiryNotification, parameters);
            }
            return true;
        }

        /// <summary>
        /// Writes every user table to its own CSV file in a folder named after the local date.
        /// Returns false if any table fails, and files moved before the failure remain in place.
        /// </summary>
        public bool SaveDbToCSV()
        {
            List<string> tables = null;
            // Resolves the folder one level above the executing assembly's directory; the dblog
            // path is then appended with Windows separators.
            var solutionRoot = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "..\\"));
            // Month and day are not zero-padded, so a single-digit month or day appears as one
            // digit in the folder name.
            string today = DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString();
            solutionRoot += @"database\dblog\";
            string finalpath = solutionRoot + today + @"\";
            if (!Directory.Exists(finalpath))
            {
                Directory.CreateDirectory(finalpath);
            }
            using (var DbController = DatabaseFactory.CreateController(Settings, ConnectionString))
            {

                // Queries the Firebird catalogue: system flag 0 excludes system tables, and
                // relation type 0 keeps persistent tables and leaves out views. Errors here occur
                // outside the try and propagate to the caller.
                tables = DbController.Select("SELECT a.RDB$RELATION_NAME FROM RDB$RELATIONS a WHERE RDB$SYSTEM_FLAG = 0 AND RDB$RELATION_TYPE = 0", reader => { return reader.ToTableNames(); });

                try
                {
                    foreach (string term in tables)
                    {
                        // RDB$RELATION_NAME is a fixed-width CHAR column, so names arrive padded
                        // with trailing spaces.
                        var name = term.TrimEnd();
                        // Embedded double quotes are doubled, so the name stays one quoted,
                        // case-sensitive identifier.
                        string query = "select * from \"" + name.Replace("\"", "\"\"") + "\"";

                        // The returned value is discarded. The move below relies on this call
                        // having written tempFile.csv in the dblog folder.
                        DbController.Select(query, reader => { return reader.ToBackupSqlDatabase(); });

                        var path = solutionRoot + @"tempFile.csv";
                        var final = finalpath + name + ".csv";
                        // File.Move throws when the target exists, so an earlier export from the
                        // same day is deleted first and a second run overwrites it.
                        if (File.Exists(final))
                        {
                            File.Delete(final);
                        }
                        File.Move(path, final);
                    }

                }
                catch (Exception)
                {

                    return false;
                }
            }
            return true;
        }

        public bool GetAndUpdateFirstLogin()
        {
            using (var controller = DatabaseFactory.CreateController(Settings, ConnectionString))
            {
                // The read and the clear run in one transaction, so the flag is reported true and
                // reset in the same unit of work. After the commit, later calls read false.
                controller.BeginTransaction();
                // Inline SQL with double-quoted identifiers, the same text as the Firebird
                // provider's _getIsFirstLogin and _setIsFirstLogin.
                bool isFirstLogin = controller.Select("SELECT \"is_first_login\" FROM \"SystemInformation\"", reader => { return reader.ToIsFirstLogin(); });
                if (isFirstLogin)
                {
                    controller.ExecuteNonQuery("UPDATE \"SystemInformation\" SET \"is_first_login\" = 0");
                }

                controller.Commit();
                return isFirstLogin;
            }
        }
    }
}
