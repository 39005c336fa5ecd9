/*
 * Extends Toners with consumable coverage figures for a period. For each function (total, copy,
 * printer and fax), it holds an average and a usage value per color channel. Black is split
 * further into total, color and monochrome figures. It also carries a color flag, one
 * unknown-toner flag per color, and a list of general consumables. Every figure is nullable, so a
 * missing value stays null instead of reading as zero.
 */
namespace OBROVIK.Utility.DomainModel.Device
{
    using OBROVIK.Utility.DomainModel.Consumables.TMMSHttpInterface;
    using System.Runtime.Serialization;

    /// <summary>
    /// The contract name is deviceConsumablesCoverage, not the class name, so payloads use that
    /// name.
    /// </summary>
    [DataContract(Name = "deviceConsumablesCoverage")]
    public class TonersGateway : Toners
    {
        /// <summary>
        /// These are public constants, so their values are copied into any code that uses them at
        /// compile time, and changing one means rebuilding that code. No property in this class is
        /// typed or set to these values.
        /// </summary>
        public const int WASTE_TONER_NORMAL_LEVEL = -3;
        public const int WASTE_TONER_NEAR_FULL_LEVEL = -1;
        public const int WASTE_TONER_FULL_LEVEL = 0;

        /// <summary>
        /// Assigns nothing, so every member starts as null.
        /// </summary>
        public TonersGateway()
        {
        }

        /// <summary>
        /// Stored as long? rather than DateTime, so the unit and starting point come from whatever
        /// fills these two values.
        /// </summary>
        [DataMember(Name = "periodStartDate")]
        public long? PeriodStartDate { get; set; }

        [DataMember(Name = "periodEndDate")]
        public long? PeriodEndDate { get; set; }

        /// <summary>
        /// Black comes in three pairs (total, color and monochrome), while cyan, magenta and yellow
        /// each have one pair; the copy, printer and fax groups repeat this layout.
        /// </summary>
        [DataMember(Name = "totalBlackTotalAvg")]
        public long? TotalBlackTotalAvg { get; set; }

        [DataMember(Name = "totalBlackTotalUsage")]
         public long? TotalBlackTotalUsage { get; set; }

        [DataMember(Name = "totalBlackColorAvg")]
        public long? TotalBlackColorAvg { get; set; }

        [DataMember(Name = "totalBlackColorUsage")]
        public long? TotalBlackColorUsage { get; set; }

        [DataMember(Name = "totalBlackMonochromeAvg")]
         public long? TotalBlackMonochromeAvg { get; set; }

        [DataMember(Name = "totalBlackMonochromeUsage")]
         public long? TotalBlackMonochromeUsage { get; set; }

        [DataMember(Name = "totalCyanAvg")]
         public long? TotalCyanAvg { get; set; }

        [DataMember(Name = "totalCyanUsage")]
         public long? TotalCyanUsage { get; set; }

        [DataMember(Name = "totalMagentaAvg")]
         public long? TotalMagentaAvg { get; set; }

        [DataMember(Name = "totalMagentaUsage")]
         public long? TotalMagentaUsage { get; set; }

        [DataMember(Name = "totalYellowAvg")]
         public long? TotalYellowAvg { get; set; }

        [DataMember(Name = "totalYellowUsage")]
         public long? TotalYellowUsage { get; set; }

        /// <summary>
        /// The copy group mirrors the total group member for member, with a copy prefix on each
        /// wire name.
        /// </summary>
        [DataMember(Name = "copyBlackTotalAvg")]
         public long? CopyBlackTotalAvg { get; set; }

        [DataMember(Name = "copyBlackTotalUsage")]
         public long? CopyBlackTotalUsage { get; set; }

        [DataMember(Name = "copyBlackColorAvg")]
         public long? CopyBlackColorAvg { get; set; }

        [DataMember(Name = "copyBlackColorUsage")]
         public long? CopyBlackColorUsage { get; set; }

        [DataMember(Name = "copyBlackMonochromeAvg")]
         public long? CopyBlackMonochromeAvg { get; set; }

        [DataMember(Name = "copyBlackMonochromeUsage")]
         public long? CopyBlackMonochromeUsage { get; set; }

        [DataMember(Name = "copyCyanAvg")]
         public long? CopyCyanAvg { get; set; }

        [DataMember(Name = "copyCyanUsage")]
         public long? CopyCyanUsage { get; set; }

        [DataMember(Name = "copyMagentaAvg")]
         public long? CopyMagentaAvg { get; set; }

