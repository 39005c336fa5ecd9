/*
 * Builds links to a device's detail page from a site address stored under the configuration key
 * UrlKey and an optional pattern from application settings. Both methods return null when no site
 * address is stored. Otherwise they replace the {siteAddress} placeholder: one keeps {deviceId} as
 * a template, and the other cuts the pattern off at it.
 */
namespace OBROVIK.DataAccess.Data.System.Helpers
{
    using global::System;
    using Abstract;
    using Microsoft.Extensions.Options;
    using OBROVIK.Utility.DomainModel.Application;
    using OBROVIK.Utility.Ioc;

    public class DordalixUrlGenerator
    {
        public static string UrlKey { get; } = "DORDALIXDevicePropURL";
        private const string SiteAddressPattern = "{siteAddress}"; 
        private const string SubRoute = "/Device/Detail/"; 
        private const string DeviceIdPattern = "{deviceId}";
        /// <summary>
        /// Resolved on first use of either method, not when the class loads.
        /// </summary>
        private static readonly Lazy<ISystemConfigurationDataAccess> configurationDataAccess = IoC.Instance().GetLazy<ISystemConfigurationDataAccess>(); 
        public static string GetDeviceIndependentDordalixUrl()
        {
            string value = configurationDataAccess.Value.GetValue(UrlKey);
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            string pattern = IoC.Instance().Get<IOptions<AppSettings>>().Value.DORDALIXUrlPattern;

            if (string.IsNullOrEmpty(pattern))
            {
                pattern = SiteAddressPattern + SubRoute;
            }
            else
            {
                // Drops everything from {deviceId} onward, so
                // "{siteAddress}/Device/Detail/{deviceId}" becomes "{siteAddress}/Device/Detail/";
                // a configured pattern must contain {deviceId}, because IndexOf gives -1 otherwise
                // and Remove throws.
                pattern = pattern.Remove(pattern.IndexOf(DeviceIdPattern,
                    StringComparison.Ordinal));
            }

            // Replace substitutes every {siteAddress} occurrence in the pattern with the stored
            // address.
            return pattern.Replace(SiteAddressPattern, value);
        }

        public static string GetDevicePropertiesUrlTemplate()
        {
            string value = configurationDataAccess.Value.GetValue(UrlKey);
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }

            string pattern = IoC.Instance().Get<IOptions<AppSettings>>().Value.DORDALIXUrlPattern;

            if (string.IsNullOrEmpty(pattern))
            {
                // The default template keeps {deviceId} for the caller to fill in: a site address
                // S gives S/Device/Detail/{deviceId}.
                pattern = SiteAddressPattern + SubRoute + DeviceIdPattern;
            }

            return pattern.Replace(SiteAddressPattern, value);
        }
    }
}
