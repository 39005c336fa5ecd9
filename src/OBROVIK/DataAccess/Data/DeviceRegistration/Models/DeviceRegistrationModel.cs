/*
 * Carries the data for one registered device: identity and network values, toner containers,
 * capability flags and the firmware version text of many components.
 */
namespace OBROVIK.DataAccess.Data.DeviceRegistration.Models
{
    public class DeviceRegistrationModel
    {
        /// <summary>
        /// String key. The registration statements find a Device row by this value through the
        /// deviceId parameter.
        /// </summary>
        public string DeviceId { get; set; }
        public string ModelName { get; set; }
        public string AbsoluteName { get; set; }
        public string BaseModelName { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Network values such as IPAddress, MacAddress and SubnetMask are plain strings, and no
        /// format is checked in this class.
        /// </summary>
        public string IPAddress { get; set; }
        public string Desciption { get; set; }
        public string BrandName { get; set; }
        public string OemBrandName { get; set; }
        public string MacAddress { get; set; }
        public string HostName { get; set; }
        public string AssetNumber { get; set; }
        /// <summary>
        /// Each toner container property is free text; the names TonerContaineYellow and Desciption
        /// must be used exactly as spelled wherever they are mapped.
        /// </summary>
        public string TonerContainerBlack { get; set; }
        public string TonerContainerCyan { get; set; }
        public string TonerContainerMagenta { get; set; }
        public string TonerContaineYellow { get; set; }
        public string TonerContainerWaste { get; set; }
        /// <summary>
        /// Nullable, so a speed that was never set stays null instead of becoming 0.
        /// </summary>
        public int? PrintSpeed { get; set; }
        /// <summary>
        /// Nullable like PrintSpeed, so an unset capability stays distinct from false; the same
        /// holds for SupportColorMono.
        /// </summary>
        public bool? SupportDuplex { get; set; }
        public bool? SupportColorMono { get; set; }
        public string SubnetMask { get; set; }
        /// <summary>
        /// From here down, each firmware property holds one component's version as a string. Null
        /// means no value was set, and no ordering or parsing of versions happens here.
        /// </summary>
        public string SystemFirmware { get; set; }
        public string ScannerFirmware { get; set; }
        public string FaxFirmwarePort1 { get; set; }
        public string FaxFirmwarePort2 { get; set; }
        public string PanelFirmware { get; set; }
        public string NicFirmware { get; set; }
        public string HyPasFirmware { get; set; }
        public string BrowserFirmware { get; set; }
        public string EngineFirmware { get; set; }
        public string EnhancementPackage { get; set; }
        public string ColorFirmware1 { get; set; }
        public string ColorFirmware2 { get; set; }
        public string FaxSystemFirmware { get; set; }
        public string MotorFirmware { get; set; }
        public string HighVoltFirmware { get; set; }
        public string Mailbox3000Firmware { get; set; }
        public string Finisher1000Firmware { get; set; }
        public string Finisher3000MainframeFirmware { get; set; }
        public string Feeder3000Firmware { get; set; }
        public string SleepFirmware { get; set; }
        public string PanelOptionalLanguageFirmware { get; set; }
        public string OptionalLanguagesFirmware { get; set; }
        public string PanelDictionaryFirmware { get; set; }
        public string Feeder500Firmware { get; set; }
        public string Finisher3000MiddleFirmware { get; set; }
        public string ColorTable1ForCopyFirmware { get; set; }
        public string ColorTable2ForCopyFirmware { get; set; }
        public string SolutionFirmware { get; set; }
        public string DocumentProcessorFirmware { get; set; }
        public string Feeder500ExFirmware { get; set; }
        public string SubPanelFirmware { get; set; }
        public string OCRFirmware { get; set; }
        public string ECMFirmware { get; set; }
        public string Finisher300InnerFirmware { get; set; }
        public string FeederCommonFirmware { get; set; }
        public string Finisher10003000MainFirmware { get; set; }
        public string OptionalCassette2Firmware { get; set; }
        public string OptionalCassette3Firmware { get; set; }
        public string OptionalCassette4Firmware { get; set; }
        /// <summary>
        /// Also a string, set apart from the per-component firmware properties above.
        /// </summary>
        public string FirmwareFromTable { get; set; }
    }
}
