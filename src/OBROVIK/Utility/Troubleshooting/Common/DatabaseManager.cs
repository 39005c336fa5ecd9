/*
 * Defines the shared base for the database managers: it holds the connection settings passed in at
 * construction and leaves connection-string building and the connection, existence, permission and
 * version checks to subclasses. The only shared logic is GetFullConnectionString, which forwards
 * to the subclass, and ShutdownFirebirdDb, which empties Firebird connection pools when the
 * settings select the internal database.
 */
namespace OBROVIK.Utility.Troubleshooting.Common
{
    using System;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Runtime.InteropServices;

    using OBROVIK.Utility.Troubleshooting.Common.Abstract;
    using OBROVIK.Utility.Troubleshooting.Common.Security;
    using OBROVIK.Utility.Troubleshooting.Models;
    using OBROVIK.Utility.Troubleshooting.Models.Enums;

    public abstract class DatabaseManager : IDatabaseManager
    {
        /// <summary>
        /// Used by the Firebird manager to name the database file in both its embedded and external
        /// paths.
        /// </summary>
        protected const string DefaultDatabaseName = "playground";

        protected const string BaseVersion = "10";

        protected const string NameMainFile = "Main.sql";

        protected const string FileNameSqlDefaults = "Defaults.sql";

        /// <summary>
        /// Assigned once in the constructor; subclasses read it on every connection-string build,
        /// so later changes to the same settings object take effect on the next call.
        /// </summary>
        protected DatabaseSettings DbSettings;

        /// <summary>
        /// Evaluated once when the type is initialised; the Firebird manager uses it to choose
        /// embedded or server mode.
        /// </summary>
        protected static bool Windows = RuntimeInformation.IsOSPlatform(OSPlatform.Windows);

        protected DatabaseManager(DatabaseSettings dbSettings)
        {
            this.DbSettings = dbSettings;
        }

        public abstract string GetConnectionString();

        /// <summary>
        /// Returns the same string as GetConnectionString, which for Firebird holds the password
        /// unencrypted.
        /// </summary>
        public string GetFullConnectionString()
        {
            return this.GetConnectionString();
        }

        public abstract ConnectionTestResult CheckConnection();

        public abstract bool CheckDatabaseExist();

        public abstract bool CheckDatabaseUserPermissions(DbConnection connection);

        public abstract string GetDatabaseVersion();

        public void ShutdownFirebirdDb()
        {
            // Other database types skip this entirely, including when the settings hold NONE.
            if (DatabaseType.INTERNAL == this.DbSettings.DatabaseType)
            {
                try
                {
                    Console.WriteLine("Shutdown Firebird SQL database connections...");
                    Console.WriteLine("Shutdown Firebird SQL database connections...");
                    // ClearAllPools is static, so it affects every pooled Firebird connection in
                    // the process, not only those from this manager.
                    FirebirdSql.Data.FirebirdClient.FbConnection.ClearAllPools();
                }
                catch (Exception exception)
                {
                    Console.WriteLine($"Shutdown Firebird SQL database connections: {exception}");
                    // The console colour is saved and restored so the red error text does not
                    // change later output.
                    var color = Console.ForegroundColor;
                    Console.ForegroundColor = ConsoleColor.Red;
                    Console.WriteLine($"Shutdown Firebird SQL database connections: {exception}");
                    Console.ForegroundColor = color;
                }
            }
        }
    }
}
