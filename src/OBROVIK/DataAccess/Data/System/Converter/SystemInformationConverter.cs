/*
 * Reads system-level settings from query results into domain objects and single values. The
 * single-row readers either loop once and return inside the loop, giving null or false when there
 * is no row, or call Read without checking and assume a row exists. TableNames collects every row
 * through ModelsFrom, and SaveToFile streams an arbitrary result set to a CSV file.
 */
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Text;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.DataAccess.Data.System.Models;

namespace OBROVIK.DataAccess.Data.System.Converter
{
    internal static class SystemInformationConverter
    {
        /// <summary>
        /// This field is static and shared by every call; GetProxySettings is the only place that
        /// uses it, to decrypt the stored proxy password.
        /// </summary>
        private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        internal static SystemInformation GetSystemInformation(IDataReader dataReader)
        {
            // Only the first row is read: the loop body returns, and an empty result gives null.
            while (dataReader.Read())
            {
                var info = new SystemInformation();
                info.InstanceId = dataReader.GetString(dataReader.GetOrdinal("obrovik_instance_id"));
                info.GATrackingId = dataReader.GetStringNullable("obrovik_ga_tracking_id");
                var installationDateOrdinal = dataReader.GetOrdinal("obrovik_installation_date");
                // A null installation date leaves InstallationDate at its default instead of being
                // passed to GetDateTime.
                if (!dataReader.IsDBNull(installationDateOrdinal))
                {
                    info.InstallationDate = dataReader.GetDateTime(installationDateOrdinal);
                }
                info.EulaAccepted = dataReader.GetBoolean(dataReader.GetOrdinal("eula_accepted"));
                info.PrivacyPolicyAccepted = dataReader.GetBoolean(dataReader.GetOrdinal("privacy_policy_accepted"));
                // A null flag counts as false, because && skips GetBoolean when the column is
                // null.
                info.RulesInitialized = !dataReader.IsDBNull(dataReader.GetOrdinal("predefined_rules_initialized"))
                    && dataReader.GetBoolean(dataReader.GetOrdinal("predefined_rules_initialized"));

                // The integer columns are cast straight to enums, so an out-of-range number
                // becomes an unnamed enum value rather than an error.
                info.FeatureSet = (FeatureSet)dataReader.GetInt32(dataReader.GetOrdinal("feature_set"));
                info.Branding = (Brand)dataReader.GetInt32(dataReader.GetOrdinal("branding"));
                info.DocumentationPath = dataReader.GetString(dataReader.GetOrdinal("documentation_path"));

                // The four database columns are optional, and each null one leaves its property at
                // the default.
                int dbTypeOrdinal = dataReader.GetOrdinal("db_type");
                if (!dataReader.IsDBNull(dbTypeOrdinal))
                {
                    info.DatabaseType = (DatabaseType)dataReader.GetInt32(dbTypeOrdinal);
                }

                int dbNameOrdinal = dataReader.GetOrdinal("db_server_name");
                if (!dataReader.IsDBNull(dbNameOrdinal))
                {
                    info.DatabaseName = (DatabaseName)dataReader.GetInt32(dbNameOrdinal);
                }

                int dbVersionOrdinal = dataReader.GetOrdinal("db_version");
                if (!dataReader.IsDBNull(dbVersionOrdinal))
                {
                    info.DatabaseVersion = dataReader.GetString(dbVersionOrdinal);
                }

                int dbLocationOrdinal = dataReader.GetOrdinal("db_location");
                if (!dataReader.IsDBNull(dbLocationOrdinal))
                {
                    info.DatabaseLocation = (DatabaseLocation)dataReader.GetInt32(dbLocationOrdinal);
                }

                info.ExpiryEmailSent = dataReader.GetBoolean(dataReader.GetOrdinal("expiry_email_sent"));
                info.ExpiryNotificationSet = dataReader.GetBoolean(dataReader.GetOrdinal("expiry_notification_sent"));
                info.GdprAccepted = dataReader.GetBoolean(dataReader.GetOrdinal("gdpr_setting"));

                return info;
            }

            return null;
        }

        internal static bool GetGdprAcceptedExplicitly(IDataReader dataReader)
        {
            // Returns false when there is no row, because && skips the column read.
            return dataReader.Read() && dataReader.GetBoolean(dataReader.GetOrdinal("gdpr_accepted_explicitly"));
        }