        [DataMember(Name = "copyMagentaUsage")]
         public long? CopyMagentaUsage { get; set; }

        [DataMember(Name = "copyYellowAvg")]
         public long? CopyYellowAvg { get; set; }

        [DataMember(Name = "copyYellowUsage")]
         public long? CopyYellowUsage { get; set; }

        /// <summary>
        /// The printer group repeats the same fourteen members with a printer prefix.
        /// </summary>
        [DataMember(Name = "printerBlackTotalAvg")]
         public long? PrinterBlackTotalAvg { get; set; }

        [DataMember(Name = "printerBlackTotalUsage")]
         public long? PrinterBlackTotalUsage { get; set; }

        [DataMember(Name = "printerBlackColorAvg")]
         public long? PrinterBlackColorAvg { get; set; }

        [DataMember(Name = "printerBlackColorUsage")]
         public long? PrinterBlackColorUsage { get; set; }

        [DataMember(Name = "printerBlackMonochromeAvg")]
         public long? PrinterBlackMonochromeAvg { get; set; }

        [DataMember(Name = "printerBlackMonochromeUsage")]
         public long? PrinterBlackMonochromeUsage { get; set; }

        [DataMember(Name = "printerCyanAvg")]
         public long? PrinterCyanAvg { get; set; }

        [DataMember(Name = "printerCyanUsage")]
         public long? PrinterCyanUsage { get; set; }

        [DataMember(Name = "printerMagentaAvg")]
         public long? PrinterMagentaAvg { get; set; }

        [DataMember(Name = "printerMagentaUsage")]
         public long? PrinterMagentaUsage { get; set; }

        [DataMember(Name = "printerYellowAvg")]
         public long? PrinterYellowAvg { get; set; }

        [DataMember(Name = "printerYellowUsage")]
         public long? PrinterYellowUsage { get; set; }

        /// <summary>
        /// The fax group repeats the same fourteen members with a fax prefix.
        /// </summary>
        [DataMember(Name = "faxBlackTotalAvg")]
         public long? FaxBlackTotalAvg { get; set; }

        [DataMember(Name = "faxBlackTotalUsage")]
         public long? FaxBlackTotalUsage { get; set; }

        [DataMember(Name = "faxBlackColorAvg")]
         public long? FaxBlackColorAvg { get; set; }

        [DataMember(Name = "faxBlackColorUsage")]
         public long? FaxBlackColorUsage { get; set; }

        [DataMember(Name = "faxBlackMonochromeAvg")]
         public long? FaxBlackMonochromeAvg { get; set; }

        [DataMember(Name = "faxBlackMonochromeUsage")]
         public long? FaxBlackMonochromeUsage { get; set; }

        [DataMember(Name = "faxCyanAvg")]
         public long? FaxCyanAvg { get; set; }

        [DataMember(Name = "faxCyanUsage")]
         public long? FaxCyanUsage { get; set; }

        [DataMember(Name = "faxMagentaAvg")]
         public long? FaxMagentaAvg { get; set; }

        [DataMember(Name = "faxMagentaUsage")]
         public long? FaxMagentaUsage { get; set; }

        [DataMember(Name = "faxYellowAvg")]
         public long? FaxYellowAvg { get; set; }

        [DataMember(Name = "faxYellowUsage")]
         public long? FaxYellowUsage { get; set; }

        /// <summary>
        /// Nullable, so an unknown color capability stays null instead of defaulting to false.
        /// </summary>
        [DataMember(Name = "isColor")]
         public bool? IsColor { get; set; }

        /// <summary>
        /// One flag per color; there are four in all. Null means nothing was reported for that
        /// color.
        /// </summary>
        [DataMember(Name = "isTonerUnknownBlack")]
         public bool? IsTonerUnknownBlack { get; set; }

        [DataMember(Name = "isTonerUnknownCyan")]
         public bool? IsTonerUnknownCyan { get; set; }

        [DataMember(Name = "isTonerUnknownYellow")]
         public bool? IsTonerUnknownYellow { get; set; }

        [DataMember(Name = "isTonerUnknownMagenta")]
         public bool? IsTonerUnknownMagenta { get; set; }

        /// <summary>
        /// The wire name is the singular generalConsumable, even though the property name is
        /// plural.
        /// </summary>
        [DataMember(Name = "generalConsumable")]
         public System.Collections.Generic.IEnumerable<GeneralConsumable> GeneralConsumables { get; set; }
    }
}
