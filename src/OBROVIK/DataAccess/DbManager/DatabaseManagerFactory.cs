/*
 * Picks the database manager implementation from the database settings. An internal database is
 * always handled by the Firebird manager. An external database uses Firebird only when its name is
 * FIREBIRD, and SQL Server otherwise.
 */
using System;
using OBROVIK.DataAccess.DbController.Manager;
using OBROVIK.DataAccess.DbController.Manager.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.DbManager
{
    /// <summary>
    /// Chooses the database manager as DatabaseFactory chooses the controller for the same settings.
    /// </summary>
    public class DatabaseManagerFactory
    {
        public IDatabaseManager CreateManager(DatabaseSettings dbSettings)
        {
            switch (dbSettings.DatabaseType)
            {
                case DatabaseType.INTERNAL:
                    return new FirebirdDatabaseManager(dbSettings);
                case DatabaseType.EXTERNAL:
                    // Any external DatabaseName other than FIREBIRD, whatever its value, gets the
                    // SQL Server manager.
                    return dbSettings.DatabaseName == DatabaseName.FIREBIRD ? new FirebirdDatabaseManager(dbSettings) : new MsSqlDatabaseManager(dbSettings);
                default:
                    // A database type other than INTERNAL or EXTERNAL throws instead of falling
                    // back to a default manager.
                    throw new InvalidOperationException("The database manager could not be created for the database type: " + dbSettings.DatabaseType);
            }
        }
    }
}
