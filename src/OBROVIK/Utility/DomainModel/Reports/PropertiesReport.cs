/*
 * Holds one row of a device properties report, combining device identity, capability attributes, a
 * subset of page counters, firmware versions and toner levels in one flat shape.
 */
using System;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.DomainModel.Reports
{
    public class PropertiesReport
    {
        // Device fields
        public string DeviceId { get; set; }
        public DeviceAgentInformation IpAddress { get; set; }
        public string SerialNumber { get; set; }
        public string BrandName { get; set; }
        public string ModelName { get; set; }

        // Common device attributes
        public int? PrintSpeed { get; set; }
        public string EquipmentId { get; set; }
        /// <summary>
        /// The capability flags are nullable, so a device that did not report a capability keeps
        /// null rather than false.
        /// </summary>
        public bool? IsColor { get; set; }
        public bool? IsSupportDuplex { get; set; }
        public int? TotalMemory { get; set; }
        public bool? IsSupportHddSsd { get; set; }
        public bool? IsSupportStaple { get; set; }
        public bool? IsSupportPunch { get; set; }

        // Other fields
        public string HostName { get; set; }
        public string AssetNumber { get; set; }
        public string MacAddress { get; set; }
        public string SysLocation { get; set; }
        /// <summary>
        /// Status is a free string; this class gives it no fixed set of values.
        /// </summary>
        public string Status { get; set; }
        public string Description { get; set; }
        public string Tag { get; set; }
        /// <summary>
        /// DiscoveredOn is the only non-nullable timestamp here, so left unset it reads as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime DiscoveredOn { get; set; }

        // Counter fields
        public long? TotalTotal { get; set; }
        public long? TotalBlackWhiteResult { get; set; }
        public long? TotalSingleColorResult { get; set; }
        public long? TotalFullColorResult { get; set; }
        public long? TotalPrintedPagesResult { get; set; }
        public long? TotalCopierPagesResult { get; set; }
        public long? FaxBlackAndWhite { get; set; }

        public long? FullColorPrintedPagesLevel1 { get; set; }
        public long? FullColorPrintedPagesLevel2 { get; set; }
        public long? FullColorPrintedPagesLevel3 { get; set; }

        public long? TotalScannedPagesResult { get; set; }
        public long? CopierTotalScaned { get; set; }
        public long? FaxTotalScaned { get; set; }
        public long? OtherTotalScaned { get; set; }

        /// <summary>
        /// Only the Total counter of each paper size is carried, without the colour breakdown that
        /// CounterReport holds.
        /// </summary>
        public long? A3Total { get; set; }
        public long? A4Total { get; set; }
        public long? A5Total { get; set; }
        public long? B4Total { get; set; }
        public long? B5Total { get; set; }
        public long? FolioTotal { get; set; }
        public long? LedgerTotal { get; set; }
        public long? LegalTotal { get; set; }
        public long? LetterTotal { get; set; }
        public long? StatementTotal { get; set; }
        public long? Banner1Total { get; set; }
        public long? Banner2Total { get; set; }
        public long? Other1Total { get; set; }
        public long? Other2Total { get; set; }

        public long? DuplexOneSided { get; set; }
        public long? DuplexTwoSided { get; set; }

        public long? OneInOneTotal { get; set; }
        public long? TwoInOneTotal { get; set; }
        public long? FourInOneTotal { get; set; }

        /// <summary>
        /// CounterAddedTime and TonerAddedTime are separate nullable timestamps, so counter data
        /// and toner data each carry their own time and either can be missing on its own.
        /// </summary>
        public DateTime? CounterAddedTime { get; set; }

        // Firmware fields
        public string SystemFirmware { get; set; }
        /// <summary>
        /// Firmware versions are kept as raw strings, one per component, and any of them may be
        /// null.
        /// </summary>
        public string EngineFirmware { get; set; }
        public string FaxFirmwarePort1 { get; set; }
        public string FaxFirmwarePort2 { get; set; }
        public string NicFirmware { get; set; }
        public string ScannerFirmware { get; set; }
        public string PanelFirmware { get; set; }
        public string HyPasFirmware { get; set; }
        public string BrowserFirmware { get; set; }

        // Toner fields
        public int? Black { get; set; }
        /// <summary>
        /// Toner levels are nullable ints per colour, and this class sets no range on them.
        /// </summary>
        public int? Cyan { get; set; }
        public int? Yellow { get; set; }
        public int? Magenta { get; set; }
        public DateTime? TonerAddedTime { get; set; }
    }
}
