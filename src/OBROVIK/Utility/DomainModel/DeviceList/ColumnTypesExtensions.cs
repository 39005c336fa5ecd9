/*
 * Bridges the device-list column enum to the search column enum and checks filter text per column.
 * A static constructor reads the ColumnSupported attribute from the ColumnsTypes members once,
 * before the class is first used, into a shared lookup table. RemoveUnsupported consults that
 * table to trim a column list to one feature set. GetSearchExpressionColumn translates a column by
 * member name and throws for any column it has no case for. IsValid picks a FilterValueValidator
 * check by the column's data kind and accepts anything for columns it does not list.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.DomainModel.Search;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    public static class ColumnTypesExtensions
    {
        /// <summary>
        /// Maps each attributed column to the feature sets that support it. It is written only by
        /// the static constructor and only read afterwards. Columns without the attribute have no
        /// entry at all, which RemoveUnsupported treats as supported under every feature set.
        /// </summary>
        private static readonly Dictionary<ColumnsTypes, FeatureSet[]> ColumnsSupportedFeatures = new Dictionary<ColumnsTypes, FeatureSet[]>();

        /// <summary>
        /// Runs once before the first member of this class is used, so the table is complete by the
        /// time any extension method reads it.
        /// </summary>
        static ColumnTypesExtensions()
        {
            // GetFields returns the public fields of the enum type, which include one static field
            // per member; fields without the attribute fail the count check below and are skipped.
            foreach (var field in typeof (ColumnsTypes).GetFields())
            {
                var attributes = field.GetCustomAttributes(typeof (ColumnSupportedAttribute), false);
                // AllowMultiple is false on the attribute, so a field carries at most one;
                // requiring exactly one also filters out unattributed fields.
                if (attributes != null && attributes.Length == 1)
                {
                    // Enum members are static fields, so the value is read with a null target.
                    var value = (ColumnsTypes) field.GetValue(null);
                    var attribute = (ColumnSupportedAttribute) attributes[0];
                    // This is an empty array when the attribute was applied with no arguments.
                    var features = attribute.FeatureSet;
                    // Indexer assignment rather than Add means two members sharing one numeric
                    // value do not throw; the field read later wins.
                    ColumnsSupportedFeatures[value] = features;
                }
            }
        }

        /// <summary>
        /// Translates a column to the search column of the same member name. Matching is by case
        /// label, not by numeric value, so the two enums may number their members differently. For
        /// example, ColumnsTypes.Hostname returns SearchColumnTypes.Hostname.
        /// </summary>
        public static SearchColumnTypes GetSearchExpressionColumn(this ColumnsTypes searchColumn)
        {
            switch (searchColumn)
            {
                case ColumnsTypes.Addressbook:
                    return SearchColumnTypes.Addressbook;
                case ColumnsTypes.AssetNumber:
                    return SearchColumnTypes.AssetNumber;
                case ColumnsTypes.BlackAndWhiteprintedpages:
                    return SearchColumnTypes.BlackAndWhiteprintedpages;
                case ColumnsTypes.Browserfirmware:
                    return SearchColumnTypes.Browserfirmware;
                case ColumnsTypes.ColorBlackAndWhite:
                    return SearchColumnTypes.ColorBlackAndWhite;
                case ColumnsTypes.Copierprintedpages:
                    return SearchColumnTypes.Copierprintedpages;
                case ColumnsTypes.Copierscannedpages:
                    return SearchColumnTypes.Copierscannedpages;
                case ColumnsTypes.Description:
                    return SearchColumnTypes.Description;
                case ColumnsTypes.Documentbox:
                    return SearchColumnTypes.Documentbox;
                case ColumnsTypes.Duplex:
                    return SearchColumnTypes.Duplex;
                case ColumnsTypes.FAX:
                    return SearchColumnTypes.FAX;
                case ColumnsTypes.FAXfirmwarePort1:
                    return SearchColumnTypes.FAXfirmwarePort1;
                case ColumnsTypes.FAXfirmwarePort2:
                    return SearchColumnTypes.FAXfirmwarePort2;
                case ColumnsTypes.FAXscannedpages:
                    return SearchColumnTypes.FAXscannedpages;
                case ColumnsTypes.FAXiFAXprintedpages:
                    return SearchColumnTypes.FAXiFAXprintedpages;
                case ColumnsTypes.Fullcolorprintedpages:
                    return SearchColumnTypes.Fullcolorprintedpages;
                case ColumnsTypes.FullcolorprintedpagesLevel1:
                    return SearchColumnTypes.FullcolorprintedpagesLevel1;
                case ColumnsTypes.FullcolorprintedpagesLevel2:
                    return SearchColumnTypes.FullcolorprintedpagesLevel2;
                case ColumnsTypes.FullcolorprintedpagesLevel3:
                    return SearchColumnTypes.FullcolorprintedpagesLevel3;
                case ColumnsTypes.HDDSSD:
                    return SearchColumnTypes.HDDSSD;
                case ColumnsTypes.Hostname:
                    return SearchColumnTypes.Hostname;
                case ColumnsTypes.HYPASEMDAPI:
                    return SearchColumnTypes.HYPASEMDAPI;
                case ColumnsTypes.IPAddress:
                    return SearchColumnTypes.IPAddress;
                case ColumnsTypes.Joblog:
                    return SearchColumnTypes.Joblog;
                case ColumnsTypes.Location:
                    return SearchColumnTypes.Location;
                case ColumnsTypes.MACaddress:
                    return SearchColumnTypes.MACaddress;
                case ColumnsTypes.Modelname:
                    return SearchColumnTypes.Modelname;
                case ColumnsTypes.NICfirmware:
                    return SearchColumnTypes.NICfirmware;
                case ColumnsTypes.Otherscannedpages:
                    return SearchColumnTypes.Otherscannedpages;
                case ColumnsTypes.Panelfirmware:
                    return SearchColumnTypes.Panelfirmware;
                case ColumnsTypes.Printspeed:
                    return SearchColumnTypes.Printspeed;
                case ColumnsTypes.Printerprintedpages:
                    return SearchColumnTypes.Printerprintedpages;
                case ColumnsTypes.Punch:
                    return SearchColumnTypes.Punch;
                case ColumnsTypes.Scan:
                    return SearchColumnTypes.Scan;
                case ColumnsTypes.Scannerfirmware:
                    return SearchColumnTypes.Scannerfirmware;
                case ColumnsTypes.SerialNumber:
                    return SearchColumnTypes.SerialNumber;
                case ColumnsTypes.SingleColorprintedpages:
                    return SearchColumnTypes.SingleColorprintedpages;
                case ColumnsTypes.Staple:
                    return SearchColumnTypes.Staple;
                case ColumnsTypes.Status:
                    return SearchColumnTypes.Status;
                case ColumnsTypes.Systemfirmware:
                    return SearchColumnTypes.Systemfirmware;
                case ColumnsTypes.TonerlevelBlack:
                    return SearchColumnTypes.TonerlevelBlack;
                case ColumnsTypes.TonerlevelCyan:
                    return SearchColumnTypes.TonerlevelCyan;
                case ColumnsTypes.TonerlevelYellow:
                    return SearchColumnTypes.TonerlevelYellow;
                case ColumnsTypes.TonerlevelMagenta:
                    return SearchColumnTypes.TonerlevelMagenta;
                case ColumnsTypes.TonerlevelBlack2:
                    return SearchColumnTypes.TonerlevelBlack2;
                case ColumnsTypes.TonerlevelCyan2:
                    return SearchColumnTypes.TonerlevelCyan2;
                case ColumnsTypes.TonerlevelYellow2:
                    return SearchColumnTypes.TonerlevelYellow2;
                case ColumnsTypes.TonerlevelMagenta2:
                    return SearchColumnTypes.TonerlevelMagenta2;
                case ColumnsTypes.TotalMemory:
                    return SearchColumnTypes.TotalMemory;
                case ColumnsTypes.Totalprintedpages:
                    return SearchColumnTypes.Totalprintedpages;
                case ColumnsTypes.Totalscannedpages:
                    return SearchColumnTypes.Totalscannedpages;
                case ColumnsTypes.Userlist:
                    return SearchColumnTypes.Userlist;
                case ColumnsTypes.DiscoveredOn:
                    return SearchColumnTypes.DiscoveredOn;
                case ColumnsTypes.TonerPrediction:
                    return SearchColumnTypes.TonerPrediction;
                case ColumnsTypes.Toner2Prediction:
                    return SearchColumnTypes.Toner2Prediction;
                case ColumnsTypes.Tags:
                    return SearchColumnTypes.Tags;
                case ColumnsTypes.EngineFirmware:
                    return SearchColumnTypes.EngineFirmware;
                case ColumnsTypes.ServerUrl:
                    return SearchColumnTypes.ServerUrl;
                case ColumnsTypes.ManagementStatus:
                    return SearchColumnTypes.ManagementStatus;
                case ColumnsTypes.BrandName:
                    return SearchColumnTypes.BrandName;
                case ColumnsTypes.CertificateEnrolled:
                    return SearchColumnTypes.CertificateEnrolled;
                case ColumnsTypes.LastSeen:
                    return SearchColumnTypes.LastSeen;
                case ColumnsTypes.SecurityKit:
                    return SearchColumnTypes.SecurityKit;
                case ColumnsTypes.DocumentGuardKit:
                    return SearchColumnTypes.DocumentGuardKit;
                case ColumnsTypes.InternetFaxKit:
                    return SearchColumnTypes.InternetFaxKit;
                case ColumnsTypes.IcCardAuthenticationKit:
                    return SearchColumnTypes.IcCardAuthenticationKit;
                case ColumnsTypes.ThinprintKit:
                    return SearchColumnTypes.ThinprintKit;
                case ColumnsTypes.PrinterEmulationKit:
                    return SearchColumnTypes.PrinterEmulationKit;
                case ColumnsTypes.SecurityKitF:
                    return SearchColumnTypes.SecurityKitF;
                case ColumnsTypes.SearchablePdfKit:
                    return SearchColumnTypes.SearchablePdfKit;
                case ColumnsTypes.Fips1402IpSecKit:
                    return SearchColumnTypes.Fips1402IpSecKit;
                // Only the second-set remaining-day columns are mapped here.
                // BlackTonerRemainingDays, CyanTonerRemainingDays, YellowTonerRemainingDays,
                // MagentaTonerRemainingDays, AverageTonerLevel and AverageToner2Level have no case
                // and reach the default.
                case ColumnsTypes.Black2TonerRemainingDays:
                    return SearchColumnTypes.Black2TonerRemainingDays;
                case ColumnsTypes.Cyan2TonerRemainingDays:
                    return SearchColumnTypes.Cyan2TonerRemainingDays;
                case ColumnsTypes.Yellow2TonerRemainingDays:
                    return SearchColumnTypes.Yellow2TonerRemainingDays;
                case ColumnsTypes.Magenta2TonerRemainingDays:
                    return SearchColumnTypes.Magenta2TonerRemainingDays;
                // Any column without a case throws ArgumentOutOfRangeException, naming the
                // parameter and carrying the value, so callers may pass only the columns listed
                // above.
                default:
                    throw new ArgumentOutOfRangeException("searchColumn", searchColumn, null);
            }
        }

        /// <summary>
        /// Checks filter text against the data kind of the column by delegating to
        /// FilterValueValidator; the outcome depends only on the column and the text.
        /// </summary>
        public static bool IsValid(this ColumnsTypes property, string value)
        {
            switch (property)
            {
                // Yes/No columns: only the exact strings "Yes" and "No" pass.
                case ColumnsTypes.Addressbook:
                case ColumnsTypes.ColorBlackAndWhite:
                case ColumnsTypes.Documentbox:
                case ColumnsTypes.Duplex:
                case ColumnsTypes.FAX:
                case ColumnsTypes.HDDSSD:
                case ColumnsTypes.Joblog:
                case ColumnsTypes.Punch:
                case ColumnsTypes.Scan:
                case ColumnsTypes.Staple:
                case ColumnsTypes.Userlist:
                    return FilterValueValidator.IsValidBool(value);
                // These are 32-bit integer columns: "75" passes, while "75.5" and "3000000000"
                // fail.
                case ColumnsTypes.Printspeed:
                case ColumnsTypes.TonerlevelBlack:
                case ColumnsTypes.TonerlevelCyan:
                case ColumnsTypes.TonerlevelYellow:
                case ColumnsTypes.TonerlevelMagenta:
                case ColumnsTypes.TotalMemory:
                // Both average toner levels are validated here, even though
                // GetSearchExpressionColumn has no case for them.
                case ColumnsTypes.AverageTonerLevel:
                case ColumnsTypes.TonerlevelBlack2:
                case ColumnsTypes.TonerlevelCyan2:
                case ColumnsTypes.TonerlevelYellow2:
                case ColumnsTypes.TonerlevelMagenta2:
                case ColumnsTypes.AverageToner2Level:                    
                    return FilterValueValidator.IsValidInt(value);
                // Page counters parse as long, so a count such as "3000000000" that overflows int
                // still passes.
                case ColumnsTypes.BlackAndWhiteprintedpages:
                case ColumnsTypes.Copierprintedpages:
                case ColumnsTypes.Copierscannedpages:
                case ColumnsTypes.FAXscannedpages:
                case ColumnsTypes.FAXiFAXprintedpages:
                case ColumnsTypes.Fullcolorprintedpages:
                case ColumnsTypes.FullcolorprintedpagesLevel1:
                case ColumnsTypes.FullcolorprintedpagesLevel2:
                case ColumnsTypes.FullcolorprintedpagesLevel3:
                case ColumnsTypes.Otherscannedpages:
                case ColumnsTypes.Printerprintedpages:
                case ColumnsTypes.SingleColorprintedpages:
                case ColumnsTypes.Totalprintedpages:
                case ColumnsTypes.Totalscannedpages:
                    return FilterValueValidator.IsValidLong(value);
                // Date columns accept any text that DateTime.TryParse reads under the current
                // culture.
                case ColumnsTypes.DiscoveredOn:
                case ColumnsTypes.LastSeen:
                    return FilterValueValidator.IsValidDateTime(value);
                // Day-count columns for both toner sets and both predictions accept an integer no
                // larger than the days left before DateTime.MaxValue.
                case ColumnsTypes.TonerPrediction:
                case ColumnsTypes.BlackTonerRemainingDays:
                case ColumnsTypes.CyanTonerRemainingDays:
                case ColumnsTypes.YellowTonerRemainingDays:
                case ColumnsTypes.MagentaTonerRemainingDays:
                case ColumnsTypes.Black2TonerRemainingDays:
                case ColumnsTypes.Cyan2TonerRemainingDays:
                case ColumnsTypes.Yellow2TonerRemainingDays:
                case ColumnsTypes.Magenta2TonerRemainingDays:
                case ColumnsTypes.Toner2Prediction:
                    return FilterValueValidator.IsValidTonerPrediction(value);
                // Every column not listed, such as the text, firmware, kit and CertificateEnrolled
                // columns, accepts any value, null included.
                default:
                    return true;
            }
        }

        /// <summary>
        /// Removes in place every column whose attribute lists feature sets that do not include
        /// featureSet, and keeps columns with no attribute. For example, a column attributed with
        /// feature sets A and B is removed when C is passed and kept when A is passed. An attribute
        /// with an empty list removes the column for every feature set.
        /// </summary>
        public static void RemoveUnsupported(this List<ColumnsTypes> columns, FeatureSet featureSet)
        {
            // A false TryGetValue short-circuits the condition, and that keeps unattributed
            // columns. Array.IndexOf compares enum values by value.
            columns.RemoveAll(a => ColumnsSupportedFeatures.TryGetValue(a, out var features) && Array.IndexOf(features, featureSet) < 0);
        }
    }
}
