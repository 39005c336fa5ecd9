/*
 * Application service for system-wide settings and environment facts. EULA and GDPR consent, proxy
 * settings, system information and a database CSV dump go through lazily resolved system data
 * access, and function settings go through a key-value configuration store. Region, platform,
 * version, port and network details come from the OS and runtime. Consent writes fall back to JSON
 * files under the working directory's conf folder when the database call throws. Proxy passwords
 * are encrypted on the way in and blanked on the way out.
 */
#region Using Directives

using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.Main.Bootstrapper;
using OBROVIK.Service.SystemConfiguration.Helpers;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.Common.Globalization;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.FeatureSupport.Enums;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

using ILogger = Microsoft.Extensions.Logging.ILogger;
using OSPlatform = OBROVIK.Utility.DomainModel.FeatureSupport.Enums.OSPlatform;

#endregion Using Directives

namespace OBROVIK.Service.SystemConfiguration.Services
{
    public class SystemService : ISystemService
    {

        #region Private Fields

        /// <summary>
        /// Relative paths; the consent setters combine them with the current directory at write
        /// time.
        /// </summary>
        private readonly string eulaFileName = Path.Combine("conf", "NDMEULA.json");
        private readonly string gdprFileName = Path.Combine("conf", "GDPRSetting.json");
        /// <summary>
        /// Resolved from the container on first access through the properties below, not at
        /// construction.
        /// </summary>
        private readonly Lazy<ISystemDataAccess> _systemDataAccess = IoC.Instance().GetLazy<ISystemDataAccess>();
        private readonly Lazy<ISystemConfigurationDataAccess> _systemConfigurationDataAccess = IoC.Instance().GetLazy<ISystemConfigurationDataAccess>();
        private readonly Lazy<ILogger<SystemService>> _systemServiceLogger = IoC.Instance().GetLazy<ILogger<SystemService>>();

        #endregion Private Fields
        /// <summary>
        /// Name of the cookie deleted once the user accepts the EULA.
        /// </summary>
        private const string UserEulaCookie = "eula_redirect_call";
        /// <summary>
        /// Key under which FunctionSettings are read and written in the configuration store.
        /// </summary>
        private const string FunctionSettingsKey = "functionSettings";
        /// <summary>
        /// Shared Rijndael encryptor applied to proxy passwords before they are stored.
        /// </summary>
        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;

        #region Private Properties

        private ISystemDataAccess SystemDataAccess
        {
            get
            {
                return _systemDataAccess.Value;
            }
        }

        private ISystemConfigurationDataAccess SystemConfigurationDataAccess
        {
            get
            {
                return _systemConfigurationDataAccess.Value;
            }
        }

        private ILogger<SystemService> SystemServiceLogger
        {
            get
            {
                return _systemServiceLogger.Value;
            }
        }


        #endregion Private Properties

        #region ISystemService

        /// <summary>
        /// Uses the file version resource of the process's entry assembly, not of this library.
        /// </summary>
        public string GetSystemVersion()
        {
            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);
            return versionInfo.FileVersion;
        }

        public int GetMasterPort()
        {
            SystemServiceLogger.LogDebug("GetMasterPort(): Get master port ");
            OBROVIK.Main.Bootstrapper.Configuration service = new OBROVIK.Main.Bootstrapper.Configuration();
            // Asks the bootstrapper configuration for the HTTPS port registered under the
            // proc_main name.
            int serverPort = service.GetPortHttps("proc_main");
            return serverPort;
        }

        public bool GetGdprSettings()
        {
            SystemServiceLogger.LogDebug("GetGdpr(): Getting Gdpr setting");

            // Takes the flag from the full system information record, so each call fetches that
            // whole record.
            bool gdprAgreed = this.GetSystemInformation().GdprAccepted;

            return gdprAgreed;
        }

