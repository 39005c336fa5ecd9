/*
 * Stores and reads SMTP server settings as one JSON value under a fixed configuration key. The
 * authentication password is encrypted on write and decrypted on read only when the caller asks
 * for it. SetConfiguration encrypts the caller's object in place for the save and restores the
 * plain password afterwards, so the object comes back as it went in. The class also looks up user
 * e-mail addresses and passes connection tests to the e-mail sender.
 */
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// SMTP settings kept as JSON under "smtpServerSettings", with the password encrypted as the other
    /// readers of that key expect.
    /// </summary>
    public class SmtpServerSettingsService : ISmtpServerSettingsService
    {
        private const string SmtpServerSettingsKey = "smtpServerSettings";
        /// <summary>
        /// GetDefaultAdminEmail treats the user with this id as the default administrator.
        /// </summary>
        private const int DefaultAdminUserId = 1;
        /// <summary>
        /// A single shared encryptor instance; SystemSecurityService uses the same instance for
        /// certificate passwords.
        /// </summary>
        private static readonly IEncryption Encryptor = EncryptWithRijndaelAlgorithm.Instance;

        private readonly ISystemConfigurationDataAccess _configurationDataAccess;
        private readonly IUsersDataAccess _usersDataAccess;
        private readonly IEmailSender _emailSender;

        public SmtpServerSettingsService(ISystemConfigurationDataAccess configurationDataAccess, IUsersDataAccess usersDataAccess, IEmailSender emailSender)
        {
            _configurationDataAccess = configurationDataAccess;
            _usersDataAccess = usersDataAccess;
            _emailSender = emailSender;
        }

        public SmtpServerSettings GetConfiguration(bool getPassword = false)
        {
            var settings = _configurationDataAccess.GetValue<SmtpServerSettings>(SmtpServerSettingsKey);
            // When nothing is saved, the defaults are returned as they are, and the password step
            // below is skipped.
            if (settings == null)
            {
                return SmtpServerSettings.GetDefaulSettings();
            }

            // Unless the caller asks for it, the password is blanked, so ordinary reads carry no
            // password; an empty stored password stays empty instead of being decrypted.
            settings.AuthenticationPassword = getPassword && !string.IsNullOrEmpty(settings.AuthenticationPassword)
                ? Encryptor.Decrypt(settings.AuthenticationPassword)
                : string.Empty;
            return settings;
        }

        public void SetConfiguration(SmtpServerSettings smtpSettings)
        {
            var password = smtpSettings.AuthenticationPassword;
            // A null or empty password is stored as empty rather than encrypted, which matches the
            // empty check in GetConfiguration.
            smtpSettings.AuthenticationPassword = string.IsNullOrEmpty(password) ? string.Empty : Encryptor.Encrypt(password);
            try
            {
                _configurationDataAccess.SetValue(SmtpServerSettingsKey, smtpSettings);
            }
            finally
            {
                // The finally block restores the plain password even when saving throws, so the
                // caller's object never keeps the encrypted text.
                smtpSettings.AuthenticationPassword = password;
            }
        }

        public string GetUserEmail(string userLogin)
        {
            // An empty login returns empty without a database lookup.
            return string.IsNullOrEmpty(userLogin) ? string.Empty : _usersDataAccess.GetUserEmail(userLogin);
        }

        public string GetDefaultAdminEmail()
        {
            // Null when user 1 does not exist or has no address.
            return _usersDataAccess.Get(DefaultAdminUserId)?.EmailAddress;
        }

        public ConnectionTestResult TestConnection(SmtpServerSettings smtpServerSettings, string emailAddressToSendMail, string language = null)
        {
            return _emailSender.TestConnection(smtpServerSettings);
        }
    }
}
