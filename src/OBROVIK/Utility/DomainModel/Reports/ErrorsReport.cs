/*
 * Holds one row of a device errors report: the same device identity fields as the counter report,
 * followed by per-device counts of error conditions.
 */
using System;
using OBROVIK.Utility.DomainModel.Device;

namespace OBROVIK.Utility.DomainModel.Reports
{
    public class ErrorsReport
    {
        // Device fields
        public long Rank { get; set; }
        public string DeviceId { get; set; }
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
        /// DiscoveredOn is not nullable, so left unset it reads as DateTime.MinValue.
        /// </summary>
        public DateTime DiscoveredOn { get; set; }

        // Errors Fields
        public int PaperJamCount { get; set; }
        /// <summary>
        /// Each count is a non-nullable int, so a condition with no data reads as zero and cannot
        /// be told apart from a device that reported none.
        /// </summary>
        public int CoverOpenCount { get; set; }
        public int TonerLowCount { get; set; }
        public int TonerEmptyCount { get; set; }
        public int LowPaperCount { get; set; }
        public int NoPaperCount { get; set; }
        public int WasteTonerAlmostFullCount { get; set; }
        public int WasteTonerFullCount { get; set; }
        public int CallForServiceCount { get; set; }
        public int MkChangeCount { get; set; }
    }
}