        /// <summary>
        /// Returns false only when the database write throws and isDbConnected is false. When the
        /// write throws and isDbConnected is true, the flag is written to conf/NDMEULA.json instead
        /// and the result is true. Exceptions from the file write itself are not caught.
        /// </summary>
        public bool SetEula(bool isEndUserAgreed, HttpContext context, bool isDbConnected = true)
        {
            SystemServiceLogger.LogDebug($"SetEula(): Setting eula to: {isEndUserAgreed}");

            try
            {
                // The redirect cookie is removed before the database write, so it is gone even if
                // that write then fails.
                if (isEndUserAgreed && context != null)
                {
                    // Remove cookie
                    context.Response.Cookies.Delete(UserEulaCookie);
                }

                // Any exception from the data layer leads to the catch, not only connection
                // failures.
                SystemDataAccess.SetEula(isEndUserAgreed);
            }
            catch (Exception exception)
            {
                SystemServiceLogger.LogError($"SetEula(): The operation can’t be performed because exception caused: {exception}");

                // If db is not connected then directly return
                if (!isDbConnected)
                {
                    return false;
                }

                // Otherwise write into file
                string filePath = Path.Combine(Directory.GetCurrentDirectory(), eulaFileName);
                SystemServiceLogger.LogWarning("SetEula(): writing to temp file, path: " + filePath);

                // If the DB update failed, create/update the file
                // "conf/NDMEULA.json" and set the isEndUserAgreed flag.
                EULASettings objEulaPopupSettings = new EULASettings()
                {
                    isEndUserAgreed = isEndUserAgreed
                };

                // Convert json string to File
                File.WriteAllText(filePath, JsonConvert.SerializeObject(objEulaPopupSettings, Formatting.Indented), Encoding.UTF8);
            }

            return true;
        }
        /// <summary>
        /// Follows the same fallback rules as SetEula, writing conf/GDPRSetting.json in place of
        /// the database.
        /// </summary>
        public bool SetGdprSettings(bool isGdprAgreed, HttpContext context, bool isDbConnected = true)
        {
            SystemServiceLogger.LogDebug($"SetGdprSettings(): Setting GDPR to: {isGdprAgreed}");

            try
            {
                SystemDataAccess.SetGdpr(isGdprAgreed);
            }
            catch (Exception exception)
            {
                SystemServiceLogger.LogError($"SetGdprSettings(): The operation can’t be performed because exception caused: {exception}");

                // If db is not connected then directly return
                if (!isDbConnected)
                {
                    return false;
                }

                // Otherwise write into file
                string filePath = Path.Combine(Directory.GetCurrentDirectory(), gdprFileName);
                SystemServiceLogger.LogWarning("SetGdprSettings(): writing to temp file, path: " + filePath);

                // If the DB update failed, create/update the file
                // "conf/GDPRSetting.json" and set the isGdprAgreed flag.
                GDPRSettings objGDPRSettings = new GDPRSettings()
                {
                    isGdprAgreed = isGdprAgreed,
                };

                // Convert json string to File
                File.WriteAllText(filePath, JsonConvert.SerializeObject(objGDPRSettings, Formatting.Indented), Encoding.UTF8);
            }

            return true;
        }

        /// <summary>
        /// Changes and stores the caller's object. An empty or null username clears both
        /// credentials, so a password without a username is not saved, and a remaining password is
        /// replaced by its encrypted form.
        /// </summary>
        public bool SetExternalProxySettings(ExternalProxySettings settings)
        {
            SystemServiceLogger.LogDebug($"SetExternalProxySettings(): Setting ExternalProxySettings");
            if (String.IsNullOrEmpty(settings.username))
            {
                settings.username = null;
                settings.password = null;
            }
            if (settings.password != null)
            {
                settings.password = Encryptor.Encrypt(settings.password);
            }
            SystemDataAccess.InsertOrUpdateProxySettings(settings);

            return true;
        }

        public bool DeleteExternalProxySettings()
        {
            SystemServiceLogger.LogDebug($"UpdateExternalProxySettings(): Setting ExternalProxySettings");
            SystemDataAccess.DeleteProxySettings();
            return true;
        }

