using System;
using OBROVIK.DataAccess.DbManager;
using OBROVIK.DataAccess.DbManager.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Utility.Troubleshooting.Common
{
    internal sealed class DbFactory
    {
        public static IDatabaseManager CreateManager(DatabaseSettings dbSettings)
        {
            return new DatabaseManagerFactory().CreateManager(dbSettings);
        }

        /// <summary>
        /// A local setup always maps to GarmeLinDb. A web setup maps to GarmeLinDb only when its
        /// settings name GarmeLinDb, and to IdentityDefDb otherwise. Undefined and unknown types
        /// throw.
        /// </summary>
        public static DatabaseName GetDatabaseName(DatabaseSettings dbSettings)
        {
            // Every branch below either assigns this or throws.
            DatabaseName dbName = 0;
            switch (dbSettings.DatabaseType)
            {
                case DatabaseType.NotDefined:
                    throw new InvalidOperationException("The database name could not be determined for the undefined database type.");
                case DatabaseType.WbtLocal:
                    dbName = DatabaseName.GarmeLinDb;
                    break;
                case DatabaseType.WbtWeb:
                    if (DatabaseName.GarmeLinDb == dbSettings.DatabaseName)
                    {
                        dbName = DatabaseName.GarmeLinDb;
                    }
                    else
                    {
                        dbName = DatabaseName.IdentityDefDb;
                    }
                    break;
                default:
                    throw new InvalidOperationException("The database name could not be determined for the unsupported database type: " + dbSettings.DatabaseType.ToString());
            }
            return dbName;
        }
    }
}
