using OBROVIK.DataAccess.Data.System.Models;
using OBROVIK.Utility.DomainModel.SystemConfiguration;
using System;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;

namespace OBROVIK.DataAccess.Data.Abstract
{
    /// <summary>
    /// Provides setting information for supported features.
    /// </summary>
    public interface ISystemDataAccess
    {
        /// <summary>
        /// This API is used to return all the system information.
        /// </summary>
        /// <returns>system information.</returns>
        SystemInformation GetSystemInformation();

        /// <summary>
        /// Set system identity information like ObrovikInstanceId and GaTrackingId.
        /// </summary>
        /// <param name="obrovikInstanceId">Obrovik instance identity</param>
        /// <param name="obrovikGaTrackingId">Ga tracking identity</param>
        /// <returns>success</returns>
        bool SetIdentityInformation(string obrovikInstanceId, string obrovikGaTrackingId);

        /// <summary>
        /// Initialize system information like edda count and firstlogin date.
        /// </summary>
        /// <param name="systemInformation">Initial data to be set in the table</param>
        /// <returns>success</returns>
        bool InitSystemInformation(SystemInformation systemInformation);

        /// <summary>
        /// Set EULA accepted field in database
        /// </summary>
        /// <param name="eulaAccepted">EULA accepted or not</param>
        /// <returns>true if succes, otherwise false</returns>
        bool SetEula(bool eulaAccepted);

        /// <summary>
        /// Set PrivacyPolicy accepted field in database
        /// </summary>
        /// <param name="privacyPolicyAccepted">PrivacyPolicy accepted or not</param>
        /// <returns>true if succes, otherwise false</returns>
        bool SetPrivacyPolicy(bool privacyPolicyAccepted);

        /// <summary>
        /// Set GDPR accepted field in database
        /// </summary>
        /// <param name="gdprAccepted">GDPR accepted or not</param>
        /// <returns>true if succes, otherwise false</returns>
        bool SetGdpr(bool gdprAccepted);
        /// <summary>
        /// Tells whether GDPR acceptance was recorded explicitly, as opposed to by default.
        /// </summary>
        bool IsGdprAcceptedExplicitly();

        /// <summary>
        /// Sets flag that rules were initialized.
        /// </summary>
        /// <returns>True</returns>
        bool InitRules();

        /// <summary>
        /// Sets flag that rules were NOT initialized.
        /// </summary>
        /// <returns>True</returns>
        bool InitRulesFailed();

        /// <summary>
        /// Gets the settings associated with the proxy server.
        /// </summary>
        /// <returns>The settings data.</returns>
        ExternalProxySettings GetProxySettings();

        /// <summary>
        /// Deletes the proxy settings from the database.
        /// </summary>
        /// <returns>Indicator.</returns>
        bool DeleteProxySettings();

        /// <summary>
        /// Inserts the specified settings in the database or updates the settings if they are already stored in the database.
        /// </summary>
        /// <param name="settings">The settings to insert or update.</param>
        /// <returns>Indicator.</returns>
        bool InsertOrUpdateProxySettings(ExternalProxySettings settings);

        /// <summary>
        /// Sets the database information for the Sql Server.
        /// </summary>
        /// <param name="dbType">The type of the database.</param>
        /// <param name="databaseName">Name of the database.</param>
        /// <returns>True if the update query succeeds. Otherwise false.</returns>
        bool SetDatabaseInformation(DatabaseType dbType, DatabaseName databaseName);

        /// <summary>
        /// Updates the start time of the OBROVIK.
        /// </summary>
        void UpdateStartTime();

        /// <summary>
        /// Gets the start time of the OBROVIK.
        /// </summary>
        /// <returns>The start time of the OBROVIK.</returns>
        DateTime GetObrovikStartTime();

        /// <summary>
        /// This method is used to set the premium feature expiry email sent flag in the database.
        /// </summary>
        /// <param name="emailSent">The expiry email sent flag.</param>
        /// <returns>True if the update succeeds; otherwise false.</returns>
        bool SetExpiryEmailSentFlag(bool emailSent);

        /// <summary>
        /// This method is used to set the premium feature expiry notification sent flag in the database.
        /// </summary>
        /// <param name="expiryNotification">The expiry notification sent flag.</param>
        /// <returns>True if the update succeeds; otherwise false.</returns>
        bool SetExpiryNotificationSentFlag(bool expiryNotification);

        /// <summary>
        /// To Save the password in the csv file continously for every 24 hours
        /// </summary>
        /// <returns>Response from the flag</returns>
        bool SaveDbToCSV();
        
        /// <summary>
        /// Get the value of first login.
        /// </summary>
        /// <returns>First login.</returns>
        bool GetAndUpdateFirstLogin();
    }
}
