/*
 * Holds firmware version strings for a device's components, one string property per component.
 * Only the ten properties marked DataMember, SystemFirmware through EnhancementPackage, belong to
 * the deviceFirmware data contract. The remaining properties carry IgnoreDataMember, so
 * data-contract serialization leaves them out and they exist only on the in-memory object. The
 * class has no logic, defaults or validation, so any property may be null or hold any text.
 */
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Device {
    /// <summary>
    ///       <para><c>DeviceFirmware</c></para>
    /// Mapped to mdd-runtime-library/Device/DeviceFirmware.java for Device Microservice request/response exchange.
    /// </summary>
    [DataContract(Name = "deviceFirmware")]
    public class DeviceFirmware {

        #region Properties
        /// <summary>
        /// Wire names are set explicitly, so renaming a C# property does not change the key used in
        /// serialized data; changing the Name value does.
        /// </summary>
        [DataMember(Name = "systemFirmware")]
        public string SystemFirmware { get; set; }

        [DataMember(Name = "scannerFirmware")]
        public string ScannerFirmware { get; set; }

        [DataMember(Name = "faxFirmwarePort1")]
        public string FaxFirmwarePort1 { get; set; }

        [DataMember(Name = "faxFirmwarePort2")]
        public string FaxFirmwarePort2 { get; set; }

        [DataMember(Name = "panelFirmware")]
        public string PanelFirmware { get; set; }

        [DataMember(Name = "nicFirmware")]
        public string NicFirmware { get; set; }

        /// <summary>
        /// The wire name is hyPASFirmware while the property is HyPasFirmware; because the casing
        /// differs, serialized data must use the DataMember spelling.
        /// </summary>
        [DataMember(Name = "hyPASFirmware")]
        public string HyPasFirmware { get; set; }

        [DataMember(Name = "browserFirmware")]
        public string BrowserFirmware { get; set; }

        [DataMember(Name = "engineFirmware")]
        public string EngineFirmware { get; set; }

        /// <summary>
        /// EnhancementPackage is the last serialized member; every property after it is excluded
        /// from the data contract.
        /// </summary>
        [DataMember(Name = "enhancementPackage")]
        public string EnhancementPackage { get; set; }

        /// <summary>
        /// From here on each property carries IgnoreDataMember, so a value set on it is lost when
        /// the object goes through data-contract serialization and comes back null after a round
        /// trip.
        /// </summary>
        [IgnoreDataMember]
        public string ColorFirmware1 { get; set; }

        [IgnoreDataMember]
        public string ColorFirmware2 { get; set; }

        [IgnoreDataMember]
        public string FaxSystemFirmware { get; set; }

        [IgnoreDataMember]
        public string MotorFirmware { get; set; }

        [IgnoreDataMember]
        public string HighVoltFirmware { get; set; }

        [IgnoreDataMember]
        public string Mailbox3000Firmware { get; set; }

        [IgnoreDataMember]
        public string Finisher1000Firmware { get; set; }

        [IgnoreDataMember]
        public string Finisher3000MainframeFirmware { get; set; }

        [IgnoreDataMember]
        public string Feeder3000Firmware { get; set; }

        [IgnoreDataMember]
        public string SleepFirmware { get; set; }

        [IgnoreDataMember]
        public string PanelOptionalLanguageFirmware { get; set; }

        [IgnoreDataMember]
        public string OptionalLanguagesFirmware { get; set; }

        [IgnoreDataMember]
        public string PanelDictionaryFirmware { get; set; }

        [IgnoreDataMember]
        public string Feeder500Firmware { get; set; }

        [IgnoreDataMember]
        public string Finisher3000MiddleFirmware { get; set; }

        [IgnoreDataMember]
        public string ColorTable1ForCopyFirmware { get; set; }

        [IgnoreDataMember]
        public string ColorTable2ForCopyFirmware { get; set; }

        [IgnoreDataMember]
        public string SolutionFirmware { get; set; }

        [IgnoreDataMember]
        public string DocumentProcessorFirmware { get; set; }

        /// <summary>
        /// DuplexDocumentProcessor lacks the Firmware suffix of its neighbours but is stored and
        /// excluded the same way.
        /// </summary>
        [IgnoreDataMember]
        public string DuplexDocumentProcessor { get; set; }

        [IgnoreDataMember]
        public string Feeder500ExFirmware { get; set; }

        [IgnoreDataMember]
        public string SubPanelFirmware { get; set; }

        [IgnoreDataMember]
        public string OCRFirmware { get; set; }

        [IgnoreDataMember]
        public string ECMFirmware { get; set; }

        [IgnoreDataMember]
        public string Finisher300InnerFirmware { get; set; }

        [IgnoreDataMember]
        public string FeederCommonFirmware { get; set; }

        [IgnoreDataMember]
        public string Finisher10003000MainFirmware { get; set; }

        [IgnoreDataMember]
        public string DocumentFinisherFirmware { get; set; }

        [IgnoreDataMember]
        public string Finisher4000BookletFirmware { get; set; }

        [IgnoreDataMember]
        public string OptionalCassette2Firmware { get; set; }

        [IgnoreDataMember]
        public string OptionalCassette3Firmware { get; set; }
        [IgnoreDataMember]
        public string OptionalCassette4Firmware { get; set; }
        /// <summary>
        /// The properties from here to FirmwareDetailsFromTable are named for packages, platforms
        /// and applications; like those above, they are ignored by the data contract.
        /// </summary>
        [IgnoreDataMember]
        public string ControllerFirmwarePackage {
            get; set; }
        [IgnoreDataMember]
        public string ProductLinePlatform {
            get; set; }
        [IgnoreDataMember]
        public string ExtensionServicePlatform {
            get; set; }
        [IgnoreDataMember]
        public string CommonBasicApp {
            get; set; }
        [IgnoreDataMember]
        public string SystemSettingApp {
            get; set; }
        [IgnoreDataMember]
        public string MaintenaceApp {
            get; set; }
        [IgnoreDataMember]
        public string CopyApp {
            get; set; }
        [IgnoreDataMember]
        public string PrintApp {
            get; set; }
        [IgnoreDataMember]
        public string SendApp {
            get; set; }
        [IgnoreDataMember]
        public string BoxApp {
            get; set; }
        [IgnoreDataMember]
        public string FaxApp {
            get; set; }
        [IgnoreDataMember]
        public string WebPageApp {
            get; set; }
        [IgnoreDataMember]
        public string AUTHApp {
            get; set; }
        [IgnoreDataMember]
        public string PanelControlSystemApp {
            get; set; }
        [IgnoreDataMember]
        public string ServiceCooperationApp {
            get; set; }
        [IgnoreDataMember]
        public string PackageVersionInfo {
            get; set; }
        /// <summary>
        /// FirmwareFromTable and FirmwareDetailsFromTable are separate strings; nothing in the
        /// class fills one from the other or from SystemFirmware.
        /// </summary>
        [IgnoreDataMember]
        public string FirmwareFromTable { get; set; }
        /// <summary>
        /// Firmware Version From Device Table607
        /// </summary>
        [IgnoreDataMember]
        public string FirmwareDetailsFromTable {
            get; set; }
        #endregion Properties

    }

}
