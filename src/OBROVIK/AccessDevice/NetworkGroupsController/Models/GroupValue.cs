using OBROVIK.AccessDevice.NetworkGroupsController.Models.Enums;

namespace OBROVIK.AccessDevice.NetworkGroupsController.Models
{
    /// <summary>
    /// One network group of the device: its ID and name, its row in the device table and its
    /// access level and function restrictions.
    /// </summary>
    public sealed class GroupValue
    {
        /// <summary>
        /// Name shown for the built-in group at index 1.
        /// </summary>
        public const string PacGroupOther = "Other";

        public uint Id { get; set; }

        public string Name { get; set; }

        public int Index { get; set; }

        public bool IsOther { get; set; }

        public bool IsUser { get; set; }

        public bool IsAdministrator { get; set; }

        public bool RestrPrintBlackAndWhite { get; set; }

        public bool RestrPrintFullColor { get; set; }

        public bool RestrCopyBlackAndWhite { get; set; }

        public bool RestrCopySingleColor { get; set; }

        public bool RestrCopyFullColor { get; set; }

        public bool RestrFaxTx { get; set; }

        public bool RestrSend { get; set; }

        public bool RestrStoreInBox { get; set; }

        public bool RestrStoringInMemory { get; set; }

        public bool RestrCopyPrintDuplex { get; set; }

        public PrintCombinationRestriction RestrCopyPrintCombination { get; set; }

        public bool RestrCopyPrintEcoPrint { get; set; }
    }
}
