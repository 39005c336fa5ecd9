/*
 * Builds Firebird connection strings and runs the environment checks against them. On Windows it
 * uses an embedded server with fixed credentials and a database file under the working directory.
 * On any other platform it connects to a server, taking host, port, user and password from
 * DatabaseSettings and falling back to built-in defaults when a value is empty. CheckConnection,
 * CheckDatabaseExist and GetDatabaseVersion each build a fresh connection string. A failed check
 * returns its connection string with the password encrypted.
 */
namespace OBROVIK.Utility.Troubleshooting.Common
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.IO;

    using FirebirdSql.Data.FirebirdClient;
    using FirebirdSql.Data.Services;

    using OBROVIK.Utility.Troubleshooting.Common.Security;
    using OBROVIK.Utility.Troubleshooting.Models;
    using OBROVIK.Utility.Troubleshooting.Models.Enums;

    public sealed class FirebirdDatabaseManager : DatabaseManager
    {
        private const string FbDataSource = "localhost";

        private const int FbPort = 3050;

        private const string FbUser = "SYSDBA";

        private const string FbPass = "masterkey";

        /// <summary>
        /// Resolved from the current directory when the type loads, so the path depends on where
        /// the process was started.
        /// </summary>
        private static readonly string InternalPathDbFile = Path.Combine(Directory.GetCurrentDirectory (), "database", "Firebird", $"{DefaultDatabaseName}.fdb");

        /// <summary>
        /// Native client library, set only in the non-Windows branch.
        /// </summary>
        private static readonly string PathLibFbSoFile = Path.Combine(Directory.GetCurrentDirectory(), "lib", "runtimes", "ubuntu.16.04-x64", "native", "libfbembed.so.2.5.4");

        /// <summary>
        /// Fixed server-side path; DbSettings.DatabaseName is never consulted, so every server
        /// connection targets this file.
        /// </summary>
        private const string ExternalPathDbFile = "/var/lib/firebird/2.5/data/" + DefaultDatabaseName + ".fdb";

        /// <summary>
        /// Used only to mask the password in connection strings that are returned to the user.
        /// </summary>
        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;

        private const string FbCharset = "NONE";

        public FirebirdDatabaseManager(DatabaseSettings dbSettings) : base(dbSettings) {}

        public override string GetConnectionString()
        {
            return this.GetConnectionString(false);
        }

        /// <summary>
        /// With encryptPassword true, the Password field holds Encryptor's output in place of the
        /// real password, so the string is for display and cannot be used to connect.
        /// </summary>
        private string GetConnectionString(bool encryptPassword)
        {
            var builder = new FbConnectionStringBuilder();
            if (Windows)
            {
                // The Windows branch ignores DbSettings entirely.
                builder.ServerType = FbServerType.Embedded;
                builder.DataSource = FbDataSource;
                builder.Port = FbPort;
                builder.UserID = FbUser;
                builder.Password = encryptPassword ? Encryptor.Encrypt(FbPass) : FbPass;
                builder.Database = InternalPathDbFile;
            }
            else
            {
                builder.ServerType = FbServerType.Default;
                if (string.IsNullOrEmpty(this.DbSettings.Server))
                {
                    builder.DataSource = FbDataSource;
                }
                else
                {
                    builder.DataSource = this.DbSettings.Server;
                }

                // A port that is null or 0 both fall back to FbPort; for example, PortNumber 0
                // gives port 3050, and PortNumber 3051 is used as given.
                if (!this.DbSettings.PortNumber.HasValue || this.DbSettings.PortNumber == 0)
                {
                    builder.Port = FbPort;
                }
                else
                {
                    builder.Port = this.DbSettings.PortNumber.Value;
                }

                if (string.IsNullOrEmpty(this.DbSettings.UserID))
                {
                    builder.UserID = FbUser;
                }
                else
                {
                    builder.UserID = this.DbSettings.UserID;
                }

                if (string.IsNullOrEmpty(this.DbSettings.Password))
                {
                    builder.Password = encryptPassword ? Encryptor.Encrypt(FbPass) : FbPass;
                }
                else
                {
                    builder.Password = encryptPassword ? Encryptor.Encrypt(this.DbSettings.Password) : this.DbSettings.Password;
                }

                builder.Database = ExternalPathDbFile;
                builder.ClientLibrary = PathLibFbSoFile;
            }
            
            // These options are applied in both branches; pooling is enabled, and those pools are
            // what ShutdownFirebirdDb clears.
            builder.Dialect = 3;
            builder.Charset = FbCharset;
            builder.ConnectionLifeTime = 10;
            builder.Pooling = true;
            builder.MinPoolSize = 0;
            builder.MaxPoolSize = 50;
            builder.PacketSize = 8192;
            builder.IsolationLevel = IsolationLevel.ReadCommitted;
            return builder.ToString();
        }

        public override ConnectionTestResult CheckConnection()
        {
            // No probe is made in embedded mode, so this always reports success on Windows.
            if (Windows)
            {
                return new ConnectionTestResult { Status = Status.Succeeded };
            }
            else
            {
                try
                {
                    // Queries the server through the services API; an unreachable host or rejected
                    // credentials make it throw, which leads to the Failed result.
                    var serverProperties = new FbServerProperties(this.GetConnectionString(false));
                    var firebirdVersion = serverProperties.GetServerVersion();
                    Console.WriteLine($"Firebird version: {firebirdVersion}");
                }
                catch (Exception exception)
                {
                    var color = Console.ForegroundColor;
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine($"Error occurred during checking connection to database: {exception}");
                    Console.ForegroundColor = color;
                    // The Reason property is left at its default; only the status, the message,
                    // the masked connection string and the hint are filled.
                    return new ConnectionTestResult
                    {
                        Status = Status.Failed,
                        Description = exception.Message,
                        ConnectionString = this.GetConnectionString(encryptPassword: true),
                        Suggestion = "Try to install external database on local host by leaving most of the settings in default."
                };
                }

                return new ConnectionTestResult { Status = Status.Succeeded };
            }
        }

        /// <summary>
        /// Performs no check and accepts any connection, including null.
        /// </summary>
        public override bool CheckDatabaseUserPermissions(DbConnection connection) => true;

        public override bool CheckDatabaseExist()
        {
            if (Windows)
            {
                // Embedded mode only checks that the file exists; it does not open it.
                return File.Exists(InternalPathDbFile);
            }
            else
            {
                using (var connection = new FbConnection(this.GetConnectionString()))
                {
                    try
                    {
                        // Opening the connection and reading the database id doubles as the
                        // existence test; any exception, including a refused connection, is logged
                        // and yields false.
                        connection.Open();
                        var info = new FbDatabaseInfo(connection);
                        var id = info.DbId;
                        Console.WriteLine("CheckDatabaseExist: Firebird DB: " + id);
                        // An empty or null id counts as not existing.
                        if (!string.IsNullOrEmpty(id))
                        {
                            return true;
                        }
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine("CheckDatabaseExist: " + exception.Message);
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Reads the version stored in the application's Version table. The result is null when the
        /// query returns no row or a NULL value, and connection or query errors propagate to the
        /// caller.
        /// </summary>
        public override string GetDatabaseVersion()
        {
            using (var connection = new FbConnection(this.GetConnectionString()))
            {
                connection.Open();
                string databaseVersion;
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT \"version_number\" FROM \"Version\" WHERE \"version_id\" = 0; ";
                    databaseVersion = command.ExecuteScalar()?.ToString();
                }

                return databaseVersion;
            }
        }
    }
}
