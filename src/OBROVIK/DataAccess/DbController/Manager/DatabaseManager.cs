using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.DbController.Manager.Abstract;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;

namespace OBROVIK.DataAccess.DbController.Manager
{

    public abstract class DatabaseManager : IDatabaseManager
    {
        
        /// <summary>
        /// Shared by every manager instance and type, so log entries carry the base type's
        /// category.
        /// </summary>
        private static ILogger<DatabaseManager> logger = Logger.Create<DatabaseManager>();
        /// <summary>
        /// Evaluated once per process; it selects the embedded or the server connection path in
        /// derived managers.
        /// </summary>
        protected static bool Windows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);

        protected const string DefaultDatabaseName = "playground";
        /// <summary>
        /// Version written into a freshly created schema; only migration files numbered above it
        /// run after creation.
        /// </summary>
        protected const string BaseVersion = "10";
        protected const string NameMainFile = "Main.sql";
        protected const string FileNameSqlDefaults = "Defaults.sql";

        protected DatabaseSettings dbSettings;
      
        public DatabaseManager(DatabaseSettings dbSettings)
        {
            this.dbSettings = dbSettings;
        }


        // Methods
        public abstract void LogConnectionString();

		/// <summary>
		/// Returns the connection string to database.
		/// </summary>
		public abstract string GetConnectionString();

		/// <summary>
		/// Checks the connection to database. 
		/// </summary>
		/// <returns>Returns a failed result if connection doesn't exist.</returns>

		public abstract ConnectionTestResult CheckConnection();

        /// <summary>
        /// Checks the existence of the  database.
        /// </summary>
        public abstract bool CheckDatabaseExist();

        /// <summary>
        /// Checks if user has enough permissions to create a new database.
        /// </summary>
        public abstract bool CheckDatabaseUserPermissions(DbConnection connection);


        /// <summary>
        /// Creates database.
        /// </summary>
        public abstract void CreateDatabase();

        /// <summary>
        /// Checks whether it is necessary to migrate.
        /// </summary>
        public abstract bool IsNeedMigrations(string version);

        /// <summary>
        /// Migrates the database.
        /// </summary>
        public abstract void MigrateDatabase(string version);

        public abstract void ExecuteMigrationScripts(DbConnection connection, IEnumerable<FileInfo> migrationFiles);

        /// <summary>
        /// Gets the actual database version number.
        /// </summary>
        /// <returns>as a string</returns>
        public abstract string GetDatabaseVersion();

        protected abstract DbConnection GetConnection();


		/// <summary>
		/// Executes an IDbCommand (that returns a resultset) against the database
		/// </summary>
		/// <param name="query">The SQL to execute against the data store</param>
		/// <param name="parameters">An enumerable of IDbParameters of parameters for the query</param>
		public virtual T ExecuteScalar<T>(string query, IDictionary<string, object> parameters, Func<object, T> convertor)
        {
            // Each call opens and disposes its own connection, so no connection state is kept
            // between calls.
            using (DbConnection connection = GetConnection())
            {
                connection.Open();
                // Create a command, assign the connection, and run ExecuteScalar 
                System.Data.IDbCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = query;

                // Add parameter(s) to the command
                if (parameters != null)
                {
                    foreach (var parameter in parameters)
                    {
                        // Parameters go to the driver by dictionary key, so keys must match the
                        // placeholder names in the query text.
                        command.Parameters.Add(CreateParameter(connection, parameter.Key, parameter.Value));
                    }
                }

                // The converter also receives null or DBNull when the query returns no row or a
                // null value.
                return convertor(command.ExecuteScalar());
            }
        }

		/// <summary>
		/// Executes an IDbCommand (that returns the number of affected rows) against the database
		/// </summary>
		/// <param name="query">The SQL to execute against the data store</param>
		/// <param name="parameters">An enumerable of IDbParameters of parameters for the query</param>
		public virtual int ExecuteNonQuery(string query, IDictionary<string, object> parameters)
        {
            using (DbConnection connection = GetConnection())
            {
                connection.Open();
                // Create a command, assign the connection, and run ExecuteNonQuery
                System.Data.IDbCommand command = connection.CreateCommand();
                command.CommandType = System.Data.CommandType.Text;
                command.CommandText = query;

                // Add parameter(s) to the command
                if (parameters != null)
                {
                    foreach (var parameter in parameters)
                    {
                        command.Parameters.Add(CreateParameter(connection, parameter.Key, parameter.Value));
                    }
                }

                return command.ExecuteNonQuery();
            }
        }

