/*
 * Holds audit log retention, export and notification options as a data contract, with value
 * equality so that instances with matching settings compare equal.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AuditLog
{
    [DataContract(Name = "auditLogSettings")]
    public class AuditLogSettings
    {
        [DataMember(Name = "storagePeriod")]
        public LogStoragePeriod StoragePeriod { get; set; }

        [DataMember(Name = "exportLogBeforeCleanUp")]
        public bool ExportLogBeforeCleanUp { get; set; }

        [DataMember(Name = "auditErrorNotification")]
        public bool AuditErrorNotification { get; set; }

        [DataMember(Name = "reportNotification")]
        public bool ReportNotification { get; set; }

        [DataMember(Name = "relativeExportPath")]
        public string RelativeExportPath { get; set; }

        /// <summary>
        /// Compares the storage period and the three flags. RelativeExportPath takes no part, so
        /// settings that differ only in export path are equal. A null or non-AuditLogSettings
        /// argument gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as AuditLogSettings;
            if (other == null)
            {
                return false;
            }

            return this.StoragePeriod.Equals(other.StoragePeriod)
                   && this.ExportLogBeforeCleanUp.Equals(other.ExportLogBeforeCleanUp)
                   && this.AuditErrorNotification.Equals(other.AuditErrorNotification)
                   && this.ReportNotification.Equals(other.ReportNotification);
        }

        /// <summary>
        /// XORs the hashes of two members that Equals also compares, so equal objects always get
        /// equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ExportLogBeforeCleanUp.GetHashCode() ^ this.StoragePeriod.GetHashCode();
        }
    }
}
