/*
 * Extension methods that turn an open IDataReader into a system-information object, proxy
 * settings, single flags and values, a list of table names, or a CSV file. Each method advances
 * the reader itself with Read, so callers must hand over a reader positioned before the first row
 * and must not read from it first. The single-row mappers look only at the first row. The proxy
 * mapper is the only one that decrypts, and it uses a shared static encryption instance.
 */
using OBROVIK.DataAccess.Data.System.Helpers;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Reflection;

namespace OBROVIK.DataAccess.Data.System.Helpers
{
    internal static class SystemInfoDbRowMapper
    {
        /// <summary>
        /// One instance shared by all calls, taken from the algorithm class's Instance property; it
        /// is used only to decrypt the proxy password.
        /// </summary>
        private static IEncryption _encryptionService = EncryptWithRijndaelAlgorithm.Instance;

        /// <summary>
        /// Maps only the first row: the loop body returns on its first pass, so the while acts as
        /// an if and the method yields null when the result set is empty.
        /// </summary>
        internal static SystemInformation ToSystemInformation(this IDataReader reader)
        {
            while (reader.Read())
            {
                var systemInfo = new SystemInformation();

                // Instance id, feature set, branding, documentation path and the EULA, privacy,
                // expiry and GDPR flags are read with no null check, so those columns are expected
                // to hold values.
                systemInfo.InstanceId = reader.GetString(reader.GetOrdinal("obrovik_instance_id"));
                systemInfo.GATrackingId = reader.GetStringNullable("obrovik_ga_tracking_id");

                // A null installation date leaves InstallationDate at null, the default of the
                // nullable property.
                var installDateOrdinal = reader.GetOrdinal("obrovik_installation_date");
                if (!reader.IsDBNull(installDateOrdinal))
                {
                    systemInfo.InstallationDate = reader.GetDateTime(installDateOrdinal);
                }

                systemInfo.EulaAccepted = reader.GetBoolean(reader.GetOrdinal("eula_accepted"));
                systemInfo.PrivacyPolicyAccepted = reader.GetBoolean(reader.GetOrdinal("privacy_policy_accepted"));
                // A null in predefined_rules_initialized is read as false, because the && stops
                // before GetBoolean reaches the null.
                systemInfo.RulesInitialized = !reader.IsDBNull(reader.GetOrdinal("predefined_rules_initialized")) && reader.GetBoolean(reader.GetOrdinal("predefined_rules_initialized"));
                // Stored ints are cast straight to the enums; a number with no matching member
                // still becomes that enum value without an error.
                systemInfo.FeatureSet = (FeatureSet)reader.GetInt32(reader.GetOrdinal("feature_set"));
                systemInfo.Branding = (Brand)reader.GetInt32(reader.GetOrdinal("branding"));
                systemInfo.DocumentationPath = reader.GetString(reader.GetOrdinal("documentation_path"));

                // Each of the four database columns is checked for null first; a null leaves the
                // property at its default, which for the enums is the value 0.
                var dbTypeOrdinal = reader.GetOrdinal("db_type");

                if(!reader.IsDBNull(dbTypeOrdinal))
                {
                    systemInfo.DatabaseType = (DatabaseType)reader.GetInt32(dbTypeOrdinal);
                }

                var dbServerName = reader.GetOrdinal("db_server_name");

                if(!reader.IsDBNull(dbServerName))
                {
                    systemInfo.DatabaseName = (DatabaseName)reader.GetInt32(dbServerName);
                }

                var dbVersion = reader.GetOrdinal("db_version");

                if(!reader.IsDBNull(dbVersion))
                {
                    systemInfo.DatabaseVersion = reader.GetString(dbVersion);
                }

                var dbLocation = reader.GetOrdinal("db_location");
                if(!reader.IsDBNull(dbLocation))
                {
                    systemInfo.DatabaseLocation = (DatabaseLocation)reader.GetInt32(dbLocation);
                }

                systemInfo.ExpiryEmailSent = reader.GetBoolean(reader.GetOrdinal("expiry_email_sent"));
                systemInfo.ExpiryNotificationSet = reader.GetBoolean(reader.GetOrdinal("expiry_notification_sent"));
                // GdprAccepted comes from gdpr_setting, the same column that the GDPR update
                // writes.
                systemInfo.GdprAccepted = reader.GetBoolean(reader.GetOrdinal("gdpr_setting"));
                return systemInfo;
            }

            return null;
        }

        /// <summary>
        /// Returns if a user has explicitly accepted the GDPR popup.
        /// </summary>
        /// <returns>True if explicitly accepted, false otherwise.</returns>
        internal static bool ToIsGdprAcceptedExplicitly(this IDataReader reader)
        {
            // With no row this returns false without touching a column; otherwise the first row's
            // value decides the result.
            return reader.Read()
                && reader.GetBoolean(reader.GetOrdinal("gdpr_accepted_explicitly"));
        }

