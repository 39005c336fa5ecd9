/*
 * Creates the query provider for the configured database. The internal type always gets the
 * Firebird type argument, and the external type gets it only when the database name is FIREBIRD,
 * otherwise the MS SQL one. Both are generic so callers choose the implementations, and
 * Activator.CreateInstance needs a public parameterless constructor on each.
 */
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.Utility.Troubleshooting.Common.Query
{
    internal sealed class QueryProvider
    {
        public static IQueryProvider CreateQueryProvider<TMsSqlQueryProvider,TFirebirdQueryProvider>(DatabaseSettings dbSettings) 
            where TMsSqlQueryProvider : class, IQueryProvider
            where TFirebirdQueryProvider : class, IQueryProvider
        {
            // Stays null when the switch reaches default.
            IQueryProvider? queryProvider = null;
            switch (dbSettings.DatabaseType)
            {
                case DatabaseType.INTERNAL:
                    queryProvider = (IQueryProvider)Activator.CreateInstance(typeof(TFirebirdQueryProvider));
                    break;
                case DatabaseType.EXTERNAL:
                    // A Firebird database is given the Firebird provider even under the external type.
                    if (DatabaseName.FIREBIRD == dbSettings.DatabaseName)
                        queryProvider = (IQueryProvider)Activator.CreateInstance(typeof(TFirebirdQueryProvider));
                    else
                        queryProvider = (IQueryProvider)Activator.CreateInstance(typeof(TMsSqlQueryProvider));
                    break;
                default:
                    // An unhandled database type is only written to the console, and null is
                    // returned, so callers must check the result.
                    Console.WriteLine($"Error: Could not create query provider of {dbSettings.DatabaseType} database type");
                    break;
            }

            return queryProvider;
        }
    }
}
