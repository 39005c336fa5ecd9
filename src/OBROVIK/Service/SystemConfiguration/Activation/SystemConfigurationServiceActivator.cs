/*
 * Registers this service's components as singletons, then on activation registers the service name
 * and applies any pending EULA and GDPR consent read from JSON files under "conf". Each consent
 * file is handled only if it exists: its flag goes to ISystemService together with whether the
 * database connection test succeeded, and the file is deleted only when the setter returns true,
 * so an unapplied consent is retried on the next activation. Activation resolves services through
 * the static IoC container, not the dependencyContainer argument. It then schedules expiry
 * notification generation and starts disk-space monitoring; shutdown does nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Scheduler.Environment;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.LincenseFeature;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.Service.SystemConfiguration.Scheduler;
using OBROVIK.Service.SystemConfiguration.Scheduler.Abstract;
using OBROVIK.Service.SystemConfiguration.Services;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification;
using OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification.Abstract;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.License;
using OBROVIK.Utility.Common.License.Abstract;
using OBROVIK.Utility.Common.License.Configuration;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.LicensedFeatureSupport;
using OBROVIK.Utility.SystemMonitor;
using Newtonsoft.Json;
using System;
using System.IO;

namespace OBROVIK.Service.SystemConfiguration.Activation
{
    public class SystemConfigurationServiceActivator : ServiceActivator
    {
        /// <summary>
        /// Relative path, so it resolves against the process's working directory; the GDPR file
        /// below follows the same rule.
        /// </summary>
        private readonly string _eulaFilePath = System.IO.Path.Combine("conf", "NDMEULA.json");
        private readonly string _gdprFilePath = System.IO.Path.Combine("conf", "GDPRSetting.json");

        public override Feature ServiceFeature => Feature.SystemConfiguration;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IDatabaseConfigurationService, DatabaseConfigurationService>();
            services.AddSingleton<ISystemService, SystemService>();
            services.AddSingleton<ISystemSecurityService, SystemSecurityService>();
            services.AddSingleton<IRestartService, RestartService>();
            services.AddSingleton<ISmtpServerSettingsService, SmtpServerSettingsService>();
            services.AddSingleton<ISystemDataAccess, SystemDataAccess>();
            services.AddSingleton<ISystemConfigurationDataAccess, SystemConfigurationDataAccess>();
            services.AddSingleton<IExpiryScheduler, ExpiryScheduler>();
            services.AddClusteredScheduler();
            services.AddSingleton<ISelfSignedEmailSender, SelfSignedEmailSender>();
            services.AddSingleton<ILicensedFeatureSupport, LicensedFeatureSupport>();
            services.AddSingleton<ILicenseFeatureDataAccess, LicenseFeatureDataAccess>();
            services.AddSingleton<IRemoteLicenseServer, RemoteLicenseServer>();
            services.AddSingleton<IConfigurationService, ConfigurationService>();
            services.AddSingleton<IEmailSender, EmailSender>();
            // Pairs with StartDiskSpaceMonitoring, which is called at the end of ActivateInternal.
            SystemMonitoring.RegisterServices(services);
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            RegisterService("system-configuration-service", ServiceName.SystemConfigurationService);

            if (File.Exists(_eulaFilePath))
            {
                var systemService = IoC.Instance().Get<ISystemService>();
                var databaseConfigurationService = IoC.Instance().Get<IDatabaseConfigurationService>();
                EULASettings eulaSettings = JsonConvert.DeserializeObject<EULASettings>(File.ReadAllText(_eulaFilePath));
                bool isEndUserAgreed = eulaSettings.isEndUserAgreed;

                // The connection is tested inside each block, so EULA and GDPR each see the
                // database state at the time they are applied.
                ConnectionTestResult configuration = databaseConfigurationService.IsDatabaseConnected();
                bool isDatabaseConfigured = configuration?.Status == Status.Succeeded;

                // Context is null because no HTTP request exists during activation. A false return
                // keeps the file on disk for another attempt.
                if (systemService.SetEula(isEndUserAgreed, context: null, isDbConnected: isDatabaseConfigured))
                {
                    File.Delete(_eulaFilePath);
                }
            }

            if (File.Exists(_gdprFilePath))
            {
                var systemService = IoC.Instance().Get<ISystemService>();
                var databaseConfigurationService = IoC.Instance().Get<IDatabaseConfigurationService>();
                GDPRSettings gdprSettings = JsonConvert.DeserializeObject<GDPRSettings>(File.ReadAllText(_gdprFilePath));
                bool isEndUserAgreed = gdprSettings.isGdprAgreed;

                ConnectionTestResult configuration = databaseConfigurationService.IsDatabaseConnected();
                bool isDatabaseConfigured = configuration?.Status == Status.Succeeded;

                // Same apply-then-delete rule as the EULA block, using the file's isGdprAgreed
                // value.
                if (systemService.SetGdprSettings(isGdprAgreed: isEndUserAgreed, context: null, isDbConnected: isDatabaseConfigured))
                {
                    File.Delete(_gdprFilePath);
                }
            }
            // Runs whether or not either consent file was present.
            ScheduleSelfSignedCertificateJob();
            SystemMonitoring.StartDiskSpaceMonitoring(new Uri(SelfHostURL).Host);
        }
        protected override void ShutdownInternal()
        {
        }
        /// <summary>
        /// Any exception from resolving or scheduling is caught and logged at Debug level only, so
        /// activation still reaches disk-space monitoring without the expiry job.
        /// </summary>
        private void ScheduleSelfSignedCertificateJob()
        {
            try
            {
                var expiryScheduler = IoC.Instance().Get<IExpiryScheduler>();
                expiryScheduler.ScheduleExpiryNotificationGeneration();
            }
            catch (Exception)
            {
                var logger = IoC.Instance().Get<ILogger<SystemConfigurationServiceActivator>>();
                logger.LogDebug("Fail to initialize self signed certificate job");
            }
        }
    }
}