        /// <summary>
        /// Returns null when nothing is stored; otherwise the password is blanked on the returned
        /// object, so callers cannot read the stored encrypted value back.
        /// </summary>
        public ExternalProxySettings GetExternalProxySettings()
        {
            SystemServiceLogger.LogDebug($"GetExternalProxySettings(): Getting ExternalProxySettings");
            var settings = SystemDataAccess.GetProxySettings();
            if (settings != null)
            {
                settings.password = null;
            }
            return settings;
        }
        public OBROVIK.Utility.DomainModel.FeatureSupport.SystemConfigurationResponse GetSystemConfiguration()
        {

            SystemServiceLogger.LogDebug("GetSystemConfiguration(): Getting SystemConfiguration");

            IFeatureStateProvider featureProvider = IoC.Instance().Get<IFeatureStateProvider>();
            OBROVIK.Utility.FeatureSupport.Models.FeatureState featureState = featureProvider.GetFeatureState();

            // Clears cached culture and region data so RegionInfo.CurrentRegion reflects the
            // current OS settings rather than earlier cached values.
            Thread.CurrentThread.CurrentCulture.ClearCachedData();

            OSPlatform platform = GetCurrentPlatform();
            // On Windows the user's home location from GeoRegistry is used; elsewhere the region
            // of the current culture.
            string geoLocation = platform == OSPlatform.Windows ? new GeoRegistry().GetGeo_ISO2() : RegionInfo.CurrentRegion.TwoLetterISORegionName;

            SystemServiceLogger.LogDebug($"GetSystemConfiguration(): Region is {geoLocation}");

            // Feature set and brand enums are sent as their integer values.
            return new OBROVIK.Utility.DomainModel.FeatureSupport.SystemConfigurationResponse
            {
                DocumentationPath = featureState.DocumentationPath,
                FeatureSet = (int)featureState.FeatureSet,
                Rebranding = (int)featureState.Brand,
                Platform = platform,
                Region = geoLocation
            };
        }

        public SystemInformation GetSystemInformation()
        {
            return SystemDataAccess.GetSystemInformation();
        }

        public bool CreateDatabaseDump()
        {
            // Passes through the data layer's result of exporting the database to CSV.
            return SystemDataAccess.SaveDbToCSV();
        }

        public NetworkConfiguration GetNetworkConfiguration()
        {
            List<string> ipAddresses = new List<string>();

            // Collects IPv4 addresses of non-loopback interfaces that are up and have a subnet
            // mask. IPv6 addresses and down interfaces are skipped, and an empty list is returned
            // when none match.
            foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (networkInterface.NetworkInterfaceType != NetworkInterfaceType.Loopback && networkInterface.OperationalStatus == OperationalStatus.Up)
                {
                    IPInterfaceProperties ipProperties = networkInterface.GetIPProperties();
                    foreach (UnicastIPAddressInformation unicastIPAddress in ipProperties.UnicastAddresses)
                    {
                        if (AddressFamily.InterNetwork == unicastIPAddress.Address.AddressFamily && unicastIPAddress.IPv4Mask != null)
                        {
                            ipAddresses.Add(unicastIPAddress.Address.ToString());
                        }
                    }
                }
            }

            string hostName = Dns.GetHostName();

            return new NetworkConfiguration
            {
                HostName = hostName,
                IpAddresses = ipAddresses
            };
        }

        #endregion ISystemService

        #region Function Settings

        public FunctionSettings GetFunctionSettings()
        {
            // When nothing is stored under functionSettings, a new default object with smart
            // discovery enabled is returned but not saved.
            FunctionSettings functionSettings = SystemConfigurationDataAccess.GetValue<FunctionSettings>(FunctionSettingsKey);
            if (functionSettings == null)
            {
                functionSettings = new FunctionSettings();
                functionSettings.EnableSmartDiscovery = true;
            }
            return functionSettings;
        }

        public void SetFunctionSettings(FunctionSettings functionSettings)
        {
            SystemConfigurationDataAccess.SetValue(FunctionSettingsKey, functionSettings);
        }

        #endregion

        /// <summary>
        /// Uses the same platform-dependent region source as GetSystemConfiguration, while the
        /// debug log always shows the runtime region, which can differ on Windows.
        /// </summary>
        public bool ShowGdpr()
        {
            SystemServiceLogger.LogDebug("ShowGdpr(): Current region: " + RegionInfo.CurrentRegion.TwoLetterISORegionName);
            OSPlatform platform = GetCurrentPlatform();
            string geoLocation = platform == OSPlatform.Windows ? new GeoRegistry().GetGeo_ISO2() : RegionInfo.CurrentRegion.TwoLetterISORegionName;
            return OBROVIK.Utility.Common.Globalization.Extensions.IsEuropeanRegion(geoLocation);
        }

        #region Private

        /// <summary>
        /// Linux maps to Unix and macOS to OSX; every other OS falls through to Windows.
        /// </summary>
        private OSPlatform GetCurrentPlatform()
        {
            if (RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.Linux))
            {
                return OSPlatform.Unix;
            }
            else if (RuntimeInformation.IsOSPlatform(System.Runtime.InteropServices.OSPlatform.OSX))
            {
                return OSPlatform.OSX;
            }

            return OSPlatform.Windows;
        }

        #endregion
    }

}