        private System.Data.IDbDataParameter CreateParameter(System.Data.IDbConnection connection, string name, object value)
        {
            System.Data.IDbDataParameter param = connection.CreateCommand().CreateParameter();

            param.ParameterName = name;

            // Null becomes DBNull because providers reject a null parameter value.
            if (value == null)
            {
                param.Value = DBNull.Value;
            }
            else
            {
                param.Value = value;
            }
            return param;
        }


             
        public bool IsNeedMigrations(string version, string pathMigrationFolder)
        {
            DirectoryInfo migrationFolder = new DirectoryInfo(pathMigrationFolder);

            // A name containing "platform-" whose remaining text, after removing "platform-" and
            // ".sql", is not an integer makes int.Parse throw. Example: "platform-12.sql" gives
            // 12, which is newer than version "10".
            List<FileInfo> migrationFiles = migrationFolder.GetFiles("*.sql")
                .Where(@file => @file.Name.ToLower().Contains("platform-"))
                .Where(@file => int.Parse(@file.Name.Replace("platform-", "").Replace(".sql", "")) > int.Parse(version))
                .ToList();

            // ToList never returns null, so only the Any check matters.
            if (migrationFiles != null && migrationFiles.Any())
            {
                return true;
            }

            return false;
        }

        public bool MigrateDatabase(DbConnection connection, string version, string pathMigrationFolder)
        {
            // Files come back sorted by version number, so "platform-20.sql" runs before
            // "platform-100.sql".
            IEnumerable<FileInfo> migrationFiles = GetMigrationFiles(version, pathMigrationFolder);

            if (migrationFiles.Any())
            {
                ExecuteMigrationScripts(connection, migrationFiles);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns the database full connection string, which includes a decoded password.
        /// </summary>
        public string GetFullConnectionString()
        {
            return GetConnectionString();
        }


        #region
        protected string GetCreatedDatabaseVersion(string pathMigrationFolder)
        {
            DirectoryInfo migrationFolder = new DirectoryInfo(pathMigrationFolder);

            // Max throws on an empty folder, so at least one migration file must exist.
            var maxVersion = migrationFolder.GetFiles("*.sql")
                .Where(@file => @file.Name.ToLower().Contains("platform-"))
                .ToList()
                .Select(@file => int.Parse(@file.Name.Replace("platform-", "").Replace(".sql", "")))
                .ToList().Max();

            return maxVersion.ToString();
        }


        protected IEnumerable<FileInfo> GetMigrationFiles(string version, string pathMigrationFolder)
        {
            DirectoryInfo migrationFolder = new DirectoryInfo(pathMigrationFolder);

            // The Where and OrderBy are lazy: the version is parsed again each time the result is
            // enumerated.
            IEnumerable<FileInfo> migrationFiles = migrationFolder.GetFiles("*.sql")
                .Where(@file => @file.Name.ToLower().Contains("platform-"))
                .ToList()
                .Where(@file => int.Parse(@file.Name.Replace("platform-", "").Replace(".sql", "")) > int.Parse(version))
                .OrderBy(fileInfo => int.Parse(fileInfo.Name.Replace("platform-", "").Replace(".sql", "")));

            return migrationFiles;
        }

        protected int? GetMigrationFileVersion(FileInfo @file)
        {
            try
            {
                // Any parse failure is logged and turned into null, so the caller skips that file
                // instead of stopping.
                return int.Parse(@file.Name.Replace("platform-", "").Replace(".sql", ""));
            }
            catch (Exception ex)
            {
                logger.LogError($"GetMigrationFileVersion: Version number cannot be obtained from {@file.Name} - {ex.Message}");

                ConsoleColor color = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine($"[ERROR] Version number cannot be obtained from [{@file.Name}]");
                Console.WriteLine(ex.Message);
                Console.ForegroundColor = color;
            }

            return null;
        }
        #endregion

        public void ShutdownFirebirdDb()
        {
            // Has no effect for other database types.
            if (this.dbSettings.IsFirebirdDatabaseEngine())
            {
                try
                {
                    Console.WriteLine("Shutdown Firebird SQL database connections...");
                    logger.LogInformation("Shutdown Firebird SQL database connections...");
                    // Empties every Firebird pool in the process, not only pools using this
                    // manager's connection string.
                    FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
                }
                catch(Exception ex)
                {
                    logger.LogError("Shutdown Firebird SQL database connections: " + ex);

                    ConsoleColor color = Console.ForegroundColor;
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine("Shutdown Firebird SQL database connections: " + ex);
                    Console.ForegroundColor = color;
                }
            }
        }

    }
}
