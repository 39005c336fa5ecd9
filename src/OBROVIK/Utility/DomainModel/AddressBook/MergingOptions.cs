using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.AddressBook
{
    /// <summary>
    /// Merging options for address book import.
    /// </summary>
    [DataContract(Name = "mergingOptions")]
    public enum MergingOptions
    {
        /// <summary>
        /// No option has been selected.
        /// </summary>
        None = 0,

        /// <summary>
        /// Fully overwrite existed addresses.
        /// </summary>
        FullOverwrite = 1,

        /// <summary>
        /// Smart merging option.
        /// </summary>
        SmartMerge = 2,

        /// <summary>
        /// Auto-generate address book Ids.
        /// </summary>
        AutoGenerate = 3,
    }
}
