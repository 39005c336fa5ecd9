using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    /// <summary>
    /// The model of address book submit result.
    /// </summary>
    public class SubmitResultModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubmitResultModel"/> class.
        /// </summary>
        /// <param name="executedSubOperations">
        /// The list of executed sub-operations.
        /// </param>
        public SubmitResultModel(IList<SubOperation> executedSubOperations)
        {
            // The list is stored as given, not copied, so later changes by the caller are visible
            // through ExecutedSubOperations.
            ExecutedSubOperations = executedSubOperations;
            // The status is computed once, here. Sub-operations added to the list afterwards do
            // not change OperationStatusInfo.
            OperationStatusInfo = GetStatus(executedSubOperations); 
        }

        /// <summary>
        /// Gets the status of the first sub-operation with a non-zero status.
        /// </summary>
        public OperationStatusInfo OperationStatusInfo { get; }

        /// <summary>
        /// Gets the executed sub-operations.
        /// </summary>
        public IList<SubOperation> ExecutedSubOperations { get; }

        /// <summary>
        /// This method returns the OperationStatusInfo.
        /// </summary>
        /// <param name="subOperations">
        /// Represents sub Operations
        /// </param>
        /// <returns>
        /// OperationStatusInfo
        /// </returns>
        private OperationStatusInfo GetStatus(IList<SubOperation> subOperations)
        {
            // Takes the first non-zero status in list order, so the earliest failure wins. An
            // empty list, or one where every status is zero, gives OperationStatusInfo.Empty. A
            // null list throws.
            return subOperations.FirstOrDefault(x => x.StatusInfo != OperationStatusInfo.Empty)?.StatusInfo ?? OperationStatusInfo.Empty;
        }
    }

    /// <summary>
    /// Model of TaskInfoModel.
    /// Class for manage add, edit or delete task.
    /// </summary>
    [DataContract(Name = "submitTaskInfo")]
    public class SubmitTaskInfo
    {
        /// <summary>
        /// Gets or sets task name.
        /// </summary>
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        /// <summary>
        /// Gets or sets address book submitting data.
        /// </summary>
        [DataMember(Name = "addressBookSubmittingData")]
        public AddressBookSubmittingData SubmittingData { get; set; }
    }
}
