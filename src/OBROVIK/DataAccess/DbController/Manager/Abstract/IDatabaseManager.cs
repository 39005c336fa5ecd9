using OBROVIK.Utility.DomainModel.Connection;
using System;
using System.Collections.Generic;
using System.Data.Common;

namespace OBROVIK.DataAccess.DbController.Manager.Abstract
{
    /// <summary>
    /// The database manager for handling database actions such as executing SQL, checking connection to database etc.
    /// </summary>
    public interface IDatabaseManager
    {
        /// <summary>
        /// Create connection string
        /// </summary>
        /// <returns>Connection string based on appsettings.json configuration</returns>
        string GetConnectionString();

        /// <summary>
        /// Determines whether server is available to connect to database
        /// </summary>
        /// <returns>Result of test connection.</returns>
        ConnectionTestResult CheckConnection();

        /// <summary>
        /// Determines whether is need migrate database to specified version or UP to date
        /// </summary>
        /// <param name="version">Version</param>
        /// <returns>True if need to migrate database to specified version, otherwise false</returns>
        bool IsNeedMigrations(string version);

        /// <summary>
        /// Determines whether database exist
        /// </summary>
        /// <returns>Result of checking database existence. True if database exist, otherwise returns false.</returns>
        bool CheckDatabaseExist();

        /// <summary>
        /// Check required user account permissions
        /// </summary>
        bool CheckDatabaseUserPermissions(DbConnection connection);


        /// <summary>
        /// Create database
        /// </summary>
        void CreateDatabase();

        /// <summary>
        /// Shutdown firebird database
        /// </summary>
        void ShutdownFirebirdDb();

        /// <summary>
        /// Migrate database to specified version
        /// </summary>
        void MigrateDatabase(string version);

        /// <summary>
        /// Create connection string with encrypted database password
        /// </summary>
        /// <returns>Connection string with encrypted database password</returns>
        string GetFullConnectionString();
        
        /// <summary>
        /// Write connection string to logger
        /// </summary>
        void LogConnectionString();
        
        /// <summary>
        /// Get string representation of database version
        /// </summary>
        /// <returns>Database version</returns>
        string GetDatabaseVersion();

        /// <summary>
        /// Runs a parameterised query and passes the raw scalar result to the given converter to
        /// produce the typed value.
        /// </summary>
        T ExecuteScalar<T>(string query, IDictionary<string, object> parameters, Func<Object, T> convertor);
        /// <summary>
        /// Runs a parameterised statement without a result set and returns the count the provider
        /// reports.
        /// </summary>
        int ExecuteNonQuery(string query, IDictionary<string, object> parameters);
    }
}
