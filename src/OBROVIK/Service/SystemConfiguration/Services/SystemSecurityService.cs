/*
 * Keeps the HTTPS, password policy and login control settings as JSON values in the system
 * configuration table, and manages the certificates that HTTPS uses. The saved security
 * configuration holds certificates as Base64 and their passwords encrypted;
 * GetInitialSecurityConfiguration and Save convert between that form and the in-memory model.
 * SetConfiguration generates a self-signed certificate through openssl when that mode is chosen
 * without a certificate, checks an uploaded certificate, saves, and then mails the administrators
 * about a new self-signed certificate. SendSelfSignedCertExpiryNotification warns within 30 days
 * of expiry and regenerates the certificate from the day before.
 */
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.System;
using OBROVIK.DataAccess.DbController;
using OBROVIK.Service.SystemConfigurationCore.Model;
using OBROVIK.Service.SystemConfigurationCore.Services;
using OBROVIK.Service.SystemConfigurationCore.Services.SelfSignedCertificateNotification.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Auth.Enums;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.Ioc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// Security, password policy and login control settings, kept as JSON in the system configuration
    /// table. On this platform there is no http.sys and no registry: Kestrel takes its certificate from
    /// the saved configuration, and trusted certificates go to the current user's store with their
    /// thumbprints kept under the given key.
    /// </summary>
    public class SystemSecurityService : ISystemSecurityService
    {
        private const string SecurityConfigurationKey = "securityConfiguration";
        private const string PasswordPolicySettingsKey = "passwordPolicySettings";
        private const string LoginControlSettingsKey = "loginControlSettings";
        /// <summary>
        /// Number of days before NotAfter within which expiry warnings are sent.
        /// </summary>
        private const int ExpiryNotificationDays = 30;

        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;
        private readonly ISystemConfigurationDataAccess _dataAccess;
        /// <summary>
        /// The logger is resolved from the global container only on first use, not when the service
        /// is constructed.
        /// </summary>
        private readonly Lazy<ILogger<SystemSecurityService>> _logger = IoC.Instance().GetLazy<ILogger<SystemSecurityService>>();

        /// <summary>
        /// True once a saved configuration with HTTPS has been applied at startup.
        /// </summary>
        public static bool IsHttpsConfigured { get; private set; }

        /// <summary>
        /// Builds its data access from the process-wide connection settings; Create takes explicit
        /// settings and a connection string instead.
        /// </summary>
        public SystemSecurityService()
            : this(new SystemConfigurationDataAccess(ConnectionStringProvider.DatabaseSettings(), ConnectionStringProvider.ConnectionString()))
        {
        }

        private SystemSecurityService(ISystemConfigurationDataAccess dataAccess)
        {
            _dataAccess = dataAccess;
        }

        public static SystemSecurityService Create(DatabaseSettings dbSettings, string connectionString)
        {
            return new SystemSecurityService(new SystemConfigurationDataAccess(dbSettings, connectionString));
        }

        public SecurityConfiguration GetConfiguration()
        {
            // With nothing saved, HTTPS is reported as off rather than returning null.
            return GetInitialSecurityConfiguration() ?? new SecurityConfiguration { Https = HttpsMode.Off };
        }

        public SecurityConfiguration GetInitialSecurityConfiguration()
        {
            // Null here tells the caller that no security configuration was ever saved, whereas
            // GetConfiguration substitutes an off configuration.
            var saved = _dataAccess.GetValue<SecurityConfigurationSaved>(SecurityConfigurationKey);
            if (saved == null)
            {
                return null;
            }

            return new SecurityConfiguration
            {
                Https = saved.Https,
                SslProtocol = saved.SslProtocol,
                PfxCertificate = FromBase64(saved.PfxCertificateBase64),
                CertificatePassword = Decrypt(saved.CertificatePassword),
                LocalPfxCertificate = FromBase64(saved.LocalPfxCertificateBase64),
                LocalCertificatePassword = Decrypt(saved.LocalCertificatePassword)
            };
        }

        public async Task SetConfiguration(SecurityConfiguration model)
        {
            bool isNewSelfSigned = false;
            // Self-signed mode without a certificate gets a freshly generated one; a model that
            // already carries a certificate keeps it.
            if (model.Https == HttpsMode.OnWithSelfSignedCertificate && model.LocalPfxCertificate == null)
            {
                // 24 random bytes give a 32-character Base64 password for the new pfx.
                var password = Convert.ToBase64String(RandomNumberGenerator.GetBytes(24));
                model.LocalPfxCertificate = await GenerateCertificateAsync(new GenerateCertificateSettings(password));
                model.LocalCertificatePassword = password;
                isNewSelfSigned = true;
            }

            // An uploaded pfx must open with its password and carry a private key. Any failure,
            // including a wrong password, is wrapped as InvalidCertificateException and thrown
            // before anything is saved.
            if (model.Https == HttpsMode.OnWithCustomSignedCertificate)
            {
                try
                {
                    using (var certificate = X509CertificateLoader.LoadPkcs12(model.PfxCertificate, model.CertificatePassword))
                    {
                        if (!certificate.HasPrivateKey)
                        {
                            throw new CryptographicException("The certificate has no private key");
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new InvalidCertificateException("The uploaded certificate cannot be used", ex);
                }
            }

            // Saving happens only after the certificate checks pass, and before the notification,
            // whose failures are only logged.
            Save(model);

            if (isNewSelfSigned)
            {
                // The new pfx is reopened only to read its NotAfter date for the mail.
                using (var certificate = X509CertificateLoader.LoadPkcs12(model.LocalPfxCertificate, model.LocalCertificatePassword))
                {
                    SendNotification(SelfSignedEmailType.NewCertificateNotification, new SelfSignedExpiryDetails { ExpiryDate = certificate.NotAfter });
                }
            }
        }

        public PasswordPolicySettings GetPasswordPolicySettings()
        {
            return _dataAccess.GetValue<PasswordPolicySettings>(PasswordPolicySettingsKey) ?? PasswordPolicySettings.GetDefaulSettings();
        }

        /// <summary>
        /// A changed policy that is in use makes every user change the password at the next login.
        /// </summary>
        public void SetPasswordPolicySettings(PasswordPolicySettings passwordPolicySettings)
        {
            // Policies are compared by their JSON text, so a change to any serialized field counts
            // as a change.
            var current = JsonConvert.SerializeObject(GetPasswordPolicySettings());
            // Only an in-use policy that differs from the current one forces password changes;
            // turning the policy off, or saving the same policy, is a plain save.
            if (passwordPolicySettings.UsePolicy && current != JsonConvert.SerializeObject(passwordPolicySettings))
            {
                _dataAccess.UpdatePolicyAndForcePasswordChange(PasswordPolicySettingsKey, passwordPolicySettings, PasswordChangeReason.PasswordPolicyChanged);
            }
            else
            {
                _dataAccess.SetValue(PasswordPolicySettingsKey, passwordPolicySettings);
            }
        }

        public LoginControlSettings GetLoginControlSettings()
        {
            return _dataAccess.GetValue<LoginControlSettings>(LoginControlSettingsKey) ?? LoginControlSettings.GetDefaulSettings();
        }

        public void SetLoginControlSettings(LoginControlSettings loginControlSettings, IMemoryCache memoryCache = null)
        {
            _dataAccess.SetValue(LoginControlSettingsKey, loginControlSettings);
        }

        /// <summary>
        /// Runs openssl with CertificateCommandLine's arguments and returns the key and certificate as a
        /// pfx, protected by the settings' password.
        /// </summary>
        public async Task<byte[]> GenerateCertificateAsync(GenerateCertificateSettings settings = null)
        {
            // Default settings apply when the method is called without any.
            settings = settings ?? new GenerateCertificateSettings();
            // A fresh GUID-named temp folder keeps concurrent generations from sharing key and
            // certificate files; the finally block deletes it with its contents, also on failure.
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            try
            {
                var keyPath = Path.Combine(folder.FullName, "certificate.key");
                var certificatePath = Path.Combine(folder.FullName, "certificate.crt");
                // The DNS host name is passed to the command builder along with the key and
                // certificate output paths inside the temp folder.
                var startInfo = new ProcessStartInfo("openssl", CertificateCommandLine.BuildGenerateCommand(settings, Dns.GetHostName(), keyPath, certificatePath))
                {
                    UseShellExecute = false,
                    RedirectStandardError = true,
                    RedirectStandardOutput = true
                };
                using (var process = Process.Start(startInfo))
                {
                    // Standard error is read as a task before standard output is awaited, so both
                    // pipes drain at the same time and a full error pipe cannot stall openssl.
                    var error = process.StandardError.ReadToEndAsync();
                    await process.StandardOutput.ReadToEndAsync();
                    await process.WaitForExitAsync();
                    // A non-zero exit throws with openssl's error text, and the temp folder is
                    // still removed.
                    if (process.ExitCode != 0)
                    {
                        throw new InvalidOperationException($"openssl failed with exit code {process.ExitCode}: {await error}");
                    }
                }

                // The PEM certificate and key written by openssl are combined and exported as
                // PKCS#12 under the settings' password.
                using (var certificate = X509Certificate2.CreateFromPemFile(certificatePath, keyPath))
                {
                    return certificate.Export(X509ContentType.Pkcs12, settings.Password);
                }
            }
            finally
            {
                folder.Delete(true);
            }
        }

        public void SetHttpsPorts(string thumbprints, params int[] ports)
        {
            _logger.Value?.LogDebug($"SetHttpsPorts(): no http.sys on this platform; ports {string.Join(",", ports)} take the certificate from the saved configuration");
        }

        public void AddToTrusted(X509Certificate2 cert, string thumbprintsRegistryKey)
        {
            // The certificate goes into the current user's personal (My) store.
            using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                store.Add(cert);
            }

            // Thumbprints are kept as a JSON list under the caller's key. A duplicate is not added
            // to the list again, although the store add above runs on every call.
            var thumbprints = GetTrustedThumbprints(thumbprintsRegistryKey);
            if (!thumbprints.Contains(cert.Thumbprint))
            {
                thumbprints.Add(cert.Thumbprint);
                _dataAccess.SetValue(thumbprintsRegistryKey, thumbprints);
            }
        }

        public void DeleteFromTrustedPreviousCertificates(string thumbprintsRegistryKey, string excludeThumbprint)
        {
            var thumbprints = GetTrustedThumbprints(thumbprintsRegistryKey);
            using (var store = new X509Store(StoreName.My, StoreLocation.CurrentUser))
            {
                store.Open(OpenFlags.ReadWrite);
                // Every listed thumbprint except the excluded one, compared case-insensitively, is
                // removed from the store; for example, the list [A, B, C] with B excluded removes
                // A and C.
                foreach (var thumbprint in thumbprints.Where(t => !string.Equals(t, excludeThumbprint, StringComparison.OrdinalIgnoreCase)))
                {
                    foreach (var certificate in store.Certificates.Find(X509FindType.FindByThumbprint, thumbprint, false))
                    {
                        store.Remove(certificate);
                    }
                }
            }

            // Afterwards the saved list keeps only entries equal to the excluded thumbprint: [A,
            // B, C] becomes [B], or [] when B was not in the list.
            _dataAccess.SetValue(thumbprintsRegistryKey, thumbprints.Where(t => string.Equals(t, excludeThumbprint, StringComparison.OrdinalIgnoreCase)).ToList());
        }

        public void SetStartUpConfiguration(SecurityConfigurationSaved secConfig)
        {
            // This static flag is shared by all instances; a null configuration or Off leaves it
            // false, and any other mode sets it to true.
            IsHttpsConfigured = secConfig != null && secConfig.Https != HttpsMode.Off;
        }

        /// <summary>
        /// Warns the administrators when the self-signed certificate expires within 30 days, and
        /// replaces it on its last day.
        /// </summary>
        public async Task SendSelfSignedCertExpiryNotification()
        {
            var configuration = GetConfiguration();
            // Only self-signed mode with a stored certificate is handled; in any other case the
            // method returns without doing anything.
            if (configuration.Https != HttpsMode.OnWithSelfSignedCertificate || configuration.LocalPfxCertificate == null)
            {
                return;
            }

            DateTime expiryDate;
            using (var certificate = X509CertificateLoader.LoadPkcs12(configuration.LocalPfxCertificate, configuration.LocalCertificatePassword))
            {
                expiryDate = certificate.NotAfter;
            }

            // The replacement moment is one day before expiry; for example, NotAfter on the 31st
            // gives installation on the 30th at the same time of day.
            var installationDate = expiryDate.AddDays(-1);
            // From that moment on, clearing the local certificate makes SetConfiguration generate,
            // save and announce a new one.
            if (DateTime.Now >= installationDate)
            {
                configuration.LocalPfxCertificate = null;
                await SetConfiguration(configuration);
            }
            else if (expiryDate - DateTime.Now <= TimeSpan.FromDays(ExpiryNotificationDays))
            {
                // Otherwise a warning is sent on each call while 30 days or fewer remain.
                SendNotification(SelfSignedEmailType.ExpiryNotification, new SelfSignedExpiryDetails { ExpiryDate = expiryDate, NewCertInstallationDate = installationDate });
            }
        }

        private void SendNotification(SelfSignedEmailType type, SelfSignedExpiryDetails details)
        {
            try
            {
                // Recipients are the administrators who have an e-mail address; when there are
                // none, nothing is sent.
                var recipients = IoC.Instance().Get<IUsersDataAccess>().Get()
                    .Where(user => user.Role == UserRoles.Admin && !string.IsNullOrEmpty(user.EmailAddress))
                    .Select(user => user.EmailAddress).ToArray();
                if (recipients.Length == 0)
                {
                    return;
                }

                // The SMTP settings are read with the decrypted password so that the sender can
                // authenticate.
                var smtpSettings = IoC.Instance().Get<ISmtpServerSettingsService>().GetConfiguration(true);
                IoC.Instance().Get<ISelfSignedEmailSender>().Send(type, recipients, smtpSettings, details);
            }
            catch (Exception ex)
            {
                // Any failure, from the user lookup to the send, is logged as a warning and
                // swallowed, so notifications never make SetConfiguration or the expiry check
                // fail.
                _logger.Value?.LogWarning($"SendNotification(): {type} could not be sent: {ex.Message}");
            }
        }

        private void Save(SecurityConfiguration model)
        {
            // Certificates are stored as Base64 and passwords encrypted; the helpers below pass
            // nulls and empty values through unchanged.
            _dataAccess.SetValue(SecurityConfigurationKey, new SecurityConfigurationSaved
            {
                Https = model.Https,
                SslProtocol = model.SslProtocol,
                PfxCertificateBase64 = ToBase64(model.PfxCertificate),
                CertificatePassword = Encrypt(model.CertificatePassword),
                LocalPfxCertificateBase64 = ToBase64(model.LocalPfxCertificate),
                LocalCertificatePassword = Encrypt(model.LocalCertificatePassword)
            });
        }

        private List<string> GetTrustedThumbprints(string key)
        {
            // A missing list reads as empty, so callers can add to it directly.
            return _dataAccess.GetValue<List<string>>(key) ?? new List<string>();
        }

        /// <summary>
        /// A null or empty Base64 string gives null, mirroring the null that ToBase64 returns when
        /// there is no certificate.
        /// </summary>
        private static byte[] FromBase64(string value) => string.IsNullOrEmpty(value) ? null : Convert.FromBase64String(value);

        private static string ToBase64(byte[] value) => value == null ? null : Convert.ToBase64String(value);

        private static string Encrypt(string value) => string.IsNullOrEmpty(value) ? value : Encryptor.Encrypt(value);

        private static string Decrypt(string value) => string.IsNullOrEmpty(value) ? value : Encryptor.Decrypt(value);
    }
}