        /// <summary>
        /// Returns null on an empty result and maps only the first row. A null user_name or
        /// password becomes an empty string, and a stored password is decrypted before it goes into
        /// the settings.
        /// </summary>
        internal static ExternalProxySettings ToProxySettings(this IDataReader reader)
        {
            while (reader.Read())
            {
                return new ExternalProxySettings
                {
                    hostname = reader.GetString(reader.GetOrdinal("host_name")),
                    username = reader.IsDBNull(reader.GetOrdinal("user_name"))
                        ? ""
                        : reader.GetString(reader.GetOrdinal("user_name")),
                    password = reader.IsDBNull(reader.GetOrdinal("password"))
                        ? ""
                        : _encryptionService.Decrypt(reader.GetString(reader.GetOrdinal("password"))),
                    port = reader.GetInt32(reader.GetOrdinal("port"))
                };
            }

            return null;
        }

        /// <summary>
        /// Expects a row to be present and returns the password column as stored, without the
        /// decryption that ToProxySettings applies.
        /// </summary>
        internal static string ToProxyPassword(this IDataReader reader)
        {
            reader.Read();
            return reader.GetString(reader.GetOrdinal("password"));
        }

        /// <summary>
        /// Expects at least one row and takes start_time from the first one.
        /// </summary>
        internal static DateTime ToStartTime(this IDataReader reader)
        {
            reader.Read();
            return reader.GetDateTime(reader.GetOrdinal("start_time"));
        }

        /// <summary>
        /// RDB$RELATION_NAME is the Firebird system-table column selected by _getAllTableNames, so
        /// this mapper fits that Firebird result.
        /// </summary>
        internal static List<string> ToTableNames(this IDataReader reader)
        {
            return reader.MapRealToList(r => r.GetString(r.GetOrdinal("RDB$RELATION_NAME")));
        }

        /// <summary>
        /// Convert a DataReader to a list of generic objects
        /// </summary>
        private static List<T> MapRealToList<T>(this IDataReader reader, Func<IDataReader, T> func)
        {
            // Adds one converted item per row in read order; an empty result gives an empty list,
            // never null.
            var list = new List<T>();
            while (reader.Read())
            {
                var conversion = func(reader);
                list.Add(conversion);
            }

            return list;
        }

        /// <summary>
        /// Exports the whole result set to a CSV file and returns true once the writer has closed;
        /// an error during writing propagates after the finally block has closed the file.
        /// </summary>
        internal static bool ToBackupSqlDatabase(this IDataReader reader)
        {
            // The file sits one directory above the folder of the running assembly: with the
            // assembly in <root>\bin, the path becomes <root>\database\dblog\tempFile.csv.
            string tableName = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "..\\"));
            tableName += "database\\dblog\\";
            tableName += "tempFile.csv";

            // Any earlier export is removed first, so each call starts from an empty file.
            if (File.Exists(tableName))
            {
                File.Delete(tableName);
            }

            StreamWriter sw = new StreamWriter(tableName);
            string seperator = "\"";
            string seperat = ",";

            try
            {
                // The header row takes column names from the reader's schema, so it can be written
                // before the first Read; each name is wrapped in double quotes, with commas
                // between names.
                for (int colItr = 0; colItr < reader.FieldCount; colItr++)
                {
                    if (colItr > 0)
                    {
                        sw.Write(seperat);
                    }

                    sw.Write(seperator + reader.GetName(colItr) + seperator);
                }

                sw.WriteLine(string.Empty);

                while (reader.Read())
                {
                    for (int rowIter = 0; rowIter < reader.FieldCount; rowIter++)
                    {
                        if (rowIter > 0)
                        {
                            sw.Write(seperat);
                        }

                        // Byte arrays are turned into text with the system default encoding; any
                        // other value uses ToString, which gives an empty field for a database
                        // null.
                        object objValue = reader.GetValue(rowIter);
                        string stringValue = "";
                        if (objValue.GetType().Name == "Byte[]")
                        {
                            stringValue = global::System.Text.Encoding.Default.GetString((byte[])objValue);
                        }
                        else
                        {
                            stringValue = objValue.ToString();
                        }

                        // Double quotes inside a value become single quotes, so they cannot end
                        // the quoted field early; for example a"b is written as "a'b".
                        sw.Write(seperator + stringValue.Replace('"', '\'') + seperator);
                    }

                    sw.WriteLine(string.Empty);
                }

                sw.Flush();
            }
            finally
            {
                // Closing the writer in finally releases the file even if reading a row fails.
                sw.Close();

            }

            return true;
        }

        /// <summary>
        /// Expects a row and returns is_first_login from the first one.
        /// </summary>
        internal static bool ToIsFirstLogin(this IDataReader reader)
        {
            reader.Read();
            return reader.GetBoolean(reader.GetOrdinal("is_first_login"));
        }
    }
}
