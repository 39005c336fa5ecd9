/*
 * Reads and changes the database settings held in the process's AppSettings options, and checks
 * connections through a database manager chosen by engine. SetConfiguration writes the settings
 * together with the connection string that the chosen manager builds from them, so the two stay in
 * step. InitiateUpdate does the same and then asks the restart service to restart the hosts.
 * GetConfiguration returns a copy rather than the live object, with the password blanked unless
 * the caller asks for it.
 */
using Microsoft.Extensions.Options;
using OBROVIK.DataAccess.DbController.Manager;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using System.Threading.Tasks;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// Database connection settings of this process, tested through the database manager that matches
    /// their engine.
    /// </summary>
    public class DatabaseConfigurationService : IDatabaseConfigurationService
    {
        private readonly IOptions<AppSettings> _appSettings;
        private readonly IRestartService _restartService;

        public DatabaseConfigurationService(IOptions<AppSettings> appSettings, IRestartService restartService)
        {
            _appSettings = appSettings;
            _restartService = restartService;
        }

        public DatabaseSettings GetConfiguration(bool getPassword = false)
        {
            // A missing settings section yields an all-default copy instead of null, so
            // GetConfiguration never returns null.
            var current = _appSettings.Value.DatabaseSettings ?? new DatabaseSettings();
            return new DatabaseSettings
            {
                DatabaseType = current.DatabaseType,
                Server = current.Server,
                PortNumber = current.PortNumber,
                DomainName = current.DomainName,
                UserID = current.UserID,
                Password = getPassword ? current.Password : string.Empty,
                DatabaseName = current.DatabaseName,
                CommandTimeout = current.CommandTimeout
            };
        }

        public void SetConfiguration(DatabaseSettings databaseSettings)
        {
            // This replaces the value on the shared options object in place, so every holder of
            // the same IOptions<AppSettings> instance sees the new settings at once.
            _appSettings.Value.DatabaseSettings = databaseSettings;
            _appSettings.Value.ConnectionString = CreateManager(databaseSettings).GetConnectionString();
        }

        public async Task InitiateUpdate(DatabaseSettings request)
        {
            SetConfiguration(request);
            // The restart runs only after the settings and connection string are replaced; if the
            // restart request fails, the exception reaches the caller with the new settings
            // already applied.
            await _restartService.RestartHosts();
        }

        public Task<ConnectionTestResult> TestConnection(DatabaseSettings databaseSettings)
        {
            // The check runs on a thread-pool thread so the caller can await it; the settings
            // under test are never stored.
            return Task.Run(() => CreateManager(databaseSettings).CheckConnection());
        }

        public ConnectionTestResult IsDatabaseConnected()
        {
            var current = _appSettings.Value.DatabaseSettings;
            // Null rather than a failed result means that no database settings are configured at
            // all.
            return current == null ? null : CreateManager(current).CheckConnection();
        }

        private static DatabaseManager CreateManager(DatabaseSettings databaseSettings)
        {
            // Any settings for which IsFirebirdDatabaseEngine is false get the MS SQL manager,
            // including settings with no engine set.
            return databaseSettings.IsFirebirdDatabaseEngine()
                ? new FirebirdDatabaseManager(databaseSettings)
                : new MsSqlDatabaseManager(databaseSettings);
        }
    }
}
