using OBROVIK.Utility.DomainModel.Connection;
using OBROVIK.Utility.DomainModel.SystemConfiguration;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// Interface for the SmtpServerSettingsService Class
    /// </summary>
    public interface ISmtpServerSettingsService
    {
        /// <summary>
        /// Get SMTP configuration Settings
        /// </summary>
        /// <param name="getPassword"> Is password required. </param>
        /// <returns> The SMTP Configuration settings model. </returns>
        SmtpServerSettings GetConfiguration(bool getPassword = false);

        /// <summary>
        /// Set Smtp configuration settings
        /// </summary>
        /// <param name="smtpSettings"> The SMTP configuration model. </param>
        void SetConfiguration(SmtpServerSettings smtpSettings);

        /// <summary>
        /// Get email address for user
        /// </summary>
        /// <param name="userLogin"> User name. </param>
        /// <returns> User emails. </returns>
        string GetUserEmail(string userLogin);

        /// <summary>
        /// Get email address for the Admin account
        /// </summary>
        /// <returns>Admin email</returns>
        string GetDefaultAdminEmail();

        /// <summary>
        /// Test smpt connecion
        /// </summary>
        /// <param name="smtpServerSettings">The Smtp configuration settings model test.  </param>
        /// <returns> The connection result result. </returns>
        ConnectionTestResult TestConnection(SmtpServerSettings smtpServerSettings, string emailAddressToSendMail, string language = null);
    }
}