        /// <summary>
        /// Reads the first row only. A null user_name or password becomes an empty string, a
        /// present password is decrypted, and an empty result gives null.
        /// </summary>
        internal static ExternalProxySettings GetProxySettings(IDataReader dataReader)
        {
            while (dataReader.Read())
            {
                return new ExternalProxySettings
                {
                    hostname = dataReader.GetString(dataReader.GetOrdinal("host_name")),
                    username = dataReader.IsDBNull(dataReader.GetOrdinal("user_name"))
                                    ? ""
                                    : dataReader.GetString(dataReader.GetOrdinal("user_name")),
                    password = dataReader.IsDBNull(dataReader.GetOrdinal("password"))
                                    ? ""
                                    : encryptor.Decrypt(dataReader.GetString(dataReader.GetOrdinal("password"))),
                    port = dataReader.GetInt32(dataReader.GetOrdinal("port"))
                };
            }

            return null;
        }

        internal static string GetProxyPassword(IDataReader dataReader)
        {
            // The result of Read is ignored, so a row is assumed. Unlike GetProxySettings, this
            // returns the stored password without decrypting it.
            dataReader.Read();

            return dataReader.GetString(dataReader.GetOrdinal("password"));
        }

        internal static DateTime GetObrovikStartTime(IDataReader dataReader)
        {
            // Also assumes at least one row, since the return value of Read is not checked.
            dataReader.Read();
            
            var startTimeOrdinal = dataReader.GetOrdinal("start_time");
            return dataReader.GetDateTime(startTimeOrdinal);
        }

        internal static List<string> TableNames(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, OneTable);
        }

        private static string OneTable(IDataReader dataReader)
        {
            // Each row of the Firebird system column RDB$RELATION_NAME yields one table name,
            // returned as stored with no trimming.
            return dataReader.GetString(dataReader.GetOrdinal("RDB$RELATION_NAME"));
        }

        /// <summary>
        /// Converts all rows in dataReader.
        /// </summary>
        private static List<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            var list = new List<T>();
            // Rows consumed before the call are not revisited, and an empty result gives an empty
            // list.
            while (dataReader.Read())
            {
                T model = convertOneRow(dataReader);
                list.Add(model);
            }

            return list;
        }
        /// <summary>
        /// Writes the whole result set as CSV to database\dblog\tempFile.csv, one directory above
        /// the executing assembly, replacing any earlier file. The header row lists the column
        /// names, and every value is wrapped in double quotes and separated by commas. It returns
        /// true once the data is flushed; any failure surfaces as an exception after the writer is
        /// closed in finally.
        /// </summary>
        internal static bool SaveToFile(IDataReader dataReader)
        {
            // GetFullPath resolves the ..\ segment. The dblog folder must already exist, or the
            // StreamWriter constructor throws.
            string corePath = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), @"..\"));
            corePath += "database\\dblog\\";
            corePath += "tempFile.csv";
            if (File.Exists(corePath))
            {
                File.Delete(corePath);
            }

            // The writer is created before the try, so if the file cannot be opened there is
            // nothing to close.
            var dataStream = new StreamWriter(corePath);

            string delimiter = "\"";
            string separator = ",";
            

            try
            {
                //write header
                for (int i = 0; i < dataReader.FieldCount; i++)
                {
                    // The separator goes before every column except the first, so no line ends
                    // with a comma.
                    if (i > 0)
                    {
                        dataStream.Write(separator);
                    }

                    dataStream.Write(delimiter + dataReader.GetName(i) + delimiter);
                }
                dataStream.WriteLine(string.Empty);

                // write all rows
                while (dataReader.Read())
                {
                    for (int i = 0; i < dataReader.FieldCount; i++)
                    {
                        if (i > 0)
                        {
                            dataStream.Write(separator);
                        }

                        var columnValue = dataReader.GetValue(i);
                        string strInput = "";
                        // Binary columns are decoded as text with Encoding.Default, and everything
                        // else goes through ToString, so a DBNull value becomes an empty quoted
                        // field. For example, the value He said "hi" is written as "He said 'hi'".
                        if (columnValue.GetType().Name == "Byte[]")
                        {
                          strInput = Encoding.Default.GetString((byte[])columnValue);
                        }
                        else { 
                          strInput = columnValue.ToString();
                        }
                        // subsitute dubble ticks with single ticks, to make it usable inside text limited with dubble ticks
                        dataStream.Write(delimiter + strInput.Replace('\"','\'') + delimiter);
                    }
                    dataStream.WriteLine(string.Empty);
                }

                dataStream.Flush();
                return true;
            }
            finally
            {
                dataStream.Close();
            }           
                        
        }
        internal static bool GetIsFirstLogin(IDataReader dataReader)
        {
            // Assumes a row, like the other unchecked readers, and returns the is_first_login flag
            // from it.
            dataReader.Read();
            return dataReader.GetBoolean(dataReader.GetOrdinal("is_first_login"));
        }
    }
}
