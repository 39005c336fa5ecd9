/*
 * Holds the single row of system information as plain settable properties. ToSystemInformation
 * fills it, and the full PrepareParameters overload writes it back. The database type, name and
 * location together decide the SQL dialect through IsFirebirdDatabaseEngine.
 */
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.SystemConfiguration.Enums;
using System;

namespace OBROVIK.DataAccess.Data.System.Models
{
    public sealed class SystemInformation
    {
        public string InstanceId { get; set; }
        public string GATrackingId { get; set; }
        /// <summary>
        /// Nullable because the mapper skips a null installation date column and leaves this
        /// property null.
        /// </summary>
        public DateTime? InstallationDate { get; set; }
        public bool EulaAccepted { get; set; }
        public bool PrivacyPolicyAccepted { get; set; }
        public bool RulesInitialized { get; set; }
        public FeatureSet FeatureSet { get; set; }
        public Brand Branding { get; set; }
        public string DocumentationPath { get; set; }
        public DatabaseType DatabaseType { get; set; }
        public DatabaseName DatabaseName { get; set; }
        public string DatabaseVersion { get; set; }
        public DatabaseLocation DatabaseLocation { get; set; }
        public DateTime StartTime { get; set; }
        public bool ExpiryEmailSent { get; set; }
        public bool ExpiryNotificationSet { get; set; }

        /// <summary>
        /// Firebird is in use either as the internal database or as an external one named FIREBIRD.
        /// Queries must be chosen from this check, not from DatabaseType alone.
        /// </summary>
        public bool IsFirebirdDatabaseEngine()
        {
            return (DatabaseType == DatabaseType.INTERNAL) ||
                   (DatabaseType == DatabaseType.EXTERNAL && DatabaseName == DatabaseName.FIREBIRD);
        }

        public bool GDPRPolicyAccepted { get; set; }
        /// <summary>
        /// Loaded from the gdpr_setting column and bound under that same name.
        /// </summary>
        public bool GdprAccepted { get; set; }
    }
}
