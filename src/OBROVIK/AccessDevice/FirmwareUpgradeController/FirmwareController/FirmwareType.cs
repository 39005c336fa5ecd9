/*
 * Holds firmware component display names as string constants on a sealed class, so they can be
 * compared directly with the ':'-separated entries of Firmware.Category. Several values, such as
 * System, Engine and Optional Language, equal the category strings Parse writes. Comparisons
 * against these values depend on exact case and spacing, as in 'Finisher 1000/3000 Main'.
 */
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    /// <summary>
    /// Only const members are declared, so no instance is ever needed to read them.
    /// </summary>
    public sealed class FirmwareType
    {
        public const string System = "System";
        public const string Fax = "Fax";
        public const string Engine = "Engine";
        public const string Scanner = "Scanner";
        public const string Panel = "Panel";
        public const string Motor = "Motor";
        public const string HighVolt = "HighVolt";
        public const string Mailbox = "Mailbox";
        public const string Finisher1000 = "Finisher 1000";
        public const string Finisher3000Main = "Finisher 3000 Main";
        public const string SleepCPU = "Sleep CPU";
        public const string OptionalLanguage = "Optional Language";
        public const string Dictionary = "Dictionary";
        public const string Feeder3000 = "Feeder 3000";
        public const string Feeder500 = "Feeder 500";
        public const string Finisher3000Middle = "Finisher 3000 Middle";
        public const string Browser = "Browser";
        public const string DocumentProcessor = "Document Processor";
        public const string Feeder500Ex = "Feeder 500 ex";
        public const string OptionalCassette2 = "Optional Cassette 2";
        public const string OptionalCassette3 = "Optional Cassette 3";
        public const string OptionalCassette4 = "Optional Cassette 4";
        public const string Solution = "Solution";
        public const string SubPanel = "Sub Panel";
        public const string OCR = "OCR";
        public const string CopyColorTable1 = "Copy Color Table 1";
        public const string CopyColorTable2 = "Copy Color Table 2";
        public const string PrinterColorTable1 = "Printer Color Table 1";
        public const string PrinterColorTable2 = "Printer Color Table 2";
        public const string ECM = "ECM";
        public const string Finisher300Inner = "Inner Finisher 300";
        public const string FeederCommon = "Common Paper Feeder";
        public const string Finisher10003000Main = "Finisher 1000/3000 Main";
        public const string ProductLinePlatform = "Product Line Platform";
        public const string ExtensionServicePlatform = "Extension Service Platform";
        public const string CommonBasicApp = "Common Basic App";
        public const string SystemSettingApp = "System Setting App";
        public const string MaintenaceApp = "Maintenance App";
        public const string CopyApp = "Copy App";
        public const string PrintApp = "Print App";
        public const string SendApp = "Send App";
        public const string BoxApp = "Box App";
        public const string FaxApp = "Fax App";
        public const string WebPageApp = "Web Page App";
        public const string AUTHApp = "Auth App";
        public const string ExternalPrintApp = "External Print App";
        public const string PanelControlSystemApp = "Panel Control App";
        public const string HomeApp = "Home App";
        public const string ServiceCooperationApp = "Service Cooperation App";

        /// <summary>
        /// ControllerFirmwarePackage has the same value as System, so a string comparison cannot
        /// tell the two apart.
        /// </summary>
        public const string ControllerFirmwarePackage = "System";
        public const string PackageVersionInfo = "Package version information";
    }
}
