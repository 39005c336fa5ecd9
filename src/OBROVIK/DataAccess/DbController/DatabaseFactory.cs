using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.DataAccess.DbController.Abstract;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.DbController;

/// <summary>
/// Chooses the engine from DatabaseType, with DatabaseName able to override an EXTERNAL type.
/// </summary>
public static class DatabaseFactory
{
    /// <summary>
    /// DatabaseType.NONE and unknown types throw; an EXTERNAL type whose DatabaseName is FIREBIRD
    /// still gets a Firebird controller.
    /// </summary>
    public static IDbController CreateController(this DatabaseSettings dbSettings, string connectionString)
    {
        DatabaseType dbType = dbSettings.DatabaseType;
        return dbType switch
        {
            DatabaseType.NONE => throw new InvalidOperationException("The database controller could not be created for the undefined database type."),
            DatabaseType.INTERNAL => new FirebirdDbController(connectionString),
            DatabaseType.EXTERNAL => dbSettings.DatabaseName == DatabaseName.FIREBIRD ? new FirebirdDbController(connectionString) : new MsSqlDbController(connectionString),
            _ => throw new InvalidOperationException("The database controller could not be created for the unsupported database type: " + dbSettings.DatabaseType),
        };
    }

    /// <summary>
    /// Creates the provider by its parameterless constructor; the cast fails if the chosen concrete
    /// type does not derive from TQueryProvider.
    /// </summary>
    public static TQueryProvider CreateQueryProvider<TQueryProvider, TMsSqlQueryProvider, TFirebirdQueryProvider>(this DatabaseSettings dbSettings)
        where TQueryProvider : class, IQueryProviderType
        where TMsSqlQueryProvider : class, IMsSqlQueryProviderType
        where TFirebirdQueryProvider : class, IFirebirdQueryProviderType
    {
        switch (dbSettings.DatabaseType)
        {
            case DatabaseType.INTERNAL:
                return (TQueryProvider)Activator.CreateInstance(typeof(TFirebirdQueryProvider));
            case DatabaseType.EXTERNAL:
                // Mirrors CreateController so the query provider matches the controller for the
                // same settings.
                if (dbSettings.DatabaseName == DatabaseName.FIREBIRD)
                {
                    return (TQueryProvider)Activator.CreateInstance(typeof(TFirebirdQueryProvider));
                }
                return (TQueryProvider)Activator.CreateInstance(typeof(TMsSqlQueryProvider));
            // Unlike CreateController, NONE and unknown types return null here instead of
            // throwing.
            default:
                return null;
        }
    }
}
