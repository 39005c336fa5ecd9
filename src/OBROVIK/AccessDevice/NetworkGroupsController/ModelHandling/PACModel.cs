/*
 * Describes one model record from the configuration. It holds the model's name, type, protocol,
 * group limit and print, copy, fax, send and storage capability flags. IsGroupsSupported is the
 * only logic, and it reads MaxGroups.
 */
namespace OBROVIK.AccessDevice.NetworkGroupsController.ModelHandling
{
    /// <summary>
    ///     Define XML structure of record into PACController's config file
    /// </summary>
    public sealed class PACModel
    {
        /// <summary>
        /// Any positive MaxGroups counts as support. Zero or a negative value, such as -1, returns
        /// false.
        /// </summary>
        public bool IsGroupsSupported()
        {
            return MaxGroups > 0;
        }

        public string ModelName { get; set; }

        public string ModelType { get; set; }

        public int MaxGroups { get; set; }

        public bool Color { get; set; }

        public bool CheckBRAVALIAVersion { get; set; }

        public PACControllerType ProtocolType { get; set; }

        public bool SupportPrintBlackAndWhite { get; set; }

        public bool SupportPrintFullColor { get; set; }
        public bool SupportCopyBlackAndWhite { get; set; }

        public bool SupportCopySingleColor { get; set; }

        public bool SupportCopyFullColor { get; set; }

        public bool SupportFaxTx { get; set; }

        public bool SupportSend { get; set; }

        public bool SupportStoreInBox { get; set; }

        public bool SupportStoringInMemory { get; set; }

        public bool SupportCopyDuplex { get; set; }

        public bool SupportCopyCombination { get; set; }

        public bool SupportCopyEcoPrint { get; set; }
    }
}
