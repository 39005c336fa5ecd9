using Microsoft.Extensions.Caching.Memory;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// Interface for SystemSecurityService class
    /// </summary>
    public interface ISystemSecurityService
    {
        /// <summary>
        /// Get System Security Configurations
        /// </summary>
        /// <returns>Returns the security configuration.</returns>
        SecurityConfiguration GetConfiguration();

        /// <summary>
        /// Get System Security Configurations
        /// </summary>
        /// <returns>Return Security configuration when intial installation.</returns>
        SecurityConfiguration GetInitialSecurityConfiguration();

        /// <summary>
        /// Set System Security Configurations
        /// </summary>
        /// <param name="model">Security Configuration Model.</param>
        Task SetConfiguration(SecurityConfiguration model);

        /// <summary>
        /// Get Password Policy Settings
        /// </summary>
        /// <returns> Password Policy Settings.</returns>
        PasswordPolicySettings GetPasswordPolicySettings();

        /// <summary>
        /// Set Password policy Settings
        /// </summary>
        /// <param name="passwordPolicySettings"> Password policy Settings.</param>
        void SetPasswordPolicySettings(PasswordPolicySettings passwordPolicySettings);

        /// <summary>
        /// Get Login Control Settings
        /// </summary>
        /// <returns> Login Control Settings.</returns>
        LoginControlSettings GetLoginControlSettings();

        /// <summary>
        /// Set Login Control Settings
        /// </summary>
        /// <param name="loginControlSettings"> Login Control Settings</param>
        void SetLoginControlSettings(LoginControlSettings loginControlSettings, IMemoryCache memoryCache = null);

        /// <summary>
        /// Generate self signed certificate.
        /// </summary>
        Task<byte[]> GenerateCertificateAsync(GenerateCertificateSettings settings = null);

        /// <summary>
        /// Sets http and https ports to windos http.sys api
        /// </summary>
        /// <param name="thumbprints">Optional. if specified - binds ports to certificate thumbprint else disables https on the ports.</param>
        /// <param name="ports">HTTP ports</param>
        void SetHttpsPorts(string thumbprints, params int[] ports);

        /// <summary>
        /// Addes certificate to trusted certificates registry and search for latest trusted certificate on library startup.
        /// </summary>
        /// <param name="cert">Certificate to add</param>
        /// <param name="thumbprintsRegistryKey">Registry key to save trusted certificates thumbprints in</param>
        void AddToTrusted(X509Certificate2 cert, string thumbprintsRegistryKey);

        /// <summary>
        /// Deletes previous certificate thumbprints from trusted certificates registry and search for latest trusted certificate on library startup.
        /// </summary>
        /// <param name="thumbprintsRegistryKey">Registry key to save trusted certificates thumbprints in</param>
        void DeleteFromTrustedPreviousCertificates(string thumbprintsRegistryKey, string excludeThumbprint);

         /// <summary>
         /// This applies a saved security configuration at startup.
         /// </summary>
         void SetStartUpConfiguration(SecurityConfigurationSaved secConfig);

        /// <summary>
        /// Sends self signed certificate expiry notification emails
        /// </summary>
        Task SendSelfSignedCertExpiryNotification();
    }
}
