/*
 * Carries a wide set of device counters as nullable 64-bit integers, on top of whatever
 * DeviceCounters defines. The type holds no logic: every property is an auto-property tagged with
 * a camelCase DataMember name, and data-contract serialization uses that name as the key instead
 * of the property name. Nothing ties one counter to another, so a Sum or Total value is never
 * computed from its parts, and properties can be set in any order. A null value stays distinct
 * from a count of 0.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device {

    /// <summary>
    /// Derives from DeviceCounters, so an instance can be passed wherever the base type is expected
    /// while also carrying the counters declared here.
    /// </summary>
    public class DeviceCountersGateway : DeviceCounters {

        #region Properties
        /// <summary>
        /// Each counter is long? rather than int, so a count above 2,147,483,647 still fits, and
        /// null can mark a counter that was never set, apart from a real 0.
        /// </summary>
        [DataMember(Name = "copierSum")]
        public long? CopierSum { get; set; }

        [DataMember(Name = "copierTwoColor")]
        public long? CopierTwoColor { get; set; }

        [DataMember(Name = "printerSum")]
        public long? PrinterSum { get; set; }

        [DataMember(Name = "printerTwoColor")]
        public long? PrinterTwoColor { get; set; }

        [DataMember(Name = "printerSingleColor")]
        public long? PrinterSingleColor { get; set; }

        /// <summary>
        /// FaxTotal and FaxSum are separate fields with no relation enforced here; one may be set
        /// while the other stays null.
        /// </summary>
        [DataMember(Name = "faxTotal")]
        public long? FaxTotal { get; set; }

        [DataMember(Name = "faxSum")]
        public long? FaxSum { get; set; }

        [DataMember(Name = "otherTotal")]
        public long? OtherTotal { get; set; }

        [DataMember(Name = "otherBlackAndWhite")]
        public long? OtherBlackAndWhite { get; set; }

        [DataMember(Name = "otherSum")]
        public long? OtherSum { get; set; }

        [DataMember(Name = "otherFullColor")]
        public long? OtherFullColor { get; set; }

        [DataMember(Name = "otherTwoColor")]
        public long? OtherTwoColor { get; set; }

        [DataMember(Name = "otherSingleColor")]
        public long? OtherSingleColor { get; set; }

        /// <summary>
        /// TotalSum is stored as given; it is not recomputed from CopierSum, PrinterSum, FaxSum or
        /// OtherSum, so those values need not add up to it.
        /// </summary>
        [DataMember(Name = "totalSum")]
        public long? TotalSum { get; set; }

        [DataMember(Name = "totalTwoColor")]
        public long? TotalTwoColor { get; set; }

        /// <summary>
        /// TotalLow, TotalMiddle and TotalHigh are three independent fields; the class keeps no
        /// rule that they add up to any other total.
        /// </summary>
        [DataMember(Name = "totalLow")]
        public long? TotalLow { get; set; }

        [DataMember(Name = "totalMiddle")]
        public long? TotalMiddle { get; set; }

        [DataMember(Name = "totalHigh")]
        public long? TotalHigh { get; set; }

        /// <summary>
        /// The Large-prefixed counters repeat the six suffixes of the Other group (Total,
        /// BlackAndWhite, Sum, FullColor, TwoColor, SingleColor).
        /// </summary>
        [DataMember(Name = "largeTotal")]
        public long? LargeTotal { get; set; }

        [DataMember(Name = "largeBlackAndWhite")]
        public long? LargeBlackAndWhite { get; set; }

        [DataMember(Name = "largeSum")]
        public long? LargeSum { get; set; }

        [DataMember(Name = "largeFullColor")]
        public long? LargeFullColor { get; set; }

        [DataMember(Name = "largeTwoColor")]
        public long? LargeTwoColor { get; set; }

        [DataMember(Name = "largeSingleColor")]
        public long? LargeSingleColor { get; set; }

        [DataMember(Name = "duplexLarge")]
        public long? DuplexLarge { get; set; }

        [DataMember(Name = "duplexDoubleClick")]
        public long? DuplexDoubleClick { get; set; }

        /// <summary>
        /// Scanned-prefixed counters run from here to ScannedTotalSum; each wire name is its
        /// property name with a lowercase first letter.
        /// </summary>
        [DataMember(Name = "scannedCopierBlackAndWhite")]
        public long? ScannedCopierBlackAndWhite { get; set; }

        [DataMember(Name = "scannedCopierSum")]
        public long? ScannedCopierSum { get; set; }

        [DataMember(Name = "scannedFaxBlackAndWhite")]
        public long? ScannedFaxBlackAndWhite { get; set; }

        [DataMember(Name = "scannedFaxSum")]
        public long? ScannedFaxSum { get; set; }

        [DataMember(Name = "scannedEmailTotal")]
        public long? ScannedEmailTotal { get; set; }

        [DataMember(Name = "scannedEmailBlackAndWhite")]
        public long? ScannedEmailBlackAndWhite { get; set; }

        [DataMember(Name = "scannedEmailSum")]
        public long? ScannedEmailSum { get; set; }

        [DataMember(Name = "scannedNetTotal")]
        public long? ScannedNetTotal { get; set; }

        [DataMember(Name = "scannedNetBlackAndWhite")]
        public long? ScannedNetBlackAndWhite { get; set; }

        [DataMember(Name = "scannedNetSum")]
        public long? ScannedNetSum { get; set; }

        [DataMember(Name = "scannedTotalBlackAndWhite")]
        public long? ScannedTotalBlackAndWhite { get; set; }

        [DataMember(Name = "scannedTotalSum")]
        public long? ScannedTotalSum { get; set; }

        /// <summary>
        /// Usage print counters reuse the same six suffixes; the usage scan counters below have
        /// only Total, BlackAndWhite and Sum.
        /// </summary>
        [DataMember(Name = "usagePrintTotal")]
        public long? UsagePrintTotal { get; set; }

        [DataMember(Name = "usagePrintBlackAndWhite")]
        public long? UsagePrintBlackAndWhite { get; set; }

        [DataMember(Name = "usagePrintSum")]
        public long? UsagePrintSum { get; set; }

        [DataMember(Name = "usagePrintFullColor")]
        public long? UsagePrintFullColor { get; set; }

        [DataMember(Name = "usagePrintTwoColor")]
        public long? UsagePrintTwoColor { get; set; }

        [DataMember(Name = "usagePrintSingleColor")]
        public long? UsagePrintSingleColor { get; set; }

        [DataMember(Name = "usageScanTotal")]
        public long? UsageScanTotal { get; set; }

        [DataMember(Name = "usageScanBlackAndWhite")]
        public long? UsageScanBlackAndWhite { get; set; }

        [DataMember(Name = "usageScanSum")]
        public long? UsageScanSum { get; set; }

        [DataMember(Name = "usageProfessionalTotal")]
        public long? UsageProfessionalTotal { get; set; }

        [DataMember(Name = "usageProfessionalAccentTotal")]
        public long? UsageProfessionalAccentTotal { get; set; }

        [DataMember(Name = "usageOfficeTotal")]
        public long? UsageOfficeTotal { get; set; }

        [DataMember(Name = "usageOfficeAccentTotal")]
        public long? UsageOfficeAccentTotal { get; set; }

        [DataMember(Name = "otherDevelopTotal")]
        public long? OtherDevelopTotal { get; set; }

        [DataMember(Name = "otherDevelopBlackAndWhite")]
        public long? OtherDevelopBlackAndWhite { get; set; }

        [DataMember(Name = "otherDevelopSum")]
        public long? OtherDevelopSum { get; set; }

        [DataMember(Name = "otherStapleTotal")]
        public long? OtherStapleTotal { get; set; }

        /// <summary>
        /// OtherDoubleClick counters repeat the six-suffix pattern again. Renaming a property
        /// leaves its wire name unchanged, but changing a DataMember Name changes the key that
        /// serialized data must use.
        /// </summary>
        [DataMember(Name = "otherDoubleClickTotal")]
        public long? OtherDoubleClickTotal { get; set; }

        [DataMember(Name = "otherDoubleClickBlackAndWhite")]
        public long? OtherDoubleClickBlackAndWhite { get; set; }

        [DataMember(Name = "otherDoubleClickSum")]
        public long? OtherDoubleClickSum { get; set; }

        [DataMember(Name = "otherDoubleClickFullColor")]
        public long? OtherDoubleClickFullColor { get; set; }

        [DataMember(Name = "otherDoubleClickTwoColor")]
        public long? OtherDoubleClickTwoColor { get; set; }

        [DataMember(Name = "otherDoubleClickSingleColor")]
        public long? OtherDoubleClickSingleColor { get; set; }

        [DataMember(Name = "otherFaxSendTotal")]
        public long? OtherFaxSendTotal { get; set; }

        [DataMember(Name = "otherFaxReceiveTotal")]
        public long? OtherFaxReceiveTotal { get; set; }

        [DataMember(Name = "otherConfigurationTotal")]
        public long? OtherConfigurationTotal { get; set; }

        /// <summary>
        /// Stored as long? like the rest, so this value can only be a whole number, with no
        /// fractional part.
        /// </summary>
        [DataMember(Name = "otherLinearFeetTotal")]
        public long? OtherLinearFeetTotal { get; set; }

        /// <summary>
        /// LifeCountTotal and ColorLifeCountTotal share names with properties of
        /// DeviceLifeCounters, but this class does not derive from it and nothing here copies
        /// values between the two.
        /// </summary>
        [DataMember(Name = "lifeCountTotal")]
        public long? LifeCountTotal { get; set; }

        [DataMember(Name = "colorLifeCountTotal")]
        public long? ColorLifeCountTotal { get; set; }
        #endregion Properties

    }

}
