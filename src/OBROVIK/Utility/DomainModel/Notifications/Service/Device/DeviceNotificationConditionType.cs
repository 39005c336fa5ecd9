using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Notifications.Service.Device
{
    /// <summary>
    /// Contains list of condition types
    /// Implementation increment strategy: indexes are sequentially to allow future extensions.
    /// </summary>
    [DataContract(Name = "deviceConditionType")]
    public enum DeviceNotificationConditionType
    {
        /// <summary>
        /// Empty
        /// </summary>
        Empty,

        /// <summary>
        /// System Firmware 
        /// </summary>
        SystemFirmware,

        /// <summary>
        /// Scanner Firmware 
        /// </summary>
        ScannerFirmware,

        /// <summary>
        /// Fax Firmware Port1 
        /// </summary>
        FaxFirmwarePort1,

        /// <summary>
        /// Fax Firmware Port2
        /// </summary>
        FaxFirmwarePort2,

        /// <summary>
        /// Panel Firmware 
        /// </summary>
        PanelFirmware,

        /// <summary>
        /// Nic Firmware 
        /// </summary>
        NicFirmware,

        /// <summary>
        /// HyPas Firmware 
        /// </summary>
        HyPasFirmware,

        /// <summary>
        /// Browser Firmware 
        /// </summary>
        BrowserFirmware,

        /// <summary>
        /// Engine Firmware 
        /// </summary>
        EngineFirmware,

        /// <summary>
        /// Enhancement Package 
        /// </summary>
        EnhancementPackage,

        /// <summary>
        /// Black Toner Level 
        /// </summary>
        BlackTonerLevel,

        /// <summary>
        /// Magenta Toner Level 
        /// </summary>
        MagentaTonerLevel,

        /// <summary>
        /// Cyan Toner Level 
        /// </summary>
        CyanTonerLevel,

        /// <summary>
        /// Yellow Toner Level 
        /// </summary>
        YellowTonerLevel,

        /// <summary>
        /// Total Pages 
        /// </summary>
        TotalPages,

        /// <summary>
        /// Total Black White 
        /// </summary>
        TotalBlackWhite,

        /// <summary>
        /// Total Copier Pages 
        /// </summary>
        TotalCopierPages,

        /// <summary>
        /// Total FullColor 
        /// </summary>
        TotalFullColor,

        /// <summary>
        /// Total SingleColor 
        /// </summary>
        TotalSingleColor,

        /// <summary>
        /// Total Printed Pages 
        /// </summary>
        TotalPrintedPages,

        /// <summary>
        /// Total Scanned Pages 
        /// </summary>
        TotalScannedPages,

        /// <summary>
        /// Paper Jam 
        /// </summary>
        PaperJam,

        /// <summary>
        /// Cover Open 
        /// </summary>
        CoverOpen,

        /// <summary>
        /// Toner Low 
        /// </summary>
        TonerLow,

        /// <summary>
        /// Toner Empty 
        /// </summary>
        TonerEmpty,

        /// <summary>
        /// Paper Low 
        /// </summary>
        PaperLow,

        /// <summary>
        /// No Paper 
        /// </summary>
        NoPaper,

        /// <summary>
        /// Waste Toner Box AlmostFull 
        /// </summary>
        WasteTonerBoxAlmostFull,

        /// <summary>
        /// Waste Toner Box Full 
        /// </summary>
        WasteTonerBoxFull,

        /// <summary>
        /// Call For Service 
        /// </summary>
        CallForService,

        /// <summary>
        /// Time For Maintance 
        /// </summary>
        TimeForMaintance,

        /// <summary>
        /// Offline 
        /// </summary>
        Offline,

        /// <summary>
        /// Not Connected 
        /// </summary>
        NotConnected,

        /// <summary>
        /// Predicted probability: Black toner level below threshold
        /// </summary>
        BlackTonerLevelPrediction,

        /// <summary>
        /// Predicted probability: Cyan toner level below threshold
        /// </summary>
        CyanTonerLevelPrediction,

        /// <summary>
        /// Predicted probability: Magenta toner level below threshold
        /// </summary>
        MagentaTonerLevelPrediction,

        /// <summary>
        /// Predicted probability: Yellow toner level below threshold
        /// </summary>
        YellowTonerLevelPrediction,

        /// <summary>
        /// Predicted probability: Any toner (black, cyan, magenta, yellow) level below threshold
        /// </summary>
        AnyTonerLevelPrediction,

        /// <summary>
        /// Needs Attention
        /// </summary>
        NeedsAttention
    }
}
