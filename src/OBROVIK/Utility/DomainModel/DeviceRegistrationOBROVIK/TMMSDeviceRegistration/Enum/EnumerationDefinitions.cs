namespace OBROVIK.Utility.DomainModel.DeviceRegistrationOBROVIK.TMMSDeviceRegistration.Enum
{
    /// <summary>
    /// Off is 0, so an unset value means off.
    /// </summary>
    public enum OnOffType
    {
        Off,
        On
    }

    /// <summary>
    /// Kind of device registered.
    /// </summary>
    public enum DeviceType
    {
        JalrovikInk,
        NonJalrovikInk
    }

    /// <summary>
    /// Language shown on the device panel.
    /// </summary>
    public enum DisplayLanguage
    {
        English,
        Russian,
        Dutch,
        French,
        Spanish,
        Hungarian,
        Italian,
        Danish,
        Swedish,
        Norwegian,
        German,
        PortugueseBrazil,
        Japanese,
        Romanian,
        Thai,
        Greek,
        Polish,
        Turkish,
        Hindi,
        Portuguese,
        Finnish,
        Lithuanian,
        Czech,
        Korean,
        SimplifiedChinese,
        TraditionalChinese,
        Arabic,
        Hebrew,
        Catalonian
    }

    /// <summary>
    /// Ethernet mode of a network interface; Auto is 0.
    /// </summary>
    public enum EtherModeType
    {
        Auto,
        Ether10BaseHalf,
        Ether10BaseFull,
        Ether100BaseHalf,
        Ether100BaseFull,
        Ether1000
    }

    /// <summary>
    /// Option kit of the device, named as the optional function it stands for.
    /// </summary>
    public enum OptionKitType
    {
        FAX,
        Mailbox,
        AutoDuplexingUnitOption,
        InterfaceHeater,
        FilterKit,
        SerialIO,
        HighYieldDeveloper,
        HDD,
        OEM,
        Security,
        Utility,
        XPS_ADOBEPDL,
        PCL_ADOBEPDL,
        AFP,
        Scan_To_Fax,
        IWS
    }

    /// <summary>
    /// StatusOff is 0, the value of an unset status.
    /// </summary>
    public enum OptionKitStatusType
    {
        StatusOff,
        StatusOn
    }

    /// <summary>
    /// Off is 0, the value of an unset status.
    /// </summary>
    public enum ApplicationStatusType
    {
        Off,
        On
    }

    /// <summary>
    /// Same values as HyPASProgramType; Unknown is 0.
    /// </summary>
    public enum ProgramType
    {
        Unknown,
        UserInitiated,
        Resident
    }

    /// <summary>
    /// Same values as HyPASLicenseType; NotUsed is 0.
    /// </summary>
    public enum LicenseType
    {
        NotUsed,
        Trial,
        Official
    }

    /// <summary>
    /// Same values as HyPASStateType; Ready is 0.
    /// </summary>
    public enum ApplicationStateType
    {
        Ready,
        Running,
        Error
    }

    /// <summary>
    /// No is 0, the value of an unset flag.
    /// </summary>
    public enum ActivationKeyRequiredType
    {
        No,
        Yes
    }

    /// <summary>
    /// No is 0, the value of an unset flag.
    /// </summary>
    public enum TrialLicenseEnabledType
    {
        No,
        Yes
    }

    /// <summary>
    /// Category of a HyPAS application.
    /// </summary>
    public enum ApplicationCategoryType
    {
        // No file names its members; the value the registration request carries when it is not set.
        Unknown
    }

    /// <summary>
    /// Toner container type.
    /// </summary>
    public enum TonerType
    {
        Black,
        Cyan,
        Magenta,
        Yellow,
        Waste
    }

    /// <summary>
    /// Firmware component that a version belongs to.
    /// </summary>
    public enum VersionInformationType
    {
        SystemCommon,
        Debug,
        FaxSystemPort1,
        FaxSystemPort2,
        PanelCommon,
        NetworkControllerCommon,
        WebPageCommon,
        IOSSYSTEM1,
        EnhancementPackage,
        ColorMatchTable1,
        ColorMatchTable2,
        FaxSystemFirmware,
        MotorMechanism2,
        HighVoltageCharge,
        Mailbox3000Com,
        PostFinisher500Firmware,
        PostFinisher3000Firmware,
        FeederDF4260Firmware,
        SleepCommon,
        PaneOptionalLanguageCom,
        OptionalLanguagesFirmware,
        PanelDictionaryCommon,
        PostFinisher300Firmware,
        PostFinisherInnerSorterFirmware,
        PostFinisherStapleFirmware,
        DocPrcsrHomeCom,
        PaperFeeder500Com,
        OCRCommon,
        ECMCom,
        OptionalCassette2CTLCom,
        OptionalCassette3CTLCom,
        OptionalCassette4CTLCom
    }

    /// <summary>
    /// Memory device kind.
    /// </summary>
    public enum MemoryDeviceType
    {
        // No file names its members; the value the registration request carries when it is not set.
        Unknown
    }

    /// <summary>
    /// Unit of the memory device sizes.
    /// </summary>
    public enum MemoryDeviceUnitType
    {
        // No file names its members; the value the registration request carries when it is not set.
        Unknown
    }

    /// <summary>
    /// Optional device that carries its own serial number.
    /// </summary>
    public enum OptionDeviceType
    {
        // No file names its members; the value the registration request carries when it is not set.
        Unknown
    }

    /// <summary>
    /// Function supported by the policy manager.
    /// </summary>
    public enum PolicyManagerFunctionType
    {
        // No file names its members; the value the registration request carries when it is not set.
        Unknown
    }

    /// <summary>
    /// Remote maintenance feature supported by the device.
    /// </summary>
    public enum RemoteMaintenanceFeatureType
    {
        // No file names its members; the value the registration request carries when it is not set.
        Unknown
    }

    /// <summary>
    /// Kind of backup data.
    /// </summary>
    public enum BackupType
    {
        // No file names its members; the value the registration request carries when it is not set.
        Unknown
    }

    /// <summary>
    /// Setting category supported by the device.
    /// </summary>
    public enum SettingCategoryInformationType
    {
        // No file names its members; the value the registration request carries when it is not set.
        Unknown
    }

    /// <summary>
    /// USB device attached to the device.
    /// </summary>
    public enum USBDeviceType
    {
        // No file names its members; the value the registration request carries when it is not set.
        Unknown
    }
}
