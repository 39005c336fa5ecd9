/*
 * Manages a Firebird database: it builds connection strings, checks connectivity and existence,
 * creates the database and applies versioned migration scripts. On Windows it uses an embedded
 * engine with a database file under the working directory and ignores dbSettings. Elsewhere it
 * connects to a server, taking server, port, user and password from dbSettings and falling back to
 * constants for any that are missing. Creation runs the schema script, inserts the Version row,
 * loads default data and then migrates from BaseVersion. Migrations come from the base class's
 * ordered file list; each script commits in its own transaction, and the Version row is updated
 * after it.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;


namespace OBROVIK.DataAccess.DbController.Manager
{
    public class FirebirdDatabaseManager : DatabaseManager
    {
        private static ILogger<FirebirdDatabaseManager> logger = Logger.Create<FirebirdDatabaseManager>();
        /// <summary>
        /// These paths are combined from the current directory once, when the type is initialized.
        /// Changing the working directory afterwards does not move them.
        /// </summary>
        private static readonly string internalPathDbFile = Path.Combine(Directory.GetCurrentDirectory(), "database", "Firebird", "playground.fdb");
        private static readonly string pathSchemaFolder = Path.Combine(Directory.GetCurrentDirectory(), "database", "Firebird", "Schema");
        private static readonly string pathSchemaMain = Path.Combine(Directory.GetCurrentDirectory(), "database", "Firebird", "Schema", "Main.sql");
        private static readonly string pathSqlDefaults = Path.Combine(Directory.GetCurrentDirectory(), "database", "Firebird", "DML", "Defaults.sql");
        private static readonly string pathMigrationFolder = Path.Combine(Directory.GetCurrentDirectory(), "database", "Firebird", "Migration");
        private static readonly string pathLibFbSoFile = Path.Combine(Directory.GetCurrentDirectory(), "lib", "runtimes", "ubuntu.16.04-x64", "native", "libfbembed.so.2.5.4");

        private const string fbDataSource = "localhost";
        private const int fbPort = 3050;
        private const string fbUser = "SYSDBA";
        private const string fbPass = "masterkey";
        private const string externalPathDbFile = "/var/lib/firebird/2.5/data/playground.fdb";
        private const string fbCharset = "NONE";

        private static readonly object locker = new object();
        private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        public FirebirdDatabaseManager(DatabaseSettings dbSettings) : base(dbSettings)
        {

        }

        #region Methods
        public override void LogConnectionString()
        {
            // Passing true makes the logged string carry the encrypted form of the password
            // instead of the plain one.
            logger.LogInformation($"Connection string: {GetConnectionString(true)}");
        }

        /// <summary>
        /// Returns the database connection string with plain password.
        /// </summary>
        public override String GetConnectionString()
        {
            return GetConnectionString(false);
        }

        /// <summary>
        /// The flag only decides whether the password goes through the encryptor. Every other
        /// setting comes out the same either way.
        /// </summary>
        private String GetConnectionString(bool encryptPassword)
        {
            FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder connStringBuilder = new FirebirdSql.Data.FirebirdClient.FbConnectionStringBuilder();

            if (DatabaseManager.Windows)
            {
                // The embedded branch never reads dbSettings. It always uses the fixed local data
                // source, port, user and password, and the database file shipped with the
                // application.
                connStringBuilder.ServerType = FirebirdSql.Data.FirebirdClient.FbServerType.Embedded;
                connStringBuilder.DataSource = fbDataSource;
                connStringBuilder.Port = fbPort;
                connStringBuilder.UserID = fbUser;
                connStringBuilder.Password = encryptPassword ? encryptor.Encrypt(fbPass) : fbPass;
                connStringBuilder.Database = internalPathDbFile;

                // An IntPtr.Size of 8 means a 64-bit process, so the x64 fbembed.dll is loaded.
                // Any other size loads the x86 build.
                if (IntPtr.Size == 8)
                {
                    connStringBuilder.ClientLibrary = Path.Combine(Directory.GetCurrentDirectory(), "lib", "fembed", "x64", "fbembed.dll");
                }
                else
                {
                    connStringBuilder.ClientLibrary = Path.Combine(Directory.GetCurrentDirectory(), "lib", "fembed", "x86", "fbembed.dll");
                }
            }
            else
            {
                connStringBuilder.ServerType = FirebirdSql.Data.FirebirdClient.FbServerType.Default;
                connStringBuilder.DataSource =
                    string.IsNullOrEmpty(dbSettings.Server) ?
                    fbDataSource :
                    dbSettings.Server;

                // A missing port or a port of 0 falls back to fbPort. For example, null becomes
                // 3050, 0 becomes 3050 and 3051 stays 3051.
                connStringBuilder.Port =
                    dbSettings.PortNumber.HasValue == false || dbSettings.PortNumber.HasValue && dbSettings.PortNumber == 0 ?
                    fbPort :
                    dbSettings.PortNumber.Value;

                connStringBuilder.UserID =
                    string.IsNullOrEmpty(dbSettings.UserID) ?
                    fbUser :
                    dbSettings.UserID;

                // When no password is configured, the built-in password is used instead. It is
                // still encrypted if the caller asked for that.
                connStringBuilder.Password =
                    string.IsNullOrEmpty(dbSettings.Password) ?
                    (encryptPassword ? encryptor.Encrypt(fbPass) : fbPass) :
                    (encryptPassword ? encryptor.Encrypt(dbSettings.Password) : dbSettings.Password);


                // The database path is always the fixed external path, whatever server is
                // configured. The client library is the bundled native Linux library.
                connStringBuilder.Database = externalPathDbFile;
                connStringBuilder.ClientLibrary = pathLibFbSoFile;
            }

            // These settings apply on both platforms: dialect 3, the configured charset,
            // read-committed isolation, and pooling with between 0 and 50 connections.
            connStringBuilder.Dialect = 3;
            connStringBuilder.Charset = fbCharset;
            connStringBuilder.ConnectionLifeTime = 10;
            connStringBuilder.Pooling = true;
            connStringBuilder.MinPoolSize = 0;
            connStringBuilder.MaxPoolSize = 50;
            connStringBuilder.PacketSize = 8192;
            connStringBuilder.IsolationLevel = IsolationLevel.ReadCommitted;

            return connStringBuilder.ToString();
        }

        public override ConnectionTestResult CheckConnection()
        {
            // The embedded engine needs no server, so Windows reports success without trying a
            // connection.
            if (DatabaseManager.Windows)
            {
                return new ConnectionTestResult()
                {
                    Status = Status.Succeeded
                };
            }


            try
            {
                // Asking the services API for the server version proves that the server is
                // reachable and accepts the credentials. Any exception turns into a Failed result.
                FirebirdSql.Data.Services.FbServerProperties properties = new FirebirdSql.Data.Services.FbServerProperties(GetConnectionString(false));
                string versionString = properties.GetServerVersion();

                Console.WriteLine("Firebird version: " + versionString);
            }
            catch (Exception ex)
            {
                logger.LogError("Error occurred during checking connection to database: " + ex);
                ConsoleColor color = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("Error occurred during checking connection to database: " + ex);
                Console.ForegroundColor = color;

                // The failure result carries the connection string with an encrypted password, so
                // it can be shown without revealing the plain one. The suggestion is a label key.
                return new ConnectionTestResult()
                {
                    Status = Status.Failed,
                    Description = ex.Message,
                    ConnectionString = GetConnectionString(true),
                    Suggestion = "str_lbl_db_suggestion_defaults"
                };
            }

            return new ConnectionTestResult()
            {
                Status = Status.Succeeded
            };

        }


        public override bool CheckDatabaseUserPermissions(DbConnection connection)
        {
            // Firebird does no permission check here; every connection is reported as permitted.
            return true;
        }

        public override bool CheckDatabaseExist()
        {
            // On Windows the database exists when its file exists. On a server it exists when a
            // connection opens and GetDbId returns a non-empty id. Any exception is logged and the
            // method returns false.
            if (DatabaseManager.Windows)
            {
                return File.Exists(internalPathDbFile);
            }
            else
            {
                using (FirebirdSql.Data.FirebirdClient.FbConnection connection = new FirebirdSql.Data.FirebirdClient.FbConnection(GetConnectionString()))
                {
                    try
                    {
                        connection.Open();
                        string dbVersion = new FirebirdSql.Data.FirebirdClient.FbDatabaseInfo(connection).GetDbId();

                        Console.WriteLine("Firebird DB: " + dbVersion);
                        logger.LogInformation("CheckDatabaseExist: Firebird DB: " + dbVersion);

                        if (!string.IsNullOrEmpty(dbVersion))
                        {
                            return true;
                        }
                    }
                    catch (Exception ex)
                    {
                        logger.LogError("CheckDatabaseExist: " + ex.Message);
                    }
                }
            }
            return false;
        }

        public override void CreateDatabase()
        {

            if (DatabaseManager.Windows)
            {
                // On Windows an existing file is rejected before any attempt to create it. The
                // InvalidOperationException is thrown outside the try, so it is not wrapped.
                if (File.Exists(internalPathDbFile))
                {
                    throw (new InvalidOperationException("The database could not be created. Firebird database file already exists: " + internalPathDbFile));
                }
            }


            try
            {
                // The overwrite argument is false, so an existing database is not overwritten; on the
                // server path that case surfaces as DbCreationException.
                FirebirdSql.Data.FirebirdClient.FbConnection.CreateDatabase(GetConnectionString(), overwrite: false);
            }
            catch (Exception e)
            {
                // Any failure to create the database is rethrown as DbCreationException. It keeps
                // e's message in its text and passes e.InnerException on as the inner exception.
                throw new DbCreationException("FirebirdSQL database cannot be created: " + e.Message, e.InnerException);
            }

            // The order of steps matters. The schema must exist before the Version row is
            // inserted. That row must exist before migrations run, because UpdateDbVersion only
            // updates version_id 0 and would change nothing without it.
            using (FirebirdSql.Data.FirebirdClient.FbConnection connection = new FirebirdSql.Data.FirebirdClient.FbConnection(GetConnectionString()))
            {
                connection.Open();

                // LoadSql returns an empty string when the file is missing, so a missing schema
                // file does not raise an error here.
                string eContent = LoadSql(pathSchemaMain);
                ExecuteScript(connection, eContent);
                setInitialDatabaseVersion(connection);


                Console.WriteLine("Applying defaults data...");
                logger.LogInformation("Applying defaults data...");

                string defaultsContent = LoadSql(pathSqlDefaults);
                ExecuteScript(connection, defaultsContent);

                // This runs every migration numbered above BaseVersion on the same open
                // connection. For example, with files 11 and 12 present, the row ends at 12.
                MigrateDatabase(connection, BaseVersion, pathMigrationFolder);

                
            }
        }

        public override void ExecuteMigrationScripts(DbConnection connection, IEnumerable<FileInfo> migrationFiles)
        {
            Console.WriteLine("Applying migration scripts...");
            logger.LogInformation("Applying migration scripts...");
            // Files run in the order given. Each script commits on its own, so a failure leaves
            // earlier scripts applied and the Version row at the last script that succeeded.
            foreach (FileInfo file in migrationFiles)
            {
                ExecuteMigrationScript(connection, file);

            }
        }

        public override string GetDatabaseVersion()
        {
            using (FirebirdSql.Data.FirebirdClient.FbConnection conn = new FirebirdSql.Data.FirebirdClient.FbConnection(GetConnectionString()))
            {
                conn.Open();
                string version = null;
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = conn.CreateCommand())
                {
                    // The identifiers are double-quoted to match the quoted, case-sensitive names
                    // used when the Version row is written.
                    cmd.CommandText = "SELECT \"version_number\" FROM \"Version\" WHERE \"version_id\" = 0; ";
                    // When there is no row, ExecuteScalar yields null and the method returns null
                    // instead of throwing.
                    version = cmd.ExecuteScalar()?.ToString();
                }

                return version;
            }
        }


        private void setInitialDatabaseVersion(DbConnection connection)
        {
            Console.WriteLine("Set initial database version: " + BaseVersion);
            logger.LogInformation("Set initial database version: " + BaseVersion);

            using (DbCommand cmd = connection.CreateCommand())
            {
                // BaseVersion is written as a numeric literal, so the row starts at 10.
                cmd.CommandText = string.Format("INSERT INTO \"Version\" (\"version_id\", \"version_number\") VALUES (0, {0}); ", BaseVersion);
                cmd.ExecuteNonQuery();
            }
        }
        #endregion

        public override bool IsNeedMigrations(string version)
        {
            return IsNeedMigrations(version, pathMigrationFolder);
        }
        public override void MigrateDatabase(string version)
        {
            using (FirebirdSql.Data.FirebirdClient.FbConnection connection = new FirebirdSql.Data.FirebirdClient.FbConnection(GetConnectionString()))
            {
                connection.Open();
                MigrateDatabase(connection, version, pathMigrationFolder);
            }
        }

        #region Private methods

        private void ExecuteMigrationScript(DbConnection connection, FileInfo file)
        {
            using (DbCommand cmd = connection.CreateCommand())
            {
                // A name that cannot be parsed makes GetMigrationFileVersion log an error and
                // return null, so that file is skipped without running. For example,
                // "platform-12.sql" parses to 12.
                int? version = GetMigrationFileVersion(file);

                if (version.HasValue)
                {
                    int nextVersion = version.Value;

                    string eContent = LoadSql(file.FullName);

                    
                    // cmd.Connection is the connection passed in. ExecuteScript makes its own
                    // command and transaction on it.
                    ExecuteScript(cmd.Connection , eContent);


                    // This runs after the script's transaction has committed, outside that
                    // transaction, so the version moves only once the script has succeeded.
                    UpdateDbVersion(cmd, nextVersion);


                }

            }
        }

        /// <summary>
        /// The caller's command is reused by replacing its CommandText. Any earlier text on it is
        /// discarded.
        /// </summary>
        private void UpdateDbVersion(DbCommand command, int version)
        {
            string versionNumber = version.ToString();
            command.CommandText = string.Format("UPDATE \"Version\" SET \"version_number\" = {0} WHERE \"version_id\" = 0;", versionNumber);
            command.ExecuteNonQuery();
        }


        /// <summary>
        /// Gets sql from file.
        /// </summary>
        private string LoadSql(string path)
        {
            string content = string.Empty;

            if (File.Exists(path))
            {
                content = File.ReadAllText(path);
            }

            return content;
        }


        /// <summary>
        /// A parsed script runs statement by statement in one transaction. Either all statements
        /// commit, or the transaction rolls back and a SqlStatementException naming the failing
        /// statement is thrown.
        /// </summary>
        private void ExecuteScript(DbConnection dbConnection, string script)
        {
            // The DbConnection is cast with 'as' to reach the Firebird-specific transaction and
            // command APIs.
            FirebirdSql.Data.FirebirdClient.FbConnection connection = dbConnection as FirebirdSql.Data.FirebirdClient.FbConnection;


            // FbScript splits the raw text into separate statements, because one command executes
            // only one statement at a time.
            var fbScript = new FirebirdSql.Data.Isql.FbScript(script);
            fbScript.Parse();

            // This holds the statement currently running, so the exception can report it. It stays
            // empty if the failure happens before the first statement.
            string sqlStatement = "";

            using (FirebirdSql.Data.FirebirdClient.FbTransaction transaction = connection.BeginTransaction())
            {
                using (FirebirdSql.Data.FirebirdClient.FbCommand cmd = connection.CreateCommand())
                {
                    try
                    {


                        cmd.Transaction = transaction;

                        foreach (var item in fbScript.Results)
                        {
                            sqlStatement = item.Text;

                            cmd.CommandText = item.Text;


                            cmd.ExecuteNonQuery();
                        }


                        transaction.Commit();
                    }
                    catch (Exception ex)
                    {
                        transaction.Rollback();
                        // The exception carries the statement text, and ex.InnerException becomes
                        // its inner exception.
                        throw new SqlStatementException("Bad SQL statement", sqlStatement, ex.InnerException);

                    }
                }
            }





        }
        #endregion

        /// <summary>
        /// The base class's ExecuteScalar and ExecuteNonQuery call this, then open the connection
        /// and dispose it themselves.
        /// </summary>
        protected override DbConnection GetConnection()
        {
            // Uses the plain-password string, like every other connection this manager
            // opens.
            return new FirebirdSql.Data.FirebirdClient.FbConnection(GetConnectionString(false));
        }
    }

}
