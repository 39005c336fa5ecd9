using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    /// <summary>
    /// Domain model represents atomic operation.
    /// Represents address book item submitting result.
    /// </summary>
    public class SubOperation
    {
        /// <summary>
        /// Gets sub-operation type.
        /// </summary>
        public SubOperationType Type { get; }

        /// <summary>
        /// Gets sub operation result.
        /// </summary>
        public OperationStatusInfo StatusInfo { get; }

        /// <summary>
        /// Gets identifier of manipulated address book item.
        /// </summary>
        public int ItemId { get; }

        /// <summary>
        /// Gets the name of manipulated address book item.
        /// </summary>
        public string ItemName { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubOperation"/> class.
        /// </summary>
        /// <param name="type">
        /// Type of operation: creating, updating or deletion.
        /// </param>
        /// <param name="statusInfo">
        /// Address book item submitting result.
        /// </param>
        /// <param name="itemId">
        /// Id of address book item.
        /// </param>
        /// <param name="itemName">
        /// Name of address book item.
        /// </param>
        public SubOperation(
            SubOperationType type,
            OperationStatusInfo statusInfo,
            int itemId,
            string itemName)
        {
            // All members are get-only, so a sub-operation result cannot change after
            // construction.
            this.Type = type;
            this.StatusInfo = statusInfo;
            this.ItemId = itemId;
            // The item name is stored alongside the id so that a result can still be reported once
            // the item has been deleted or renumbered.
            this.ItemName = itemName;
        }
    }
}
