using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.DbController;

/// <summary>
/// Chooses the engine from DatabaseType, with DatabaseName able to override an MsSql type.
/// </summary>
public static class DatabaseFactory
{
    /// <summary>
    /// DatabaseType.None and unknown types throw; an MsSql type whose DatabaseName is FirebirdSql
    /// still gets a Firebird controller.
    /// </summary>
    public static IDbController CreateController(DatabaseSettings dbSettings, string connectionString)
    {
        DatabaseType dbType = dbSettings.DatabaseType;
        return dbType switch
        {
            DatabaseType.None => throw new InvalidOperationException("The database controller could not be created for the undefined database type."),
            DatabaseType.Firebird => new FirebirdDbController(connectionString),
            DatabaseType.MsSql => dbSettings.DatabaseName == DatabaseName.FirebirdSql ? new FirebirdDbController(connectionString) : new MsSqlDbController(connectionString),
            _ => throw new InvalidOperationException("The database controller could not be created for the unsupported database type: " + dbSettings.DatabaseType),
        };
    }

    /// <summary>
    /// Creates the provider by its parameterless constructor; the cast fails if the chosen concrete
    /// type does not derive from TQueryProvider.
    /// </summary>
    public static TQueryProvider CreateQueryProvider<TQueryProvider, TMsSqlQueryProvider, TFirebirdQueryProvider>(DatabaseSettings dbSettings)
        where TQueryProvider : class, IQueryProviderType
        where TMsSqlQueryProvider : class, IMsSqlQueryProviderType
        where TFirebirdQueryProvider : class, IFirebirdQueryProviderType
    {
        switch (dbSettings.DatabaseType)
        {
            case DatabaseType.Firebird:
                return (TQueryProvider)Activator.CreateInstance(typeof(TFirebirdQueryProvider));
            case DatabaseType.MsSql:
                // Mirrors CreateController so the query provider matches the controller for the
                // same settings.
                if (dbSettings.DatabaseName == DatabaseName.FirebirdSql)
                {
                    return (TQueryProvider)Activator.CreateInstance(typeof(TFirebirdQueryProvider));
                }
                return (TQueryProvider)Activator.CreateInstance(typeof(TMsSqlQueryProvider));
            // Unlike CreateController, None and unknown types return null here instead of
            // throwing.
            default:
                return null;
        }
    }
}
