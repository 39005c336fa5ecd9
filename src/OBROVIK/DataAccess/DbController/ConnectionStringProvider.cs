/*
 * Reads the connection string and database settings from the AppSettings options resolved through
 * the IoC container; any exception during resolution, or a missing options object or value, yields
 * null, so callers must handle a null result.
 */
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.DataAccess.DbController;

public static class ConnectionStringProvider
{
    public static string ConnectionString()
    {
        try
        {
            var options = IoC.Instance().Get<IOptions<AppSettings>>();
            return options?.Value?.ConnectionString;
        }
        catch (Exception)
        {
            return null;
        }
    }

    public static DatabaseSettings DatabaseSettings()
    {
        try
        {
            var options = IoC.Instance().Get<IOptions<AppSettings>>();
            return options?.Value?.DatabaseSettings;
        }
        catch (Exception)
        {
            return null;
        }
    }
}
