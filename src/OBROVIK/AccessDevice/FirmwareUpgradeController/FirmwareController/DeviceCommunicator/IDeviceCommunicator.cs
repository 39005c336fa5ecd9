/*
 * Declares how the firmware upgrade code talks to one device: it pushes bytes to a path over FTP,
 * writes or reads over TCP, and queries or sets values over SNMP. There is no connect or session
 * member, so every call is handed its own FtpParams, TcpParams or SnmpParams. Many SNMP getters
 * return a component's firmware as a string. From SnmpGetMotorFirmware on, the device model name
 * must be passed as well.
 */
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator
{
    public interface IDeviceCommunicator
    {
        /// <summary>
        /// This methods send the desired files as specified in the byte[] to the desired target file specified
        /// in the targetPath.
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="bytes"></param>
        /// <param name="targetPath"></param>
        /// <returns></returns>
        int FtpPutFile(FtpParams parameters, byte[] bytes, string targetPath);

        /// <summary>
        /// Sends the string using the given TCP settings and returns TcpData, the same type
        /// TcpReadData returns, rather than a status code.
        /// </summary>
        TcpData TcpWriteData(TcpParams parameters, string data);

        /// <summary>
        /// Takes no payload, so what comes back depends only on the device and the TcpParams.
        /// </summary>
        TcpData TcpReadData(TcpParams parameters);

        /// <summary>
        /// The getters from here through SnmpGetPanelSystemFirmware need only SnmpParams, not a
        /// model name, and return their value as a string.
        /// </summary>
        string SnmpGetSystemFirmware(SnmpParams parameters);

        string SnmpGetNICVersion(SnmpParams parameters);

        string SnmpGetEngineSystemFirmware(SnmpParams parameters);

        string SnmpGetFaxSystemFirmware(SnmpParams parameters);

        string SnmpGetScannerSystemFirmware(SnmpParams parameters);

        string SnmpGetPanelSystemFirmware(SnmpParams parameters);

        string SnmpGetSysLocation(SnmpParams parameters);

        /// <summary>
        /// Uptime is offered twice: this one returns text, and the next returns SnmpData for
        /// callers that need more than the text.
        /// </summary>
        string SnmpGetSysUpTime(SnmpParams parameters);

        SnmpData SnmpGetSysUpTimeSnmpData(SnmpParams parameters);

        string SnmpGetAbsoluteName(SnmpParams parameters);

        /// <summary>
        /// Writes sysLocation to the device and returns a string instead of void, so the caller
        /// gets text back from the set.
        /// </summary>
        string SnmpSetSysLocation(SnmpParams parameters, string sysLocation);

        string SnmpGetStatus(SnmpParams parameters);

        /// <summary>
        /// Each getter from here on takes modelName before SnmpParams, so the caller must know the
        /// device model before asking for these component versions.
        /// </summary>
        string SnmpGetMotorFirmware(string modelName, SnmpParams parameters);

        string SnmpGetHighVoltFirmware(string modelName, SnmpParams parameters);

        string SnmpGetFinisher1000Firmware(string modelName, SnmpParams parameters);

        string SnmpGetFinisher3000MainframeFirmware(string modelName, SnmpParams parameters);

        string SnmpGetFeeder3000Firmware(string modelName, SnmpParams parameters);

        string SnmpGetSleepFirmware(string modelName, SnmpParams parameters);

        string SnmpGetFeeder500Firmware(string modelName, SnmpParams parameters);
        
        string SnmpGetFeeder500ExFirmware(string modelName, SnmpParams parameters);

        string SnmpGetFinisher3000MiddleFirmware(string modelName, SnmpParams parameters);

        string SnmpGetPanelDictionaryFirmware(string modelName, SnmpParams parameters);

        string SnmpGetPanelOptionalLanguageFirmware(string modelName, SnmpParams parameters);

        /// <summary>
        /// These are two numbered colour-table getters; the copy-specific pair is declared
        /// separately further down, and every implementer must supply all of them.
        /// </summary>
        string SnmpGetColorTableFirmware(string modelName, SnmpParams parameters);
        string SnmpGetColorTable2Firmware(string modelName, SnmpParams parameters);
        string SnmpGetMailbox3000Firmware(string modelName, SnmpParams parameters);

        string SnmpGetPanelBrowserFirmware(string modelName, SnmpParams parameters);

        string SnmpGetSolutionFirmware(string modelName, SnmpParams parameters);

        string SnmpGetDocumentProcessorFirmware(string modelName, SnmpParams parameters);

        string SnmpGetOptionalCassette2Firmware(string modelName, SnmpParams parameters);

        string SnmpGetOptionalCassette3Firmware(string modelName, SnmpParams parameters);        

        string SnmpGetOptionalCassette4Firmware(string modelName, SnmpParams parameters);

        string SnmpGetSubPanelFirmware(string modelName, SnmpParams parameters);

        string SnmpGetOCRFirmware(string modelName, SnmpParams parameters);

        /// <summary>
        /// A generic table lookup: instead of one member per component, the caller picks the entry
        /// with the kmFirmwareInfoType string.
        /// </summary>
        string SnmpGetFirmwareFromTable(string modelName, SnmpParams snmpParams, string kmFirmwareInfoType);
        /// <summary>
        /// Has the same shape as SnmpGetFirmwareFromTable, but the entry is picked with the
        /// kmFirmwareInfoDetailType string.
        /// </summary>
        string SnmpGetFirmwareDetailsFromTable(string modelName, SnmpParams snmpParams, string kmFirmwareInfoDetailType);

        string SnmpGetColorTable1ForCopyFirmware(string modelName, SnmpParams parameters);

        string SnmpGetColorTable2ForCopyFirmware(string modelName, SnmpParams parameters);

        string SnmpGetECMFirmware(string modelName, SnmpParams parameters);

        string SnmpGetFinisher300InnerFirmware(string modelName, SnmpParams parameters);

        string SnmpGetFeederCommonFirmware(string modelName, SnmpParams parameters);

        string SnmpGetFinisher10003000MainFirmware(string modelName, SnmpParams parameters);

        /// <summary>
        /// The five numbered optional-language getters and the plural one below are declared
        /// independently, each with the modelName and SnmpParams shape.
        /// </summary>
        string SnmpGetOptionalLanguageOneFirmware(string modelName, SnmpParams parameters);

        string SnmpGetOptionalLanguageTwoFirmware(string modelName, SnmpParams parameters);

        string SnmpGetOptionalLanguageThreeFirmware(string modelName, SnmpParams parameters);

        string SnmpGetOptionalLanguageFourFirmware(string modelName, SnmpParams parameters);

        string SnmpGetOptionalLanguageFiveFirmware(string modelName, SnmpParams parameters);

        string SnmpGetOptionalLanguagesFirmware(string modelName, SnmpParams parameters);

        string SnmpGetProductLinePlatformFirmware(string modelName, SnmpParams parameters);

        string SnmpGetExtensionServicePlatformFirmware(string modelName, SnmpParams parameters);

        /// <summary>
        /// Application firmware getters, one member per application; adding an application means
        /// adding a member here and in every implementer.
        /// </summary>
        string SnmpGetCommonBasicAppFirmware(string modelName, SnmpParams parameters);

        string SnmpGetSystemSettingAppFirmware(string modelName, SnmpParams parameters);

        string SnmpGetMaintenaceAppFirmware(string modelName, SnmpParams parameters);

        string SnmpGetCopyAppFirmware(string modelName, SnmpParams parameters);

        string SnmpGetPrintAppFirmware(string modelName, SnmpParams parameters);

        string SnmpGetSendAppFirmware(string modelName, SnmpParams parameters);

        string SnmpGetBoxAppFirmware(string modelName, SnmpParams parameters);

        string SnmpGetFaxAppFirmware(string modelName, SnmpParams parameters);

        string SnmpGetWebPageAppFirmware(string modelName, SnmpParams parameters);

        string SnmpGetAUTHAppFirmware(string modelName, SnmpParams parameters);

        string SnmpGetServiceCooperationAppFirmware(string modelName, SnmpParams parameters);

        /// <summary>
        /// Package version and panel control information come back as plain strings, in the same
        /// modelName and SnmpParams shape as the getters above.
        /// </summary>
        string SnmpGetPackageVersionInfo(string modelName, SnmpParams parameters);

        string SnmpGetPanelControlSystemApp(string modelName, SnmpParams parameters);
    }
}
