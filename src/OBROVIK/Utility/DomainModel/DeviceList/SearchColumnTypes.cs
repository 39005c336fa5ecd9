/*
 * Numbers the device-list columns a search can target, serialized under the data-contract name
 * searchColumnType. Values run 0–79 with no gaps. Members 0–47 run roughly alphabetically, and
 * from 48 on, columns follow in numbered blocks instead. Since every member has an explicit value,
 * a new column must take the next unused number rather than slot in by name.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    [DataContract(Name = "searchColumnType")]
    public enum SearchColumnTypes
    {
        Addressbook = 0,
        AssetNumber = 1,
        BlackAndWhiteprintedpages = 2,
        Browserfirmware = 3,
        ColorBlackAndWhite = 4,
        Copierprintedpages = 5,
        Copierscannedpages = 6,
        Description = 7,
        Documentbox = 8,
        Duplex = 9,
        FAX = 10,
        FAXfirmwarePort1 = 11,
        FAXfirmwarePort2 = 12,
        FAXscannedpages = 13,
        FAXiFAXprintedpages = 14,
        Fullcolorprintedpages = 15,
        FullcolorprintedpagesLevel1 = 16,
        FullcolorprintedpagesLevel2 = 17,
        FullcolorprintedpagesLevel3 = 18,
        HDDSSD = 19,
        Hostname = 20,
        HYPASEMDAPI = 21,
        IPAddress = 22,
        Joblog = 23,
        Location = 24,
        MACaddress = 25,
        Modelname = 26,
        NICfirmware = 27,
        Otherscannedpages = 28,
        Panelfirmware = 29,
        Printspeed = 30,
        Printerprintedpages = 31,
        Punch = 32,
        Scan = 33,
        Scannerfirmware = 34,
        SerialNumber = 35,
        SingleColorprintedpages = 36,
        Staple = 37,
        Status = 38,
        Systemfirmware = 39,
        /// <summary>
        /// Toner levels go Black, Cyan, Yellow, Magenta (40–43), and the later remaining-days and
        /// second-toner blocks keep that same order.
        /// </summary>
        TonerlevelBlack = 40,
        TonerlevelCyan = 41,
        TonerlevelYellow = 42,
        TonerlevelMagenta = 43,
        TotalMemory = 44,
        Totalprintedpages = 45,
        Totalscannedpages = 46,
        Userlist = 47,
        DiscoveredOn = 48,
        TonerPrediction = 49,
        Tags = 50,
        EngineFirmware = 51,
        ServerUrl = 52,
        ManagementStatus = 53,
        BrandName = 54,
        /// <summary>
        /// AllColumns (55) is numbered among ordinary columns rather than last; the members after
        /// it take 56 on, so it is not the highest value.
        /// </summary>
        AllColumns = 55,

        /// <summary>
        /// 56–59 give remaining days per toner, matching 40–43 in order: Black 56, Cyan 57, Yellow
        /// 58, Magenta 59.
        /// </summary>
        BlackTonerRemainingDays = 56,

        CyanTonerRemainingDays = 57,

        YellowTonerRemainingDays = 58,

        MagentaTonerRemainingDays = 59,

        CertificateEnrolled = 60,
        LastSeen = 61,

        /// <summary>
        /// 62–70 are one block of kit columns, each numbered once with no gaps.
        /// </summary>
        SecurityKit = 62,
        DocumentGuardKit = 63,
        InternetFaxKit = 64,
        IcCardAuthenticationKit = 65,
        ThinprintKit = 66,
        PrinterEmulationKit = 67,
        SecurityKitF = 68,
        SearchablePdfKit = 69,
        Fips1402IpSecKit = 70,


        /// <summary>
        /// 71–79 mirror the first toner columns: levels 71–74 match 40–43, remaining days 75–78
        /// match 56–59, and Toner2Prediction 79 pairs with TonerPrediction 49.
        /// </summary>
        TonerlevelBlack2 = 71,
        TonerlevelCyan2 = 72,
        TonerlevelYellow2 = 73,
        TonerlevelMagenta2 = 74,
        Black2TonerRemainingDays = 75,
        Cyan2TonerRemainingDays = 76,
        Yellow2TonerRemainingDays = 77,
        Magenta2TonerRemainingDays = 78,
        Toner2Prediction = 79,
    }
}
