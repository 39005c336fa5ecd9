/*
 * Carries one row of a device counter report: a device's identity fields followed by its page
 * counters, all plain settable properties with no logic of their own. Every counter is a nullable
 * long, so a counter the device did not supply can stay null instead of reading as zero. Nothing
 * here computes or checks one counter against another, so a total holds whatever value is assigned
 * to it, even if that differs from the sum of its parts.
 */
using System;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.DomainModel.Reports
{
    /// <summary>
    /// Its device fields repeat those of ErrorsReport and, in part, PropertiesReport as separate
    /// declarations, so a change to one set is not carried to the others.
    /// </summary>
    public class CounterReport
    {
        // Device fields
        public long Rank { get; set; }
        public string DeviceId { get; set; }
        /// <summary>
        /// Typed as DeviceAgentInformation rather than string despite its name, so it holds
        /// whatever that type carries, not a plain address string.
        /// </summary>
        public DeviceAgentInformation IpAddress { get; set; }
        public string SerialNumber { get; set; }
        public string HostName { get; set; }
        public string AssetNumber { get; set; }
        public string BrandName { get; set; }
        public string EquipmentID { get; set; }    
        public string MacAddress { get; set; }
        public string ModelName { get; set; }
        public string SysLocation { get; set; }
        public string Description { get; set; }
        public string Tag { get; set; }

        /// <summary>
        /// DiscoveredOn is non-nullable, so left unset it reads as DateTime.MinValue, whereas
        /// CounterAddedTime can be null when no counter reading is attached.
        /// </summary>
        public DateTime DiscoveredOn { get; set; }
        public DateTime? CounterAddedTime { get; set; }


        // Counter fields
        public long? CopierBlackAndWhite { get; set; }
        /// <summary>
        /// The copier group has the same colour breakdown as the paper-size groups below but no
        /// Total of its own.
        /// </summary>
        public long? CopierFullColor { get; set; }
        public long? CopierFullColorLow { get; set; }
        public long? CopierFullColorMiddle { get; set; }
        public long? CopierFullColorHigh { get; set; }
        public long? CopierSingleColor { get; set; }

        /// <summary>
        /// The printer group has no SingleColor counter, unlike the copier group above.
        /// </summary>
        public long? PrinterBlackAndWhite { get; set; }
        public long? PrinterFullColor { get; set; }
        public long? PrinterFullColorLow { get; set; }
        public long? PrinterFullColorMiddle { get; set; }
        public long? PrinterFullColorHigh { get; set; }

        /// <summary>
        /// FaxBlackAndWhite and TotalTotal stand alone, outside any per-function or per-size group.
        /// </summary>
        public long? FaxBlackAndWhite { get; set; }
        public long? TotalTotal { get; set; }

        /// <summary>
        /// From here each paper size repeats the same seven counters in the same order:
        /// BlackAndWhite, FullColor, FullColorLow, FullColorMiddle, FullColorHigh, SingleColor and
        /// Total; a new size should follow that pattern.
        /// </summary>
        public long? A3BlackAndWhite { get; set; }
        public long? A3FullColor { get; set; }
        public long? A3FullColorLow { get; set; }
        public long? A3FullColorMiddle { get; set; }
        public long? A3FullColorHigh { get; set; }
        public long? A3SingleColor { get; set; }
        public long? A3Total { get; set; }
        public long? B4BlackAndWhite { get; set; }
        public long? B4FullColor { get; set; }
        public long? B4FullColorLow { get; set; }
        public long? B4FullColorMiddle { get; set; }
        public long? B4FullColorHigh { get; set; }
        public long? B4SingleColor { get; set; }
        public long? B4Total { get; set; }
        public long? A4BlackAndWhite { get; set; }
        public long? A4FullColor { get; set; }
        public long? A4FullColorLow { get; set; }
        public long? A4FullColorMiddle { get; set; }
        public long? A4FullColorHigh { get; set; }
        public long? A4SingleColor { get; set; }
        public long? A4Total { get; set; }
        public long? B5BlackAndWhite { get; set; }
        public long? B5FullColor { get; set; }
        public long? B5FullColorLow { get; set; }
        public long? B5FullColorMiddle { get; set; }
        public long? B5FullColorHigh { get; set; }
        public long? B5SingleColor { get; set; }
        public long? B5Total { get; set; }
        public long? A5BlackAndWhite { get; set; }
        public long? A5FullColor { get; set; }
        public long? A5FullColorLow { get; set; }
        public long? A5FullColorMiddle { get; set; }
        public long? A5FullColorHigh { get; set; }
        public long? A5SingleColor { get; set; }
        public long? A5Total { get; set; }
        public long? FolioBlackAndWhite { get; set; }
        public long? FolioFullColor { get; set; }
        public long? FolioFullColorLow { get; set; }
        public long? FolioFullColorMiddle { get; set; }
        public long? FolioFullColorHigh { get; set; }
        public long? FolioSingleColor { get; set; }
        public long? FolioTotal { get; set; }
        public long? LedgerBlackAndWhite { get; set; }
        public long? LedgerFullColor { get; set; }
        public long? LedgerFullColorLow { get; set; }
        public long? LedgerFullColorMiddle { get; set; }
        public long? LedgerFullColorHigh { get; set; }
        public long? LedgerSingleColor { get; set; }
        public long? LedgerTotal { get; set; }
        public long? LegalBlackAndWhite { get; set; }
        public long? LegalFullColor { get; set; }
        public long? LegalFullColorLow { get; set; }
        public long? LegalFullColorMiddle { get; set; }
        public long? LegalFullColorHigh { get; set; }
        public long? LegalSingleColor { get; set; }
        public long? LegalTotal { get; set; }
        public long? LetterBlackAndWhite { get; set; }
        public long? LetterFullColor { get; set; }
        public long? LetterFullColorLow { get; set; }
        public long? LetterFullColorMiddle { get; set; }
        public long? LetterFullColorHigh { get; set; }
        public long? LetterSingleColor { get; set; }
        public long? LetterTotal { get; set; }
        public long? StatementBlackAndWhite { get; set; }
        public long? StatementFullColor { get; set; }
        public long? StatementFullColorLow { get; set; }
        public long? StatementFullColorMiddle { get; set; }
        public long? StatementFullColorHigh { get; set; }
        public long? StatementSingleColor { get; set; }
        public long? StatementTotal { get; set; }
        /// <summary>
        /// Banner1, Banner2, Other1 and Other2 are numbered slots that follow the same
        /// seven-counter pattern as the named sizes.
        /// </summary>
        public long? Banner1BlackAndWhite { get; set; }
        public long? Banner1FullColor { get; set; }
        public long? Banner1FullColorLow { get; set; }
        public long? Banner1FullColorMiddle { get; set; }
        public long? Banner1FullColorHigh { get; set; }
        public long? Banner1SingleColor { get; set; }
        public long? Banner1Total { get; set; }
        public long? Banner2BlackAndWhite { get; set; }
        public long? Banner2FullColor { get; set; }
        public long? Banner2FullColorLow { get; set; }
        public long? Banner2FullColorMiddle { get; set; }
        public long? Banner2FullColorHigh { get; set; }
        public long? Banner2SingleColor { get; set; }
        public long? Banner2Total { get; set; }
        public long? Other1BlackAndWhite { get; set; }
        public long? Other1FullColor { get; set; }
        public long? Other1FullColorLow { get; set; }
        public long? Other1FullColorMiddle { get; set; }
        public long? Other1FullColorHigh { get; set; }
        public long? Other1SingleColor { get; set; }
        public long? Other1Total { get; set; }
        public long? Other2BlackAndWhite { get; set; }
        public long? Other2FullColor { get; set; }
        public long? Other2FullColorLow { get; set; }
        public long? Other2FullColorMiddle { get; set; }
        public long? Other2FullColorHigh { get; set; }
        public long? Other2SingleColor { get; set; }
        public long? Other2Total { get; set; }
        /// <summary>
        /// From here the counters are grouped by output style rather than paper size: simplex and
        /// duplex, pages per sheet, and scanning.
        /// </summary>
        public long? SimplexTotal { get; set; }
        /// <summary>
        /// DuplexOneSided and DuplexTwoSided are stored next to DuplexTotal, and no relation
        /// between the three is enforced here.
        /// </summary>
        public long? DuplexOneSided { get; set; }
        public long? DuplexTwoSided { get; set; }
        public long? DuplexTotal { get; set; }
        /// <summary>
        /// OneInOneTotal, TwoInOneTotal and FourInOneTotal count by pages per sheet and have no
        /// colour breakdown.
        /// </summary>
        public long? OneInOneTotal { get; set; }
        public long? TwoInOneTotal { get; set; }
        public long? FourInOneTotal { get; set; }
        /// <summary>
        /// Scan counters are split by source into copier, fax and other, with
        /// TotalScannedPagesResult kept as a separate overall figure further down.
        /// </summary>
        public long? CopierTotalScaned { get; set; }
        public long? FaxTotalScaned { get; set; }
        public long? OtherTotalScaned { get; set; }
        /// <summary>
        /// The properties ending in Result are overall figures held apart from the per-size and
        /// per-function counters; this class does not derive them from those counters.
        /// </summary>
        public long? TotalBlackWhiteResult { get; set; }
        public long? TotalCopierPagesResult { get; set; }
        public long? TotalFullColorResult { get; set; }
        /// <summary>
        /// Three numbered levels of full-colour printed pages, kept separate from the Low, Middle
        /// and High counters above with no link between them in this class.
        /// </summary>
        public long? FullColorPrintedPagesLevel1 { get; set; }
        public long? FullColorPrintedPagesLevel2 { get; set; }
        public long? FullColorPrintedPagesLevel3 { get; set; }
        public long? TotalSingleColorResult { get; set; }
        public long? TotalPrintedPagesResult { get; set; }
        public long? TotalScannedPagesResult { get; set; }
    }
}
