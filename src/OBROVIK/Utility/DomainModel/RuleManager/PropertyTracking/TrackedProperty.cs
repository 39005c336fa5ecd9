/*
 * Tracked properties as stored integers. None is 0 and every later member takes the next value in
 * declaration order, so inserting or reordering a member changes the stored number of every member
 * after it. The aliases at the end add no new values.
 */
namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking
{
    /// <summary>
    /// Device property whose changes are tracked and can trigger tasks and notifications. None is 0,
    /// the value of a trigger that has no property. The values are stored as integers.
    /// </summary>
    public enum TrackedProperty
    {
        None = 0,
        DeviceStatus,
        Status,
        Alert,
        UnshrinkedAlerts,

        /// <summary>
        /// Firmware properties take 5 (SystemFirmware) to 14 (EnhancementPackage).
        /// </summary>
        SystemFirmware,
        ScannerFirmware,
        FaxFirmwarePort1,
        FaxFirmwarePort2,
        PanelFirmware,
        NicFirmware,
        HyPasFirmware,
        BrowserFirmware,
        EngineFirmware,
        EnhancementPackage,

        /// <summary>
        /// Toner levels take 15 to 23. BlackTonerLevel is 16, MagentaTonerLevel 17, CyanTonerLevel
        /// 18 and YellowTonerLevel 19.
        /// </summary>
        TonerLevel,
        BlackTonerLevel,
        MagentaTonerLevel,
        CyanTonerLevel,
        YellowTonerLevel,
        Black2TonerLevel,
        Magenta2TonerLevel,
        Cyan2TonerLevel,
        Yellow2TonerLevel,

        /// <summary>
        /// Predictions take 24 (AnyTonerLevelPrediction) to 32.
        /// </summary>
        AnyTonerLevelPrediction,
        BlackTonerLevelPrediction,
        MagentaTonerLevelPrediction,
        CyanTonerLevelPrediction,
        YellowTonerLevelPrediction,
        Black2TonerLevelPrediction,
        Magenta2TonerLevelPrediction,
        Cyan2TonerLevelPrediction,
        Yellow2TonerLevelPrediction,

        /// <summary>
        /// Page counters take 33 to 39.
        /// </summary>
        TotalPages,
        TotalBlackWhite,
        TotalCopierPages,
        TotalFullColor,
        TotalSingleColor,
        TotalPrintedPages,
        TotalScannedPages,

        /// <summary>
        /// Job properties take 40 to 46.
        /// </summary>
        JobStatus,
        JobCancelStatus,
        JobResultStatus,
        JobTransferDirection,
        JobJobManagement,
        JobSizeOriginal,
        JobCompletionStatus,

        /// <summary>
        /// Identity and network properties take 47 (DeviceName) to 54.
        /// </summary>
        DeviceName,
        IPAddress,
        HostName,
        Location,
        Model,
        SerialNumber,
        MacAddress,
        DeviceLoggingMode,

        /// <summary>
        /// These take 55 (PredictedDate) to 62 (ColorMismatch).
        /// </summary>
        PredictedDate,
        ProjectedErrorDays,
        CartridgeLevelPrediction,
        DeviceNumberOfPagesToChange,
        DeviceReadingType,
        CartridgeDeleted,
        TrayDeleted,
        ColorMismatch,

        /// <summary>
        /// The rule manager's names for the same properties.
        /// </summary>
        Alerts = Alert,
        UnSrinkedAlerts = UnshrinkedAlerts,
        /// <summary>
        /// Each CartridgeLevel letter shares the value of its colour's TonerLevel member, for
        /// example K is 16. ToString on a shared value may return either name.
        /// </summary>
        CartridgeLevelK = BlackTonerLevel,
        CartridgeLevelC = CyanTonerLevel,
        CartridgeLevelM = MagentaTonerLevel,
        CartridgeLevelY = YellowTonerLevel
    }
}
