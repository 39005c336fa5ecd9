/*
 * Builds the test environment once per run in a static constructor. It walks up from the output
 * directory to the launcher project's folder and makes that the current directory. It then
 * registers the data-access and utility singletons and hands the built provider to IoC. Finally it
 * drops any existing internal Firebird database, creates a new one and writes the licence choice
 * file. Tests trigger all of this by reading Database.
 */
using FirebirdSql.Data.FirebirdClient;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.DocumentBox;
using OBROVIK.DataAccess.Data.FileStorage;
using OBROVIK.DataAccess.Data.Common;
using OBROVIK.DataAccess.Data.Device;
using OBROVIK.DataAccess.Data.Notifications;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.DataAccess.Data.SystemMonitor;
using OBROVIK.DataAccess.Data.Users;
using OBROVIK.DataAccess.DbController.Manager;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.FeatureSupport.Models.Internal;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Resources;

namespace OBROVIK.Tests;

/// <summary>
/// One container for the whole test run, as the program has one (InversionOfControl keeps the first provider),
/// and a fresh internal database made by the program's own manager from the shipped schema.
/// </summary>
public static class TestHost {
    /// <summary>
    /// Set only by the static constructor, so the first read of this field runs the whole setup.
    /// </summary>
    public static readonly FirebirdDatabaseManager Database;

    static TestHost() {
        var root = AppContext.BaseDirectory;
        // Relative paths used later, such as conf/NDMEULA.json, resolve against this project
        // folder once it becomes the current directory.
        while (!File.Exists(Path.Combine(root, "OBROVIK.Main.Launcher.csproj"))) {
            root = Path.GetDirectoryName(root)!;
        }
        Directory.SetCurrentDirectory(root);

        var settings = new DatabaseSettings { DatabaseType = DatabaseType.INTERNAL };
        Database = new FirebirdDatabaseManager(settings);
        // Every service is a singleton. The AppSettings options carry the same settings and
        // connection string as the manager above, so data-access classes reach the same database.
        var services = new ServiceCollection().AddLogging()
            .AddSingleton<IList<string>>(new List<string> { "a" })
            .AddSingleton<INotificationDataAccess, NotificationDataAccess>()
            .AddSingleton<IDocumentBoxDataAccess, DocumentBoxDataAccess>()
            .AddSingleton<IFileStorage, FileStorage>()
            .AddSingleton<IFileStorageDataAccess, FileStorageDataAccess>()
            .AddSingleton<IHttpContextAccessor, HttpContextAccessor>()
            .AddSingleton<ICommonDataAccess, CommonDataAccess>()
            .AddSingleton<IDeviceDataAccess, DeviceDataAccess>()
            .AddSingleton<ISystemConfigurationDataAccess, SystemConfigurationDataAccess>()
            .AddSingleton<ISystemMonitorDataAccess, SystemMonitorDataAccess>()
            .AddSingleton<IUsersDataAccess, UsersDataAccess>()
            .AddSingleton<IResourceManager, ResourceManager>()
            .AddSingleton<IEmailSender, EmailSender>()
            .AddSingleton<ILocalizer, Localizer>()
            .AddSingleton<IFeatureStateProvider>(new FeatureManager("test", FeatureSet.Advanced, Brand.VigilOBROVIK, Enumerable.Empty<SysCapability>()))
            .Configure<AppSettings>(a => { a.DatabaseSettings = settings; a.ConnectionString = Database.GetConnectionString(); });
        // The container must be in place before the database is dropped or created, because
        // data-access classes resolved later read it.
        IoC.CreateIoC(InversionOfControl.Instance(services.BuildServiceProvider()));

        if (Database.CheckDatabaseExist()) {
            // Pooled connections are cleared before the drop so that no connection from this
            // process keeps the old database in use.
            FbConnection.ClearAllPools();
            FbConnection.DropDatabase(Database.GetConnectionString());
        }
        Database.CreateDatabase();
        // The installer's end user licence choice, which the first start applies (the rule manager then creates its rules' tasks).
        File.WriteAllText("conf/NDMEULA.json", "{\"isenduseragreeded\":true}");
    }
}
