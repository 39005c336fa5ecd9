/*
 * Contract for system-level settings: EULA and GDPR consent, proxy, function settings, network and
 * version data, and database dumps.
 */
using Microsoft.AspNetCore.Http;
using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Service.SystemConfiguration.Services.Abstract
{
    public interface ISystemService
    {
        string GetSystemVersion();

        /// <summary>
        /// The activator passes a null context and the result of a database connection test, and
        /// deletes the consent file only when this returns true.
        /// </summary>
        bool SetEula(bool isEndUserAgreed, HttpContext context, bool isDbConnected = true);
        /// <summary>
        /// Called the same way as SetEula, with the GDPR consent flag.
        /// </summary>
        bool SetGdprSettings(bool isGdprAgreed, HttpContext context, bool isDbConnected = true);
        bool GetGdprSettings();

        bool SetExternalProxySettings(ExternalProxySettings settings);
        bool DeleteExternalProxySettings();
        ExternalProxySettings GetExternalProxySettings();

        SystemConfigurationResponse GetSystemConfiguration();

        NetworkConfiguration GetNetworkConfiguration();

        int GetMasterPort();

        SystemInformation GetSystemInformation();

        bool CreateDatabaseDump();

        bool ShowGdpr();

        FunctionSettings GetFunctionSettings();

        void SetFunctionSettings(FunctionSettings functionSettings);
    }
}
