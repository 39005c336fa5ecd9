/*
 * Gives the search column enum its device-list counterpart, its filter-value check and two fixed
 * column lists. GetColumn is the reverse of ColumnTypesExtensions.GetSearchExpressionColumn: it
 * matches members by name and throws for any search column without a case. IsValid dispatches to
 * FilterValueValidator by data kind, much like the ColumnsTypes version but over a different set
 * of columns, and accepts any value for columns it does not list. Both column lists are static and
 * shared by all callers.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    public static class SearchColumnTypesExtensions
    {
        /// <summary>
        /// This list is private and reached only through GetDescriptiveSearchColumns, which hands
        /// out copies, so callers cannot change it. It holds thirteen columns, from AssetNumber to
        /// Status.
        /// </summary>
        private static readonly IList<SearchColumnTypes> DescriptiveSearchColumns = new List<SearchColumnTypes>
        {
            SearchColumnTypes.AssetNumber,
            SearchColumnTypes.Description,
            SearchColumnTypes.Hostname,
            SearchColumnTypes.IPAddress,
            SearchColumnTypes.Location,
            SearchColumnTypes.Modelname,
            SearchColumnTypes.SerialNumber,
            SearchColumnTypes.Tags,
            SearchColumnTypes.Systemfirmware,
            SearchColumnTypes.EngineFirmware,
            SearchColumnTypes.Scannerfirmware,
            SearchColumnTypes.Panelfirmware,
            SearchColumnTypes.Status
        };

        /// <summary>
        /// Holds five columns, all of which are also in the list above. Every reader shares this
        /// one array instance, unlike the copy returned by GetDescriptiveSearchColumns.
        /// </summary>
        public static SearchColumnTypes[] DescriptiveColumnsForDeletedDeviceView = new[]
        {
            SearchColumnTypes.Description,
            SearchColumnTypes.Hostname,
            SearchColumnTypes.IPAddress,
            SearchColumnTypes.SerialNumber,
            SearchColumnTypes.Modelname
        };

        /// <summary>
        /// Returns a new array on each call, in list order, so callers may reorder or change the
        /// result without affecting later calls.
        /// </summary>
        public static SearchColumnTypes[] GetDescriptiveSearchColumns()
        {
            // ToArray copies the thirteen current elements into a fresh array.
            return DescriptiveSearchColumns.ToArray();
        }

        /// <summary>
        /// Maps a search column to the device-list column of the same member name; for example,
        /// SearchColumnTypes.Tags returns ColumnsTypes.Tags.
        /// </summary>
        public static ColumnsTypes GetColumn(this SearchColumnTypes searchColumn)
        {
            // The switch matches by member, not by numeric value, so the two enums may number
            // their members differently.
            switch (searchColumn)
            {
                case SearchColumnTypes.Addressbook:
                    return ColumnsTypes.Addressbook;
                case SearchColumnTypes.AssetNumber:
                    return ColumnsTypes.AssetNumber;
                case SearchColumnTypes.BlackAndWhiteprintedpages:
                    return ColumnsTypes.BlackAndWhiteprintedpages;
                case SearchColumnTypes.Browserfirmware:
                    return ColumnsTypes.Browserfirmware;
                case SearchColumnTypes.ColorBlackAndWhite:
                    return ColumnsTypes.ColorBlackAndWhite;
                case SearchColumnTypes.Copierprintedpages:
                    return ColumnsTypes.Copierprintedpages;
                case SearchColumnTypes.Copierscannedpages:
                    return ColumnsTypes.Copierscannedpages;
                case SearchColumnTypes.Description:
                    return ColumnsTypes.Description;
                case SearchColumnTypes.Documentbox:
                    return ColumnsTypes.Documentbox;
                case SearchColumnTypes.Duplex:
                    return ColumnsTypes.Duplex;
                case SearchColumnTypes.FAX:
                    return ColumnsTypes.FAX;
                case SearchColumnTypes.FAXfirmwarePort1:
                    return ColumnsTypes.FAXfirmwarePort1;
                case SearchColumnTypes.FAXfirmwarePort2:
                    return ColumnsTypes.FAXfirmwarePort2;
                case SearchColumnTypes.FAXscannedpages:
                    return ColumnsTypes.FAXscannedpages;
                case SearchColumnTypes.FAXiFAXprintedpages:
                    return ColumnsTypes.FAXiFAXprintedpages;
                case SearchColumnTypes.Fullcolorprintedpages:
                    return ColumnsTypes.Fullcolorprintedpages;
                case SearchColumnTypes.FullcolorprintedpagesLevel1:
                    return ColumnsTypes.FullcolorprintedpagesLevel1;
                case SearchColumnTypes.FullcolorprintedpagesLevel2:
                    return ColumnsTypes.FullcolorprintedpagesLevel2;
                case SearchColumnTypes.FullcolorprintedpagesLevel3:
                    return ColumnsTypes.FullcolorprintedpagesLevel3;
                case SearchColumnTypes.HDDSSD:
                    return ColumnsTypes.HDDSSD;
                case SearchColumnTypes.Hostname:
                    return ColumnsTypes.Hostname;
                case SearchColumnTypes.HYPASEMDAPI:
                    return ColumnsTypes.HYPASEMDAPI;
                case SearchColumnTypes.IPAddress:
                    return ColumnsTypes.IPAddress;
                case SearchColumnTypes.Joblog:
                    return ColumnsTypes.Joblog;
                case SearchColumnTypes.Location:
                    return ColumnsTypes.Location;
                case SearchColumnTypes.MACaddress:
                    return ColumnsTypes.MACaddress;
                case SearchColumnTypes.Modelname:
                    return ColumnsTypes.Modelname;
                case SearchColumnTypes.NICfirmware:
                    return ColumnsTypes.NICfirmware;
                case SearchColumnTypes.Otherscannedpages:
                    return ColumnsTypes.Otherscannedpages;
                case SearchColumnTypes.Panelfirmware:
                    return ColumnsTypes.Panelfirmware;
                case SearchColumnTypes.Printspeed:
                    return ColumnsTypes.Printspeed;
                case SearchColumnTypes.Printerprintedpages:
                    return ColumnsTypes.Printerprintedpages;
                case SearchColumnTypes.Punch:
                    return ColumnsTypes.Punch;
                case SearchColumnTypes.Scan:
                    return ColumnsTypes.Scan;
                case SearchColumnTypes.Scannerfirmware:
                    return ColumnsTypes.Scannerfirmware;
                case SearchColumnTypes.SerialNumber:
                    return ColumnsTypes.SerialNumber;
                case SearchColumnTypes.SingleColorprintedpages:
                    return ColumnsTypes.SingleColorprintedpages;
                case SearchColumnTypes.Staple:
                    return ColumnsTypes.Staple;
                case SearchColumnTypes.Status:
                    return ColumnsTypes.Status;
                case SearchColumnTypes.Systemfirmware:
                    return ColumnsTypes.Systemfirmware;
                case SearchColumnTypes.TonerlevelBlack:
                    return ColumnsTypes.TonerlevelBlack;
                case SearchColumnTypes.TonerlevelCyan:
                    return ColumnsTypes.TonerlevelCyan;
                case SearchColumnTypes.TonerlevelYellow:
                    return ColumnsTypes.TonerlevelYellow;
                case SearchColumnTypes.TonerlevelMagenta:
                    return ColumnsTypes.TonerlevelMagenta;
                case SearchColumnTypes.TonerlevelBlack2:
                    return ColumnsTypes.TonerlevelBlack2;
                case SearchColumnTypes.TonerlevelCyan2:
                    return ColumnsTypes.TonerlevelCyan2;
                case SearchColumnTypes.TonerlevelYellow2:
                    return ColumnsTypes.TonerlevelYellow2;
                case SearchColumnTypes.TonerlevelMagenta2:
                    return ColumnsTypes.TonerlevelMagenta2;
                case SearchColumnTypes.TotalMemory:
                    return ColumnsTypes.TotalMemory;
                case SearchColumnTypes.Totalprintedpages:
                    return ColumnsTypes.Totalprintedpages;
                case SearchColumnTypes.Totalscannedpages:
                    return ColumnsTypes.Totalscannedpages;
                case SearchColumnTypes.Userlist:
                    return ColumnsTypes.Userlist;
                case SearchColumnTypes.DiscoveredOn:
                    return ColumnsTypes.DiscoveredOn;
                case SearchColumnTypes.TonerPrediction:
                    return ColumnsTypes.TonerPrediction;
                case SearchColumnTypes.Toner2Prediction:
                    return ColumnsTypes.Toner2Prediction;
                case SearchColumnTypes.Tags:
                    return ColumnsTypes.Tags;
                case SearchColumnTypes.EngineFirmware:
                    return ColumnsTypes.EngineFirmware;
                case SearchColumnTypes.ServerUrl:
                    return ColumnsTypes.ServerUrl;
                case SearchColumnTypes.ManagementStatus:
                    return ColumnsTypes.ManagementStatus;
                case SearchColumnTypes.BrandName:
                    return ColumnsTypes.BrandName;
                // These four first-set remaining-day columns have no case in
                // GetSearchExpressionColumn, so they convert in this direction only, and passing
                // the result back through it throws.
                case SearchColumnTypes.BlackTonerRemainingDays:
                    return ColumnsTypes.BlackTonerRemainingDays;
                case SearchColumnTypes.CyanTonerRemainingDays:
                    return ColumnsTypes.CyanTonerRemainingDays;
                case SearchColumnTypes.YellowTonerRemainingDays:
                    return ColumnsTypes.YellowTonerRemainingDays;
                case SearchColumnTypes.MagentaTonerRemainingDays:
                    return ColumnsTypes.MagentaTonerRemainingDays;
                // The second-set remaining-day columns do have reverse cases and round-trip, yet
                // IsValid below does not list them.
                case SearchColumnTypes.Black2TonerRemainingDays:
                    return ColumnsTypes.Black2TonerRemainingDays;
                case SearchColumnTypes.Cyan2TonerRemainingDays:
                    return ColumnsTypes.Cyan2TonerRemainingDays;
                case SearchColumnTypes.Yellow2TonerRemainingDays:
                    return ColumnsTypes.Yellow2TonerRemainingDays;
                case SearchColumnTypes.Magenta2TonerRemainingDays:
                    return ColumnsTypes.Magenta2TonerRemainingDays;
                // CertificateEnrolled through Fips1402IpSecKit also appear in
                // GetSearchExpressionColumn, so each of them round-trips.
                case SearchColumnTypes.CertificateEnrolled:
                    return ColumnsTypes.CertificateEnrolled;
                case SearchColumnTypes.LastSeen:
                    return ColumnsTypes.LastSeen;
                case SearchColumnTypes.SecurityKit:
                    return ColumnsTypes.SecurityKit;
                case SearchColumnTypes.DocumentGuardKit:
                    return ColumnsTypes.DocumentGuardKit;
                case SearchColumnTypes.InternetFaxKit:
                    return ColumnsTypes.InternetFaxKit;
                case SearchColumnTypes.IcCardAuthenticationKit:
                    return ColumnsTypes.IcCardAuthenticationKit;
                case SearchColumnTypes.ThinprintKit:
                    return ColumnsTypes.ThinprintKit;
                case SearchColumnTypes.PrinterEmulationKit:
                    return ColumnsTypes.PrinterEmulationKit;
                case SearchColumnTypes.SecurityKitF:
                    return ColumnsTypes.SecurityKitF;
                case SearchColumnTypes.SearchablePdfKit:
                    return ColumnsTypes.SearchablePdfKit;
                case SearchColumnTypes.Fips1402IpSecKit:
                    return ColumnsTypes.Fips1402IpSecKit;
                // Any search column without a case throws ArgumentOutOfRangeException, carrying
                // the parameter name and value.
                default:
                    throw new ArgumentOutOfRangeException("searchColumn", searchColumn, null);
            }
        }

        /// <summary>
        /// Validates filter text for a search column by its data kind. The column lists differ from
        /// ColumnsTypes.IsValid, so the same text can pass for one enum and fail for the other's
        /// counterpart. For example, TonerlevelBlack2 with "abc" passes here through the default,
        /// but fails through ColumnsTypes.IsValid.
        /// </summary>
        public static bool IsValid(this SearchColumnTypes property, string value)
        {
            // A null value reaches the chosen validator; every parse there returns false for null,
            // while the default case returns true.
            switch (property)
            {
                // Only the exact, case-sensitive strings "Yes" and "No" pass; "yes" fails.
                case SearchColumnTypes.Addressbook:
                case SearchColumnTypes.ColorBlackAndWhite:
                case SearchColumnTypes.Documentbox:
                case SearchColumnTypes.Duplex:
                case SearchColumnTypes.FAX:
                case SearchColumnTypes.HDDSSD:
                case SearchColumnTypes.Joblog:
                case SearchColumnTypes.Punch:
                case SearchColumnTypes.Scan:
                case SearchColumnTypes.Staple:
                case SearchColumnTypes.Userlist:
                    return FilterValueValidator.IsValidBool(value);
                // Only the first-set toner levels, print speed and memory parse as int here; the
                // second-set levels are not listed and accept any text.
                case SearchColumnTypes.Printspeed:
                case SearchColumnTypes.TonerlevelBlack:
                case SearchColumnTypes.TonerlevelCyan:
                case SearchColumnTypes.TonerlevelYellow:
                case SearchColumnTypes.TonerlevelMagenta:
                case SearchColumnTypes.TotalMemory:
                    return FilterValueValidator.IsValidInt(value);
                // Page counters parse as long, so values beyond int range, such as "5000000000",
                // pass.
                case SearchColumnTypes.BlackAndWhiteprintedpages:
                case SearchColumnTypes.Copierprintedpages:
                case SearchColumnTypes.Copierscannedpages:
                case SearchColumnTypes.FAXscannedpages:
                case SearchColumnTypes.FAXiFAXprintedpages:
                case SearchColumnTypes.Fullcolorprintedpages:
                case SearchColumnTypes.FullcolorprintedpagesLevel1:
                case SearchColumnTypes.FullcolorprintedpagesLevel2:
                case SearchColumnTypes.FullcolorprintedpagesLevel3:
                case SearchColumnTypes.Otherscannedpages:
                case SearchColumnTypes.Printerprintedpages:
                case SearchColumnTypes.SingleColorprintedpages:
                case SearchColumnTypes.Totalprintedpages:
                case SearchColumnTypes.Totalscannedpages:
                    return FilterValueValidator.IsValidLong(value);
                // DateTime.TryParse uses the current culture, so the same text can pass on one
                // machine and fail on another.
                case SearchColumnTypes.DiscoveredOn:
                case SearchColumnTypes.LastSeen:
                    return FilterValueValidator.IsValidDateTime(value);
                // These columns accept an integer up to the days remaining before
                // DateTime.MaxValue, and negative numbers pass. Toner2Prediction and the
                // second-set remaining-day columns are not listed and fall to the default.
                case SearchColumnTypes.TonerPrediction:
                case SearchColumnTypes.BlackTonerRemainingDays:
                case SearchColumnTypes.CyanTonerRemainingDays:
                case SearchColumnTypes.YellowTonerRemainingDays:
                case SearchColumnTypes.MagentaTonerRemainingDays:
                    return FilterValueValidator.IsValidTonerPrediction(value);
                // This column is validated only on this path, where "Enrolled" or "Not enrolled"
                // must match exactly; ColumnsTypes.IsValid lets any value through for it.
                case SearchColumnTypes.CertificateEnrolled:
                    return FilterValueValidator.IsValidCertificateEnrolled(value);
                // Text, firmware, kit and any other unlisted columns accept every value, null
                // included.
                default:
                    return true;
            }
        }
    }
}
