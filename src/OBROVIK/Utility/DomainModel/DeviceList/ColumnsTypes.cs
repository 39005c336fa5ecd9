/*
 * Gives each displayed device-list column a fixed integer id, from Addressbook 1 to
 * LifeCountsRemainingLife 95. The ids are written out explicitly, so reordering members keeps them
 * stable. After the one gap at 9, ids run without gaps from 10 to 95, so a new column takes 96.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Displayed-column ids; the numbers differ from SearchColumnTypes, e.g. Description is 8 here
    /// and 7 there, so map between the two by name, not by number.
    /// </summary>
    [DataContract(Name = "columnType")]
    public enum ColumnsTypes
    {
        Addressbook = 1,
        AssetNumber = 2,
        BlackAndWhiteprintedpages = 3,
        Browserfirmware = 4,
        ColorBlackAndWhite = 5,
        Copierprintedpages = 6,
        Copierscannedpages = 7,
        Description = 8,
        /// <summary>
        /// Numbering skips 9 after Description, so 9 matches no column.
        /// </summary>
        Documentbox = 10,
        Duplex = 11,
        FAX = 12,
        FAXfirmwarePort1 = 13,
        FAXfirmwarePort2 = 14,
        FAXscannedpages = 15,
        FAXiFAXprintedpages = 16,
        Fullcolorprintedpages = 17,
        FullcolorprintedpagesLevel1 = 18,
        FullcolorprintedpagesLevel2 = 19,
        FullcolorprintedpagesLevel3 = 20,
        HDDSSD = 21,
        Hostname = 22,
        HYPASEMDAPI = 23,
        IPAddress = 24,
        Joblog = 25,
        Location = 26,
        MACaddress = 27,
        Modelname = 28,
        NICfirmware = 29,
        Otherscannedpages = 30,
        Panelfirmware = 31,
        Printspeed = 32,
        Printerprintedpages = 33,
        Punch = 34,
        Scan = 35,
        Scannerfirmware = 36,
        SerialNumber = 37,
        SingleColorprintedpages = 38,
        Staple = 39,
        Status = 40,
        Systemfirmware = 41,
        TonerlevelBlack = 42,
        TonerlevelCyan = 43,
        TonerlevelYellow = 44,
        TonerlevelMagenta = 45,
        TotalMemory = 46,
        Totalprintedpages = 47,
        Totalscannedpages = 48,
        Userlist = 49,
        /// <summary>
        /// From DiscoveredOn 50 onward, columns are added in sequence instead of being sorted into
        /// the earlier block.
        /// </summary>
        DiscoveredOn = 50,
        TonerPrediction = 51,
        Tags = 52,
        /// <summary>
        /// BaseModelName, IsLocalDeviceAgent, AverageTonerLevel, CertificateExpirationDate and
        /// AverageToner2Level have no SearchColumnTypes counterpart.
        /// </summary>
        BaseModelName = 53,
        AverageTonerLevel = 54,
        EngineFirmware = 55,
        ServerUrl = 56,
        ManagementStatus = 57,
        IsLocalDeviceAgent = 58,
        BrandName = 59,

        /// <summary>
        /// The remaining-days columns 60 to 63 use the same color order as TonerlevelBlack 42 to
        /// TonerlevelMagenta 45, so a color's days id is its level id plus 18, e.g. cyan 43 + 18 =
        /// 61.
        /// </summary>
        BlackTonerRemainingDays = 60,

        CyanTonerRemainingDays = 61,

        YellowTonerRemainingDays = 62,

        MagentaTonerRemainingDays = 63,

        CertificateEnrolled = 64,
        CertificateExpirationDate = 65,

        LastSeen = 66,

        /// <summary>
        /// The option kit columns form one contiguous block, SecurityKit 67 to Fips1402IpSecKit 75.
        /// </summary>
        SecurityKit = 67,

        DocumentGuardKit = 68,

        InternetFaxKit = 69,

        IcCardAuthenticationKit = 70,

        ThinprintKit = 71,

        PrinterEmulationKit = 72,

        SecurityKitF = 73,

        SearchablePdfKit = 74,

        Fips1402IpSecKit = 75,

        /// <summary>
        /// The second set of toner columns (…2) follows the first set's color order: black, cyan,
        /// yellow, magenta.
        /// </summary>
        TonerlevelBlack2 = 76,
        /// <summary>
        /// The second-set offsets are fixed: TonerlevelCyan2 77 is TonerlevelCyan 43 plus 34, and
        /// Cyan2TonerRemainingDays 81 is CyanTonerRemainingDays 61 plus 20.
        /// </summary>
        TonerlevelCyan2 = 77,
        TonerlevelYellow2 = 78,
        TonerlevelMagenta2 = 79,
        Black2TonerRemainingDays = 80,
        Cyan2TonerRemainingDays = 81,
        Yellow2TonerRemainingDays = 82,
        Magenta2TonerRemainingDays = 83,
        Toner2Prediction = 84,
        AverageToner2Level = 85,
        EnrolledCertificates = 86,
        CentralAdministrationUrl = 87,
        SoftwareUpgradeDate = 88,
        LastVisit = 89,
        FirstAccessDate = 90,
        LastAccessDate = 91,
        LastUpdateDate = 92,
        /// <summary>
        /// The LifeCounts columns 93 to 95 close the sequence, and LifeCountsRemainingLife 95 is
        /// the highest id.
        /// </summary>
        LifeCountsLastReplacementDate = 93,
        LifeCountsLastReplacementAtCount = 94,
        LifeCountsRemainingLife = 95,
    }
}
