/*
 * Collects system-configuration-service route segments and composes two families at compile time:
 * database routes under "database" and licensing routes under "licensed". GetMainUrl gives the
 * service root, and SystemConfigurationRouteHelper appends one route to any address with no
 * optional id.
 */
namespace OBROVIK.Utility.Communication.Routes
{
    public class SystemConfigurationRoutes
    {
		public const string MainRout = "system-configuration-service";

		public const string SmtpServerSettings = "smtp-server-settings";
		/// <summary>
		/// A separate segment from SmtpServerSettings, so the two constants form different paths.
		/// </summary>
		public const string SmtpServerSettingsInternal = "smtp-server-settings-internal";
		public const string TestSmtpConnection = "smtp-test-connection";
		public const string SecuritySettings = "security";
		public const string PasswordPolicy = "password-policy";
		public const string LoginControl = "login-control";

        public const string DbRoute = "database";
		/// <summary>
		/// Expands to "database/test-connection". The other Db constants use the same prefix, so
		/// changing DbRoute moves all of them together.
		/// </summary>
		public const string TestDbConnection = DbRoute + "/test-connection";
		public const string isDatabaseConnected = DbRoute + "/is-connected";
		public const string DefaultDbSettings = DbRoute + "/settings";
		public const string ApplyChangesToDbConnection = DbRoute + "/apply-settings";
		public const string UpdateDbConnection = DbRoute + "/update-settings";

		public const string SystemVersion = "system-version";

		public const string Eula = "set-license-agreement";

		public const string GetGdprSettings = "get-gdpr-settings";
		public const string SetGdprSettings = "set-gdpr-settings";

		public const string SystemConfigurations = "application-configurations";

		public const string GetProxySettings = "get-proxy-settings";
		public const string SetProxySettings = "set-proxy-settings";
		public const string DeleteProxySettings = "delete-proxy-settings";

		public const string GetCapabilityState = "get-capability-state";
        public const string Redirect = "redirect";
        public const string GetNetworkSettings = "get-network-settings";
        public const string GetMasterPort = "get-master-port";
        public const string ExecuteSelfSignedJob = "self-signed-job";
        public const string SaveDatabase = "save-database";


        public const string LicensedFeatureRoute = "licensed";
		public const string ValidateLicense = LicensedFeatureRoute + "/validate-license";
		public const string ActivateFeature = LicensedFeatureRoute + "/activate-feature";
		public const string GetAllLicensedFeaturesInfo = LicensedFeatureRoute + "/get-all-licensed-features";
		/// <summary>
		/// Keeps a {featureName} placeholder inside the path, so with "x" in its place the path
		/// reads "licensed/x/get-licensed-feature".
		/// </summary>
		public const string GetLicensedFeatureInfo = LicensedFeatureRoute + "/{featureName}/get-licensed-feature";
		/// <summary>
		/// Sits under the licensed prefix and gives "licensed/restart", not a top-level restart
		/// route.
		/// </summary>
		public const string Restart = LicensedFeatureRoute + "/restart";
		public const string ShowGdpr = "show-gdpr";

        public const string GetFunctionSettings = "get-function-settings";
        public const string SetFunctionSettings = "set-function-settings";

        public static string GetMainUrl(string baseAddress)
        {
            return $"{baseAddress}/{MainRout}";
        }

        /// <summary>
        /// Example: ("h/system-configuration-service", SecuritySettings) gives
        /// "h/system-configuration-service/security".
        /// </summary>
        public static string SystemConfigurationRouteHelper(string baseAddress, string resourceRoute)
            => $"{baseAddress}/{resourceRoute}";
        
    }
}
