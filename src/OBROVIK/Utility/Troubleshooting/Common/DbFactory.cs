/*
 * Chooses the database back end from the loaded settings. CreateManager hands the settings to a
 * database manager factory, which DbManager uses to obtain the connection string. GetDatabaseName
 * reduces the settings to FIREBIRD or MSSQL, and DbManager uses that to pick its column-type
 * handler.
 */
using System;
using OBROVIK.DataAccess.DbManager;
using OBROVIK.DataAccess.DbController.Manager.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Utility.Troubleshooting.Common
{
    internal sealed class DbFactory
    {
        public static IDatabaseManager CreateManager(DatabaseSettings dbSettings)
        {
            // A new factory is built on every call; no manager is cached here.
            return new DatabaseManagerFactory().CreateManager(dbSettings);
        }

        /// <summary>
        /// An internal database always maps to FIREBIRD. An external one maps to FIREBIRD only when
        /// its settings name FIREBIRD, and to MSSQL otherwise. Undefined and unknown types
        /// throw.
        /// </summary>
        public static DatabaseName GetDatabaseName(DatabaseSettings dbSettings)
        {
            // The zero start value is never returned, because every branch that does not throw
            // assigns dbName.
            DatabaseName dbName = 0;
            switch (dbSettings.DatabaseType)
            {
                case DatabaseType.NONE:
                    throw new InvalidOperationException("The database name could not be determined for the undefined database type.");
                case DatabaseType.INTERNAL:
                    dbName = DatabaseName.FIREBIRD;
                    break;
                case DatabaseType.EXTERNAL:
                    // An external database with any DatabaseName other than FIREBIRD, including an
                    // unset one, falls through to MSSQL.
                    if (DatabaseName.FIREBIRD == dbSettings.DatabaseName)
                    {
                        dbName = DatabaseName.FIREBIRD;
                    }
                    else
                    {
                        dbName = DatabaseName.MSSQL;
                    }
                    break;
                default:
                    throw new InvalidOperationException("The database name could not be determined for the unsupported database type: " + dbSettings.DatabaseType.ToString());
            }
            return dbName;
        }
    }
}
