/*
 * Translates audit values from the core model into the database model before they are saved. One
 * extension method is a switch that pairs each listed AuditEventType with the EventType member of
 * the same name and sends anything unlisted to EventType.Empty. The other collapses AuditOutcome
 * into two database outcomes. Neither method keeps state or can throw, so they can be called in
 * any order.
 */
using OBROVIK.DataAccess.Data.AuditLog.Models;

namespace OBROVIK.Utility.AuditLogCore.Model
{
    /// <summary>
    /// Maps core audit enums to the database enums, one value to one value by name.
    /// </summary>
    public static class ModelConverter
    {
        /// <summary>
        /// A new AuditEventType needs a case here; without one it is saved as Unknown and never
        /// causes an error.
        /// </summary>
        public static EventType ToDbModel(this AuditEventType type)
        {
            // Matching goes by case label, not by numeric value, so the two enums may order or
            // number their members differently; 44 event types have a case here. Example:
            // AuditEventType.LockUser returns EventType.LockUser.
            switch (type)
            {
                case AuditEventType.StartApplication: return EventType.StartApplication;
                case AuditEventType.ShutdownApplication: return EventType.ShutdownApplication;
                case AuditEventType.EditDatabaseConnection: return EventType.EditDatabaseConnection;
                case AuditEventType.EditSMTPConnection: return EventType.EditSMTPConnection;
                case AuditEventType.EditSecuritySettings: return EventType.EditSecuritySettings;
                case AuditEventType.EditSmartPollingSettings: return EventType.EditSmartPollingSettings;
                case AuditEventType.EnableDataCollection: return EventType.EnableDataCollection;
                case AuditEventType.DisableDataCollection: return EventType.DisableDataCollection;
                case AuditEventType.AttachOBROVIKInstance: return EventType.AttachOBROVIKInstance;
                case AuditEventType.DetachOBROVIKInstance: return EventType.DetachOBROVIKInstance;
                case AuditEventType.BackupDatabase: return EventType.BackupDatabase;
                case AuditEventType.RestoreDatabase: return EventType.RestoreDatabase;
                case AuditEventType.EditDatabaseBackupSetting: return EventType.EditDatabaseBackupSetting;
                case AuditEventType.EditScepSettings: return EventType.EditScepSettings;
                case AuditEventType.NewSelfSignedCertificate: return EventType.NewSelfSignedCertificate;
                case AuditEventType.ScepServerConnectionTested: return EventType.ScepServerConnectionTested;
                case AuditEventType.AddUser: return EventType.AddUser;
                case AuditEventType.EditUser: return EventType.EditUser;
                case AuditEventType.DeleteUser: return EventType.DeleteUser;
                case AuditEventType.PasswordReset: return EventType.PasswordReset;
                case AuditEventType.ChangePassword: return EventType.ChangePassword;
                case AuditEventType.UserAuthentication: return EventType.UserAuthentication;
                case AuditEventType.UserLogout: return EventType.UserLogout;
                case AuditEventType.LockUser: return EventType.LockUser;
                case AuditEventType.UnlockUser: return EventType.UnlockUser;
                case AuditEventType.AddDevice: return EventType.AddDevice;
                case AuditEventType.DeleteDevice: return EventType.DeleteDevice;
                case AuditEventType.RestoreDevice: return EventType.RestoreDevice;
                case AuditEventType.CertificateEnroll: return EventType.CertificateEnroll;
                case AuditEventType.CertificateRenew: return EventType.CertificateRenew;
                case AuditEventType.FullUnenroll: return EventType.FullUnenroll;
                case AuditEventType.MultisetUnenroll: return EventType.MultisetUnenroll;
                case AuditEventType.AddDiscoverySettings: return EventType.AddDiscoverySettings;
                case AuditEventType.EditDiscoverySettings: return EventType.EditDiscoverySettings;
                case AuditEventType.DeleteDiscoverySettings: return EventType.DeleteDiscoverySettings;
                case AuditEventType.DeviceIpAddressChanged: return EventType.DeviceIpAddressChanged;
                // Actions on the audit log itself are recorded as audit events too, each under its
                // own database type.
                case AuditEventType.DeleteAuditLogs: return EventType.DeleteAuditLogs;
                case AuditEventType.ArchiveAuditLogs: return EventType.ArchiveAuditLogs;
                case AuditEventType.ExportAuditLogs: return EventType.ExportAuditLogs;
                case AuditEventType.GatewayRegistration: return EventType.GatewayRegistration;
                case AuditEventType.DeviceRegistration: return EventType.DeviceRegistration;
                case AuditEventType.ApplicationUpdate: return EventType.ApplicationUpdate;
                case AuditEventType.ProxySettings: return EventType.ProxySettings;
                case AuditEventType.ActivateHiddenFeature: return EventType.ActivateHiddenFeature;
                // Any AuditEventType without a case lands here and is stored as Empty rather than
                // raising an error. That includes an integer cast to the enum that names no
                // member.
                default: return EventType.Empty;
            }
        }

        /// <summary>
        /// Only Success maps to Success; every other outcome value is saved as Failure.
        /// </summary>
        public static Outcome ToDbModel(this AuditOutcome outcome)
        {
            // The value is compared against a single member, so every other value counts as
            // failed, even an integer cast that names no member.
            if (outcome == AuditOutcome.Success)
            {
                return Outcome.Success;
            }

            // Every outcome whose name is not Success reaches this line, so the stored record
            // cannot tell one kind of failure from another.
            return Outcome.Fail;
        }
    }
}
