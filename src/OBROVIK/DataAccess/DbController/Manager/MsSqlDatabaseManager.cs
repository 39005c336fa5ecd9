/*
 * Builds SQL Server connection strings from the shared database settings and uses them to test
 * connectivity, verify the login's rights, detect the target database, create it and migrate it.
 * Two kinds of connection are used: one without an Initial Catalog for server-level work such as
 * existence checks and creation, and one bound to the default database for version reads and
 * migrations. Script files are read from folders under the current working directory and split
 * into batches on GO separators. Most batches run inside one transaction per script, with each
 * batch prefixed by a USE statement. Migration scripts that contain ALTER DATABASE run batch by
 * batch without a transaction. After each migration file, its version is written to the version
 * table.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController.Manager.Abstract;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Claims;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;

namespace OBROVIK.DataAccess.DbController.Manager
{
    /// <summary>
    /// The database manager for handling MSSQL actions.
    /// </summary>
    public class MsSqlDatabaseManager : DatabaseManager
    {
        #region Variables

        /// <summary>
        /// Created once per type and shared by all instances.
        /// </summary>
        private static ILogger<MsSqlDatabaseManager> logger = Logger.Create<MsSqlDatabaseManager>();

        /// <summary>
        /// Path to SQL file with Main database schema
        /// </summary>
        private static readonly string pathSchemaMainMsSql = Path.Combine(Directory.GetCurrentDirectory(), "database", "MSSQL", "Schema", "Main.sql");

        /// <summary>
        /// Path to SQL file with default data
        /// </summary>
        private static readonly string pathSqlDefaults = Path.Combine(Directory.GetCurrentDirectory(), "database", "MSSQL", "DML", "Defaults.sql");

        /// <summary>
        /// Path to SQL migration scripts
        /// </summary>
        private static readonly string pathMigrationFolder = Path.Combine(Directory.GetCurrentDirectory(), "database", "MSSQL", "Migration");

        /// <summary>
        /// Path to SQL alpha migration scripts
        /// </summary>
        private static readonly string pathMigrationFolderAlpha = Path.Combine(Directory.GetCurrentDirectory(), "database", "MSSQL", "MigrationAlpha");

        /// <summary>
        /// Path to SQL file with test data
        /// </summary>
        private static readonly string pathTestData = Path.Combine(Directory.GetCurrentDirectory(), "database", "TestData.sql");

        private static readonly object locker = new object();

        /// <summary>
        /// Matches GO preceded by whitespace, a semicolon or a line break, and is case-sensitive.
        /// The group is capturing, so Regex.Split also returns each captured delimiter as its own
        /// element. For example, "A)\nGO\nB" becomes ["A)", "\n", "\nB"], and whitespace-only
        /// elements are skipped later.
        /// </summary>
        private const string regexPattern = @"(\s+|;|\n|\r)GO";

        /// <summary>
        /// Placeholder in the schema script that ExecuteDbCreationScript replaces with the real
        /// database name.
        /// </summary>
        private const string dbName = "$(DatabaseName)";

        /// <summary>
        /// Compared with an exact, case-sensitive Equals against the current Windows identity name.
        /// </summary>
        private const string AuthoritySystem = @"NT AUTHORITY\SYSTEM";

        private static IEncryption encryptor = EncryptWithRijndaelAlgorithm.Instance;

        #endregion

        #region Constructor

        /// <summary>
        /// Keeps no state of its own. Members read dbSettings, DefaultDatabaseName and BaseVersion,
        /// which come from the base class.
        /// </summary>
        public MsSqlDatabaseManager(DatabaseSettings dbSettings) : base(dbSettings)
        {
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns connection string
        /// </summary>
        /// <returns>Connection string based on appsettings.json configuration</returns>
        public override string GetConnectionString()
        {
            // Gives the connection bound to the default database, with the plain password and a 5
            // second connect timeout.
            return GetConnectionString(true);
        }

        /// <summary>
        /// Write connection string to logger
        /// </summary>
        public override void LogConnectionString()
        {
            // Passes encryptPassword = true so that the plain password is never written to the
            // log.
            logger.LogInformation($"Connection string: {GetConnectionString(true, true)}");
        }

        /// <summary>
        /// Create connection string
        /// </summary>
        /// <param name="addInitialCatalog">Determines whether Initial Catalog have to be added to connection string</param>
        /// <param name="encryptPassword">Determines whether password have to be encrypted</param>
        /// <param name="connectTimeout">Determines connection time out (in seconds)</param>
        /// <returns>Connection string</returns>
        public string GetConnectionString(bool addInitialCatalog, bool encryptPassword = false, int connectTimeout = 5)
        {
            // Integrated security is only possible on Windows, so a missing UserID elsewhere
            // yields a string with no credentials at all.
            var isWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);

            var connectionBuilder = new SqlConnectionStringBuilder();

            // A null or zero port keeps Server as given. A positive port uses the TCP form, for
            // example Server "db01" with port 1433 gives "tcp:db01, 1433". A negative port sets no
            // DataSource.
            if (dbSettings.PortNumber == null || dbSettings.PortNumber == 0)
            {
                connectionBuilder.DataSource = dbSettings.Server;
            }
            else if (dbSettings.PortNumber > 0)
            {
                connectionBuilder.DataSource = $"tcp:{dbSettings.Server}, {dbSettings.PortNumber}";
            }

            if (!string.IsNullOrEmpty(dbSettings.UserID))
            {
                connectionBuilder.UserID = dbSettings.UserID;
                // The encrypted form is only for display and logging. A string built with it
                // cannot authenticate.
                connectionBuilder.Password = encryptPassword ? encryptor.Encrypt(dbSettings.Password) : dbSettings.Password;
            }
            else if (isWindows)
            {
                connectionBuilder.IntegratedSecurity = true;
            }

            if (addInitialCatalog)
            {
                // Omitted for server-level work, so that connecting succeeds even before the
                // database exists.
                connectionBuilder.InitialCatalog = DefaultDatabaseName;
            }

            connectionBuilder.ConnectTimeout = connectTimeout;

            return connectionBuilder.ConnectionString;
        }

        /// <summary>
        /// Check connection to database
        /// </summary>
        /// <returns>Status of connection test</returns>
        public override ConnectionTestResult CheckConnection()
        {
            // Opens a server-level connection first, so that reachability and permissions can be
            // checked even when the database is missing.
            using (DbConnection connection = new SqlConnection(GetConnectionString(false)))
            {
                try
                {
                    connection.Open();

                    if (CheckDatabaseUserPermissions(connection))
                    {
                        // A missing database still ends in Succeeded. Only when the database
                        // exists is a second connection, bound to it, opened to prove it is
                        // reachable.
                        if (CheckDatabaseExist())
                        {
                            using (DbConnection dbConnection = new SqlConnection(GetConnectionString()))
                            {
                                dbConnection.Open();
                            }
                        }
                    }
                    else
                    {
                        // Failed permission checks return the suggestion key unchanged, with the
                        // password shown in encrypted form.
                        return new ConnectionTestResult
                        {
                            Status = Status.Failed,
                            ConnectionString = GetConnectionString(true, true),
                            Suggestion = "str_lbl_db_suggestion_user_role"
                        };
                    }
                }
                catch (Exception e)
                {
                    // Every exception, from connecting, from the permission query or from the
                    // existence check, turns into a Failed result instead of propagating.
                    logger.LogError("Error occurred during checking connection to database: " + e);
                    var defaultColor = Console.ForegroundColor;
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("Error occurred during checking connection to database: " + e);
                    Console.ForegroundColor = defaultColor;

                    return new ConnectionTestResult
                    {
                        Status = Status.Failed,
                        Description = e.Message,
                        ConnectionString = GetConnectionString(true, true),
                        Suggestion = "str_lbl_db_suggestion_defaults"
                    };
                }
                return new ConnectionTestResult { Status = Status.Succeeded };
            }
        }

        /// <summary>
        /// Check database user account has all necessary permissions
        /// </summary>
        /// <returns>True in the case when user has all permissions, otherwise  returns false</returns>
        public override bool CheckDatabaseUserPermissions(DbConnection connection)
        {
            var isWindows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);

            // With Windows authentication, only the built-in SYSTEM account is checked. Any other
            // Windows identity passes through to the next check and gets true.
            if (isWindows && string.IsNullOrEmpty(dbSettings.UserID))
            {
                var userName = WindowsIdentity.GetCurrent().Name;
                if (userName.Equals(AuthoritySystem))
                {
                    if (!CheckUserPermissions(connection, userName))
                    {
                        return false;
                    }
                }
            }

            // No SQL login is configured, so there is nothing more to check.
            if (string.IsNullOrEmpty(dbSettings.UserID))
            {
                return true;
            }

            return CheckUserPermissions(connection, dbSettings.UserID);
        }

        /// <summary>
        /// Determines whether database exist
        /// </summary>
        /// <returns>Result of checking database existence. True if database exist, otherwise returns false.</returns>
        public override bool CheckDatabaseExist()
        {
            // Uses the catalog-less connection because the target database may not exist yet.
            using (var dbConnection = new SqlConnection(GetConnectionString(false)))
            {
                using (var dbCommand = dbConnection.CreateCommand())
                {
                    try
                    {
                        dbConnection.Open();
                        dbCommand.CommandText = DatabaseManagerHelper.GetCheckingDatabaseQuery(DefaultDatabaseName);
                        // A null result or DBNull (whose ToString is empty) means no matching
                        // database, so the method returns false.
                        var obj = dbCommand.ExecuteScalar()?.ToString();
                        if (!string.IsNullOrEmpty(obj))
                        {
                            return true;
                        }
                    }
                    catch (Exception e)
                    {
                        logger.LogError("Error occurred during checking database: " + e);
                        var defaultColor = Console.ForegroundColor;
                        Console.ForegroundColor = ConsoleColor.Red;
                        Console.WriteLine("Error occurred during checking database:: " + e);
                        Console.ForegroundColor = defaultColor;
                        // Connection or query errors are logged and reported as a missing
                        // database, which lets callers go on to CreateDatabase.
                        return false;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Create database
        /// </summary>
        public override void CreateDatabase()
        {
            // Server-level connection with a 30 second timeout, because creation runs before the
            // database exists.
            using (var dbConnection = new SqlConnection(GetConnectionString(false, false, 30)))
            {
                dbConnection.Open();

                // A missing schema file loads as an empty string. The indexed access in
                // ExecuteDbCreationScript then throws, and that error is wrapped as
                // DbCreationException.
                var script = LoadSql(pathSchemaMainMsSql);
                ExecuteDbCreationScript(dbConnection, script, DefaultDatabaseName);
                // Order matters: schema, then initial version, then default data, then migrations
                // starting at BaseVersion. Migrations rely on the version row written here.
                setInitialDatabaseVersion(dbConnection);

                Console.WriteLine("Applying defaults data...");
                logger.LogInformation("CreateDatabase: Applying defaults data...");
                var defaultScript = LoadSql(pathSqlDefaults);
                ExecuteScript(dbConnection, defaultScript);

                // Applies the regular migration folder through the base overload, on the same
                // catalog-less connection.
                MigrateDatabase(dbConnection, BaseVersion, pathMigrationFolder);

                if (File.Exists(pathTestData))
                {
                    var testScript = File.ReadAllText(pathTestData);
                    // Test data runs batch by batch with no transaction and no USE prefix, so a
                    // failing batch leaves the earlier ones applied.
                    string[] sqlCommands = Regex.Split(testScript, regexPattern, RegexOptions.Multiline);

                    // Execute rest of the script statements
                    using (var dbCommand = dbConnection.CreateCommand())
                    {
                        foreach (var sqlCommand in sqlCommands.Where(scrpt => !string.IsNullOrWhiteSpace(scrpt)))
                        {
                            dbCommand.CommandText = sqlCommand;
                            dbCommand.ExecuteNonQuery();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Execute migration scripts
        /// </summary>
        public override void ExecuteMigrationScripts(DbConnection connection, IEnumerable<FileInfo> migrationFiles)
        {
            Console.WriteLine("Applying migration scripts...");
            logger.LogInformation("Applying migration scripts...");

            // Files run in the order the caller supplies them. The first failure stops the loop,
            // and later files are not applied.
            foreach (var file in migrationFiles)
            {
                try
                {
                    ExecuteMigrationScript(connection, file);
                }
                catch (SqlStatementException ex)
                {
                    // Tags the exception with the failing file's name and rethrows it unchanged.
                    // Other exception types propagate untagged.
                    ex.SourceFile = file.Name;
                    throw;
                }
                catch (SqlTransactionException ex)
                {
                    ex.SourceFile = file.Name;
                    throw;
                }
            }
        }

        /// <summary>
        /// Get string representation of database version
        /// </summary>
        /// <returns>Database version</returns>
        public override string GetDatabaseVersion()
        {
            // Needs the database itself, so it uses the catalog-bound connection.
            using (var dbConnection = new SqlConnection(GetConnectionString()))
            {
                try
                {
                    dbConnection.Open();
                    string version = null;
                    using (var dbCommand = dbConnection.CreateCommand())
                    {
                        dbCommand.CommandText = DatabaseManagerHelper.GetVersionQuery(DefaultDatabaseName);
                        version = dbCommand.ExecuteScalar()?.ToString();
                    }
                    // Null when the query returns no row.
                    return version;
                }
                catch (Exception ex)
                {
                    logger.LogError("Error occurred during obtaining database version: " + ex);
                    var defaultColor = Console.ForegroundColor;
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("Error occurred during obtaining database version: " + ex);
                    Console.ForegroundColor = defaultColor;
                }
                // Every failure is logged and reported as a null version rather than thrown.
                return null;
            }
        }

        /// <summary>
        /// Get database connection instance
        /// </summary>
        protected override DbConnection GetConnection()
        {
            // Returns an unopened catalog-bound connection with the default 5 second timeout. The
            // caller owns it and must open and dispose it.
            return new SqlConnection(GetConnectionString());
        }

        /// <summary>
        /// Set initial database version
        /// </summary>
        /// <param name="connection"></param>
        private void setInitialDatabaseVersion(DbConnection connection)
        {
            Console.WriteLine($"Set initial database version: {BaseVersion}");
            logger.LogInformation($"Set initial database version: {BaseVersion}");

            using (var dbCommand = connection.CreateCommand())
            {
                // Runs on the connection passed in, which during creation has no Initial Catalog.
                // The database name is passed into the helper query instead.
                dbCommand.CommandText = DatabaseManagerHelper.GetAddDbVersionQuery(DefaultDatabaseName, BaseVersion);
                dbCommand.ExecuteNonQuery();
            }
        }

        public override bool IsNeedMigrations(string version)
        {
            // An alpha database always needs migration, so the main folder is not examined in that
            // case.
            return IsAlphaDatabase() || IsNeedMigrations(version, pathMigrationFolder);
        }
        /// <summary>
        /// Migrate database to specified version
        /// </summary>
        public override void MigrateDatabase(string version)
        {
            // Catalog-bound connection with a 30 second timeout, shared by every migration step in
            // this call.
            using (var connection = new SqlConnection(GetConnectionString(true, false, 30)))
            {
                connection.Open();

                //Migrate from alpha database to beta version
                if (IsAlphaDatabase())
                {
                    Console.WriteLine("Migrating database from aplha to beta...");
                    logger.LogInformation("Migrating database from aplha to beta...");

                    // Runs the alpha scripts starting from the version passed in, then sets the
                    // version to 10.
                    MigrateDatabase(connection, version, pathMigrationFolderAlpha);

                    using (var dbCommand = connection.CreateCommand())
                    {
                        UpdateDbVersion(dbCommand, 10);
                    }

                    // Re-reads the version after the alpha pass, so that the main migration starts
                    // from 10 or whatever the alpha scripts left. If the read fails, this becomes
                    // null.
                    version = GetDatabaseVersion();
                }

                MigrateDatabase(connection, version, pathMigrationFolder);
            }
        }

        /// <summary>
        /// Load script file content.
        /// </summary>
        /// <param name="path">Path to SQL file</param>
        private string LoadSql(string path)
        {
            // A missing file yields an empty script, which ExecuteScript treats as no batches and
            // commits.
            var script = string.Empty;
            if (File.Exists(path))
            {
                script = File.ReadAllText(path);
            }
            return script;
        }

        /// <summary>
        /// Execute migration script on specified database connection
        /// </summary>
        /// <param name="connection">Connection to database on which run update scripts</param>
        /// <param name="file">File information about sql script with database schema update</param>
        private void ExecuteMigrationScript(DbConnection connection, FileInfo file)
        {
            using (var command = connection.CreateCommand())
            {
                var scriptVersion = GetMigrationFileVersion(file);
                // A file without a version is skipped entirely: its script is not run and the
                // version row is not updated.
                if (scriptVersion != null)
                {
                    var key = scriptVersion.Value;
                    var script = LoadSql(file.FullName);

                    //Exeucte ALTER DATABASE statements outside transaction
                    if (!script.ToUpper().Contains("ALTER DATABASE"))
                    {
                        ExecuteScript(command.Connection, script);
                    }
                    else
                    {
                        ExecuteAlterDatabaseScript(command.Connection, script);
                    }

                    // Recorded only after the script succeeds. It runs outside any transaction, so
                    // a failure here leaves the script applied without its version.
                    UpdateDbVersion(command, key);
                }
            }
        }

        /// <summary>
        /// Determines whether it is database alpha version
        /// </summary>
        private bool IsAlphaDatabase()
        {
            try
            {
                using (var connection = new SqlConnection(GetConnectionString()))
                {
                    connection.Open();
                    using (var command = connection.CreateCommand())
                    {
                        // Succeeding means the database is not alpha. Any exception, whether from
                        // connecting or from running this query, is read as alpha.
                        command.CommandText = DatabaseManagerHelper.GetDeviceNotificationTmplEmail;
                        command.ExecuteScalar();
                    }
                }
                logger.LogInformation("IsAlphaDatabase: False");
                return false;
            }
            catch (Exception e)
            {
                logger.LogError("IsAlphaDatabase: " + e.Message);
                return true;
            }
        }

        /// <summary>
        /// Check user permissions for connected database
        /// </summary>
        /// <param name="connection">Database connection</param>
        /// <param name="userName">Database user name for checking</param>
        /// <returns></returns>
        private bool CheckUserPermissions(DbConnection connection, string userName)
        {
            var hasSysAdmin = false;

            using (var command = connection.CreateCommand())
            {
                command.CommandText = DatabaseManagerHelper.GetCheckDatabaseUserQuery(userName);
                var res = command.ExecuteScalar();

                // Only an integer 1 counts as having the rights. Null, DBNull and any other value
                // give false. The cast requires the query to return an int.
                if (res != null && res != DBNull.Value && (int)res == 1)
                {
                    hasSysAdmin = true;
                }
            }

            return hasSysAdmin;
        }

        /// <summary>
        /// Update database version in migration_change_log table
        /// </summary>
        private void UpdateDbVersion(DbCommand command, int version)
        {
            // Converts the int version to text for the helper query, for example 10 becomes "10".
            // It reuses the caller's command, so any earlier CommandText is overwritten.
            var v = version.ToString();
            command.CommandText = DatabaseManagerHelper.GetUpdateDbVersionQuery(DefaultDatabaseName, v);
            command.ExecuteNonQuery();
        }

        /// <summary>
        /// Executes SQL script committing on database creation stage
        /// </summary>
        /// <param name="script">SQL script with database schema</param>
        /// <param name="databaseName">Name of database for applying script to</param>
        /// <param name="dbConnection">Database connection</param>
        private void ExecuteDbCreationScript(DbConnection dbConnection, string script, string databaseName)
        {
            using (DbCommand dbCommand = dbConnection.CreateCommand())
            {
                try
                {
                    // With the interleaved delimiter elements, GO-separated batches sit at even
                    // indexes. Index 2 is the second batch and index 12 is the seventh.
                    string[] sqlCommands = Regex.Split(script, regexPattern, RegexOptions.Multiline);

                    // Execute the database creation command from script
                    dbCommand.CommandText = sqlCommands[2];
                    // Executes only this element before the loop. Elements 0, 1 and 3 to 11 are
                    // never run.
                    dbCommand.ExecuteNonQuery();

                    // Execute rest of the script statements
                    for (int i = 12; i < sqlCommands.Length; i++)
                    {
                        if (!string.IsNullOrWhiteSpace(sqlCommands[i]))
                        {
                            // Raised from the 30 second default to 60 seconds for each remaining
                            // schema statement.
                            dbCommand.CommandTimeout = 60;
                            // Substitutes the real database name wherever the placeholder occurs.
                            dbCommand.CommandText = sqlCommands[i].Contains(dbName) ? sqlCommands[i].Replace(dbName, databaseName) : sqlCommands[i];
                            dbCommand.ExecuteNonQuery();
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, including an out-of-range index on a short or empty script, is
                    // reported as DbCreationException with the original as inner exception.
                    throw new DbCreationException("Database instance cannot be created: " + databaseName, ex);
                }
            }
        }

        /// <summary>
        /// Executes SQL script not committing (for cases when there are alter database statements)
        /// </summary>
        /// <param name="script">SQL script with database schema</param>
        /// <param name="dbConnection">Database connection</param>
        private void ExecuteAlterDatabaseScript(DbConnection dbConnection, string script)
        {
            using (DbCommand dbCommand = dbConnection.CreateCommand())
            {
                try
                {
                    // Each batch commits on its own, so a failure partway leaves the earlier
                    // batches applied.
                    string[] sqlCommands = Regex.Split(script, regexPattern, RegexOptions.Multiline);

                    // Execute the rest of the scrip statements
                    foreach (var sqlCommand in sqlCommands.Where(scrpt => !string.IsNullOrWhiteSpace(scrpt)))
                    {
                        dbCommand.CommandTimeout = 60;
                        dbCommand.CommandText = sqlCommand;
                        dbCommand.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    // Reports the whole script text, and the inner exception of the original error
                    // rather than the error itself.
                    throw new SqlStatementException("Bad SQL statement", script, ex.InnerException);
                }
            }
        }

        /// <summary>
        /// Executes SQL statements from provided string on specidied database connection
        /// </summary>
        /// <param name="script">SQL statements</param>
        /// <param name="dbConnection">Database connection</param>
        private void ExecuteScript(DbConnection dbConnection, string script)
        {
            var currentStatement = "";
            // One transaction covers every batch of the script, so a failure rolls back all of it.
            using (DbTransaction transaction = dbConnection.BeginTransaction())
            using (DbCommand dbCommand = dbConnection.CreateCommand())
            {
                // SqlClient refuses to run a command on a connection with a pending local
                // transaction unless the command is enlisted in it.
                dbCommand.Transaction = transaction;

                try
                {
                    var sqlCommands = Regex.Split(script, regexPattern, RegexOptions.Multiline);

                    // Execute the rest of the script statements
                    foreach (var sqlCommand in sqlCommands.Where(scrpt => !string.IsNullOrWhiteSpace(scrpt)))
                    {
                        var communBuilder = new StringBuilder();
                        // Prefixing each batch with the USE query lets the statements run in the
                        // target database even on the catalog-less connection used by
                        // CreateDatabase.
                        communBuilder.Append(DatabaseManagerHelper.GetUseQuery(DefaultDatabaseName));
                        communBuilder.Append(Environment.NewLine);
                        communBuilder.Append(sqlCommand);
                        // Kept outside the loop so the failing batch, including its USE prefix,
                        // can be put into the exception.
                        currentStatement = communBuilder.ToString();

                        dbCommand.CommandText = currentStatement;
                        dbCommand.ExecuteNonQuery();
                    }

                    transaction.Commit();
                }
                catch (Exception ex)
                {
                    try
                    {
                        transaction.Rollback();
                    }
                    catch (Exception ex2)
                    {
                        // If the rollback fails too, the rollback error becomes the outer
                        // SqlTransactionException, with the original statement failure nested
                        // inside it.
                        throw new SqlTransactionException(ex2.Message, new SqlStatementException("Bad SQL statement", currentStatement, ex.InnerException));
                    }

                    // After a successful rollback, only the statement failure is raised, carrying
                    // the batch that failed.
                    throw new SqlStatementException("Bad SQL statement", currentStatement, ex.InnerException);
                }
            }
        }

        #endregion

    }

}
