/*
 * Reports progress of a package import: a task status result plus counts of successful, skipped
 * and failed items and a total. StatusResult is serialized under the contract name
 * taskStatusResult.
 */
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.SCEPCertificates.Package
{
    [DataContract(Name = "importPackageStatus")]
    public class ImportPackageStatus
    {
        [DataMember(Name = "taskStatusResult")]
        public TaskStatusResult StatusResult { get; set; }

        [DataMember(Name = "successful")]
        public int Successful { get; set; }

        [DataMember(Name = "skipped")]
        public int Skipped { get; set; }

        [DataMember(Name = "failed")]
        public int Failed { get; set; }

        [DataMember(Name = "total")]
        public int Total { get; set; }
    }
}
