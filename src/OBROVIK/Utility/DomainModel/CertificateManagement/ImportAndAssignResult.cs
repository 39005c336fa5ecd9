using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.CertificateManagement
{
    /// <summary>
    /// Import certificate result model.
    /// </summary>
    [DataContract(Name = "importAndAssignResult")]
    public class ImportAndAssignResult
    {
        /// <summary>
        /// Nullable, so it stays null when protocols were never assigned.
        /// </summary>
        [DataMember(Name = "assignProtocolsResult")]
        public OperationStatusInfo? AssignProtocolsResult { get; set; }
        /// <summary>
        /// Get or set Import certificate result.
        /// </summary>
        [DataMember(Name = "importResult")]
        public List<ImportOperationResult> ImportResult { get; set; }
    }
}
