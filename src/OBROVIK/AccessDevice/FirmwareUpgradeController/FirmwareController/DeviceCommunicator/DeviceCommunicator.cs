using System;
using System.Collections.Generic;
using System.Text;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using ModelHandler = OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling.ModelHandler;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.Utility.Ioc;
using System.Threading;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator
{

    /// <summary>
    /// Provides a set of methods for device access through Snmp, Tcp or Ftp communications.
    /// </summary>
    public class DeviceCommunicator : IDeviceCommunicator
    {
        /// <summary>
        /// The logger is resolved from the container only on first access, so creating an instance
        /// does not need the container to be ready.
        /// </summary>
        private readonly Lazy<ILogger<DeviceCommunicator>> lazyLogger = IoC.Instance().GetLazy<ILogger<DeviceCommunicator>>();

        public ILogger<DeviceCommunicator> Log
        {
            get
            {
                return lazyLogger.Value;
            }
        }

        private const string KEYWORD_IB2X = "JALROVIK Printer I/F IB";
        private const string KEYWORD_IB1X = "JALROVIK Print System IB";
        private const string IB_HEAD = "IB";
        private const string SEH_HEAD = "SEH ";
        private const string DOT = ".";



        private const String SYS_DESCR = "sysDescr";
        private const String SEH_NIC_VERSION_MAJOR = "sehNicVersionMajor";
        private const String SEH_NIC_VERSION_RELEASE = "sehNicVersionRelease";
        private const String SEH_NIC_VERSION_SUB = "sehNicVersionSub";
        private const String SYSTEM_FIRMWARE = "kcprtFirmwareVersion";
        private const String SYS_LOCATION = "sysLocation";
        private const String SYS_UP_TIME = "sysUpTime";
        private const String KM_ABSOLUTE_NAME = "kmAbsoluteName";
        private const String PRINTER_DETECTED_ERROR = "hrPrinterDetectedErrorState";
        private const String PRINTER_STATUS = "hrPrinterStatus";
        private const String FAX_SYSTEM_FIRMWARE = "kmFaxApliFirmwareVersion";
        private const String SCANNER_SYSTEM_FIRMWARE = "kmscnFirmWareVersion";
        private const String ENGINE_SYSTEM_FIRMWARE = "kcprtFirmwareVersion";
        private const String PANEL_SYSTEM_FIRMWARE = "kmPanelFirmwareVersion";

        // Massage strings after checking devices status for color laser products.
        internal const String STATUS_PAPER_JAM = "Paper Jam";
        internal const String STATUS_COVER_OPEN = "Cover Open";
        internal const String STATUS_ADD_TONER = "Add Toner";
        internal const String STATUS_ADD_PAPER = "Add Paper";
        internal const String STATUS_OFFLINE = "Offline";
        internal const String STATUS_NEEDS_ATTENTION = "Needs Attention";
        internal const String STATUS_LOW_TONER = "Low Toner";
        internal const String STATUS_LOW_PAPER = "Low Paper";
        internal const String STATUS_UNKNOWN = "Unknown";
        internal const String STATUS_READY = "Ready";
        internal const String STATUS_PRINTING = "Printing";

        /// <summary>
        /// get system firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <returns>system firmware version</returns>
        public string SnmpGetSystemFirmware(SnmpParams parameters)
        {
            // index of SYSTEM FIRMWARE object.
            int indexOfFirmware = 1;
            // suffix of text firmware version format.
            int suffixOfText = 1;
            Dictionary<string, string> oidDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());

            StringBuilder oid = new StringBuilder(oidDictionary[SYSTEM_FIRMWARE]);
            oid.Append(DOT).Append(indexOfFirmware).Append(DOT).Append(suffixOfText);
            SnmpData data = GetSnmpAdaptor().SendGet(target, oid.ToString());
            if (data != null)
            {
                // NoSuchInstance, NoSuchObject and every other failure all give null, the same as
                // a missing reply.
                if (data.OpStatus == OperationStatus.NoSuchInstance)
                {
                    return null;
                }
                else if (data.OpStatus == OperationStatus.NoSuchObject)
                {
                    return null;
                }
                else if (data.OpStatus == OperationStatus.Success)
                {
                    return data.ToValue(0).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// get fax firmware via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <returns>fax firmware</returns>
        public string SnmpGetFaxSystemFirmware(SnmpParams parameters)
        {
            // index of FAX SYSTEM FIRMWARE object.
            int indexOfFirmware = 4;
            Dictionary<string, string> snmpOidMap = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());
            string oid = snmpOidMap[FAX_SYSTEM_FIRMWARE] + DOT + indexOfFirmware;
            SnmpData data = GetSnmpAdaptor().SendGet(target, oid);
            // Unlike the system firmware lookup, this returns "" for any reply that is not a
            // timeout and not a success, and null only on a timeout or a missing reply. Callers
            // use that to tell "absent on this device" from "unreachable".
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    return data.ToValue(0).ToString();
                }
                else if (data.OpStatus != OperationStatus.ConnectionProblem)
                {
                    return "";
                }
            }
            return null;
        }

        /// <summary>
        /// get scanner firmware via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <returns>scanner firmware</returns>
        public string SnmpGetScannerSystemFirmware(SnmpParams parameters)
        {
            // index of SCANNER SYSTEM FIRMWARE object.
            int indexOfFirmware = 3;
            Dictionary<string, string> snmpOidMap = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());
            string oid = snmpOidMap[SCANNER_SYSTEM_FIRMWARE] + DOT + indexOfFirmware;
            SnmpData data = GetSnmpAdaptor().SendGet(target, oid);
            // Same null/"" split as the fax lookup: "" when the device answered without success,
            // null on a timeout or no reply.
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    return data.ToValue(0).ToString();
                }
                else if (data.OpStatus != OperationStatus.ConnectionProblem)
                {
                    return "";
                }
            }
            return null;
        }

        /// <summary>
        /// get panel firmware via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <returns>panel firmware</returns>
        public string SnmpGetPanelSystemFirmware(SnmpParams parameters)
        {
            // index of SYSTEM FIRMWARE object.
            int indexOfFirmware = 1;

            Dictionary<string, string> snmpOidMap = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());
            StringBuilder oid = new StringBuilder(snmpOidMap[PANEL_SYSTEM_FIRMWARE]);
            oid.Append(DOT).Append(indexOfFirmware);
            SnmpData data = GetSnmpAdaptor().SendGet(target, oid.ToString());
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    return data.ToValue(0).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// get system location via snmp
        /// </summary>
        /// <param name="parameters">snmp paramters</param>
        /// <returns>system location</returns>
        public string SnmpGetSysLocation(SnmpParams parameters)
        {
            Dictionary<string, string> oidDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());

            string oid = oidDictionary[SYS_LOCATION];
            // GetNext on the base OID returns the first instance under it, so no ".0" index is
            // added, unlike the set in SnmpSetSysLocation.
            SnmpData data = GetSnmpAdaptor().SendGetNext(target, oid);
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    return data.ToValue(0).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// get system up time via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <returns>system up time</returns>
        public string SnmpGetSysUpTime(SnmpParams parameters)
        {
            Dictionary<string, string> oidDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());

            string oid = oidDictionary[SYS_UP_TIME];
            SnmpData data = GetSnmpAdaptor().SendGetNext(target, oid);
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    return data.ToValue(0).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// get system up time snmp data via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <returns>system up time snmp data</returns>
        public SnmpData SnmpGetSysUpTimeSnmpData(SnmpParams parameters)
        {
            Dictionary<string, string> oidDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());

            string oid = oidDictionary[SYS_UP_TIME];
            return GetSnmpAdaptor().SendGetNext(target, oid);
        }

        /// <summary>
        /// get absolute name via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <returns>absoulte name</returns>
        public string SnmpGetAbsoluteName(SnmpParams parameters)
        {
            Dictionary<string, string> oidDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());
            string oid = oidDictionary[KM_ABSOLUTE_NAME];
            SnmpData data = GetSnmpAdaptor().SendGetNext(target, oid);
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    return data.ToValue(0).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Set system location via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <param name="location">location string</param>
        /// <returns>result</returns>
        public string SnmpSetSysLocation(SnmpParams parameters, string location)
        {
            // index of SYSTEM LOCATION object.
            int indexOfLocation = 0;

            Dictionary<string, string> oidDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());

            StringBuilder oid = new StringBuilder(oidDictionary[SYS_LOCATION]);
            // A set has to name the exact instance, so ".0" is appended; the reads use GetNext on
            // the bare OID instead.
            oid.Append(DOT).Append(indexOfLocation);
            UTF8Encoding code = new UTF8Encoding();
            // The value is sent with type tag 4 and holds the location encoded as UTF-8 bytes. A
            // null location would throw in GetBytes before anything is sent.
            SnmpValue value = new SnmpValue(4, code.GetBytes(location));
            SnmpData data = GetSnmpAdaptor().SendSet(target, oid.ToString(), value);
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    return data.ToValue(0).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// Get status via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <returns>device status</returns>
        public string SnmpGetStatus(SnmpParams parameters)
        {
            string status;

            // The error state starts at 0 and the printer status at -1, so a missing reply leaves
            // them at a sentinel; GetStatusString treats a detectedErrorState of zero as
            // "no error" and then looks only at printerStatus.
            sbyte detectedErrorState = 0;
            sbyte printerStatus = -1;
            Dictionary<string, string> oidDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());

            String oid00 = oidDictionary[PRINTER_DETECTED_ERROR];

            try
            {
                SnmpData data = GetSnmpAdaptor().SendGetNext(target, oid00);
                // A null reply is not treated as failure here; it falls through with the zero
                // sentinel still in place, and the status query still runs.
                if (data != null)
                {
                    if (data.OpStatus == OperationStatus.Success)
                    {
                        SnmpValue value = data.ToValue(0);
                        // Only the first octet of the error state is read, so the checks later on
                        // see bits 0x01 to 0x80 of that byte and any further octets are ignored.
                        if (value.Octet.Length != 0)
                        {
                            // The byte is reinterpreted as an sbyte, so a byte above 127 becomes
                            // negative and keeps all of its bits.
                            detectedErrorState = unchecked((sbyte)value.Octet[0]);
                        }
                    }
                    else
                    {
                        // A failed error-state query ends the method with null before the printer
                        // status is asked for, so the caller never gets a partly built status.
                        return null;
                    }
                }

                String oid = oidDictionary[PRINTER_STATUS];
                data = GetSnmpAdaptor().SendGetNext(target, oid);
                if (data != null)
                {
                    if (data.OpStatus == OperationStatus.Success)
                    {
                        SnmpValue value = data.ToValue(0);
                        if (value != null)
                        {
                            // Convert.ToSByte throws if the status number lies outside -128..127;
                            // the catch below then returns null.
                            printerStatus = Convert.ToSByte(value.Num);
                        }
                    }
                    else
                    {
                        return null;
                    }
                }
                // Example: an error state of 0x0C (0x08 and 0x04 set) yields "Paper Jam", because
                // the jam bit is tested first.
                status = GetStatusString(detectedErrorState, printerStatus);
            }
            catch (Exception)
            {
                status = null;
            }

            return status;
        }

        /// <summary>
        /// get motor firmware version via snmp
        /// </summary>
        public string SnmpGetMotorFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5301);
        }

        /// <summary>
        /// get finisher 1000 firmware version via snmp
        /// </summary>
        public string SnmpGetFinisher1000Firmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5303);
        }

        /// <summary>
        /// get finisher 3000 mainframe firmware version via snmp
        /// </summary>
        public string SnmpGetFinisher3000MainframeFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5304);
        }

        /// <summary>
        /// get finisher 3000 middle firmware version via snmp
        /// </summary>
        public string SnmpGetFinisher3000MiddleFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5305);
        }

        /// <summary>
        /// get sleep firmware version via snmp
        /// </summary>
        public string SnmpGetSleepFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5302);
        }

        /// <summary>
        /// get feeder 500 firmware version via snmp
        /// </summary>
        public string SnmpGetFeeder500Firmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5307);
        }

        /// <summary>
        /// get feeder 3000 firmware version from the firmware table via snmp
        /// </summary>
        public string SnmpGetFeeder3000Firmware(string modelName, SnmpParams parameters)
        {
            try
            {
                IDeviceController controller = (IDeviceController)OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(parameters.ToHashtable()));
                RequestResult result = controller.GetProperty(5399) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                else if (8002.Equals(result.getError()))
                {
                    return "";
                }
                else if (result.isError())
                {
                    return null;
                }
                Dictionary<int, string> firmwareTable = result.getValue() as Dictionary<int, string>;
                if (firmwareTable == null)
                {
                    return "";
                }
                // An entry under 37 that exists but is empty is skipped in favour of 13, but an
                // empty value under 13 is still returned as it is.
                if (firmwareTable.ContainsKey(37) && !string.IsNullOrEmpty(firmwareTable[37]))
                {
                    return firmwareTable[37];
                }
                if (firmwareTable.ContainsKey(13))
                {
                    return firmwareTable[13];
                }
                return "";
            }
            catch (Exception e)
            {
                Log.LogError("DeviceCommunicator:SnmpGetFeeder3000Firmware(): Exception caught:", e);
                return null;
            }
        }

        /// <summary>
        /// get panel dictionary firmware version via snmp
        /// </summary>
        public string SnmpGetPanelDictionaryFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5314);
        }

        /// <summary>
        /// get panel optional language firmware version via snmp
        /// </summary>
        public string SnmpGetPanelOptionalLanguageFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5313);
        }

        /// <summary>
        /// get high voltage firmware version via snmp
        /// </summary>
        public string SnmpGetHighVoltFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5300);
        }

        /// <summary>
        /// get color table firmware version via snmp
        /// </summary>
        public string SnmpGetColorTableFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5315);
        }

        /// <summary>
        /// get color table 2 firmware version via snmp
        /// </summary>
        public string SnmpGetColorTable2Firmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5319);
        }

        /// <summary>
        /// get mailbox 3000 firmware version via snmp
        /// </summary>
        public string SnmpGetMailbox3000Firmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5306);
        }

        /// <summary>
        /// get panel browser firmware version via snmp
        /// </summary>
        public string SnmpGetPanelBrowserFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5317);
        }

        /// <summary>
        /// get solution firmware version via snmp
        /// </summary>
        public string SnmpGetSolutionFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5318);
        }

        /// <summary>
        /// get document processor firmware version via snmp
        /// </summary>
        public string SnmpGetDocumentProcessorFirmware(string modelName, SnmpParams parameters)
        {
            // The lookup falls back to property 5310 whenever 5309 returns null or "", so either a
            // failure or an 8002 result leads to the second property.
            string version = getStringViaController(modelName, parameters, 5309);
            if (string.IsNullOrEmpty(version))
            {
                version = getStringViaController(modelName, parameters, 5310);
            }
            return version;
        }

        /// <summary>
        /// get feeder 500 ex firmware version from the firmware table via snmp
        /// </summary>
        public string SnmpGetFeeder500ExFirmware(string modelName, SnmpParams parameters)
        {
            try
            {
                IDeviceController controller = (IDeviceController)OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(parameters.ToHashtable()));
                RequestResult result = controller.GetProperty(5399) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                else if (8002.Equals(result.getError()))
                {
                    return "";
                }
                else if (result.isError())
                {
                    return null;
                }
                Dictionary<int, string> firmwareTable = result.getValue() as Dictionary<int, string>;
                if (firmwareTable == null)
                {
                    return "";
                }
                if (firmwareTable.ContainsKey(36) && !string.IsNullOrEmpty(firmwareTable[36]))
                {
                    return firmwareTable[36];
                }
                if (firmwareTable.ContainsKey(12))
                {
                    return firmwareTable[12];
                }
                return "";
            }
            catch (Exception e)
            {
                Log.LogError("DeviceCommunicator:SnmpGetFeeder500exFirmware(): Exception caught:", e);
                return null;
            }
        }

        /// <summary>
        /// get optional cassette 2 firmware version via snmp
        /// </summary>
        public string SnmpGetOptionalCassette2Firmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5321);
        }

        /// <summary>
        /// get optional cassette 3 firmware version via snmp
        /// </summary>
        public string SnmpGetOptionalCassette3Firmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5322);
        }

        /// <summary>
        /// get optional cassette 4 firmware version via snmp
        /// </summary>
        public string SnmpGetOptionalCassette4Firmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5323);
        }

        /// <summary>
        /// get sub panel firmware version via snmp
        /// </summary>
        public string SnmpGetSubPanelFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5336);
        }

        /// <summary>
        /// get OCR firmware version via snmp
        /// </summary>
        public string SnmpGetOCRFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5337);
        }

        /// <summary>
        /// get a firmware version from the firmware table via snmp
        /// </summary>
        /// <param name="modelName">model name</param>
        /// <param name="snmpParams">snmp params</param>
        /// <param name="kmFirmwareInfoType">table key; null returns all entries</param>
        /// <returns>firmware version</returns>
        public string SnmpGetFirmwareFromTable(string modelName, SnmpParams snmpParams, string kmFirmwareInfoType)
        {
            try
            {
                IDeviceController controller = (IDeviceController)OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(snmpParams.ToHashtable()));
                RequestResult result = controller.GetProperty(5399) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                else if (8002.Equals(result.getError()))
                {
                    return "";
                }
                else if (result.isError())
                {
                    return null;
                }
                Dictionary<int, string> firmwareTable = result.getValue() as Dictionary<int, string>;
                if (firmwareTable == null)
                {
                    return "";
                }
                // A null type joins every value in bracket form, for example "[a][b]". An empty
                // table gives "".
                if (kmFirmwareInfoType == null)
                {
                    // Values are concatenated in the dictionary's enumeration order, which
                    // Dictionary does not guarantee to be by key.
                    string allVersions = "";
                    foreach (KeyValuePair<int, string> entry in firmwareTable)
                    {
                        allVersions = allVersions + "[" + entry.Value + "]";
                    }
                    return allVersions;
                }
                int infoType;
                // A type string that is not numeric fails TryParse and gives "", the same result
                // as a key that is missing from the table.
                if (int.TryParse(kmFirmwareInfoType, out infoType) && firmwareTable.ContainsKey(infoType))
                {
                    return firmwareTable[infoType];
                }
                return "";
            }
            catch (Exception e)
            {
                // This log always names property 5320, although the property actually queried here
                // is 5399.
                Log.LogError("DeviceCommunicator.SnmpGetFirmwareFromTable(): Exception caught while getting {0} property.", 5320);
                Log.LogError("DeviceCommunicator.SnmpGetFirmwareFromTable(): Exception:", e);
                return null;
            }
        }

        /// <summary>
        /// get a firmware detail from the firmware detail table via snmp
        /// </summary>
        /// <param name="modelName">model name</param>
        /// <param name="snmpParams">snmp params</param>
        /// <param name="kmFirmwareInfoDetailType">table key; null returns all entries</param>
        /// <returns>firmware detail</returns>
        public string SnmpGetFirmwareDetailsFromTable(string modelName, SnmpParams snmpParams, string kmFirmwareInfoDetailType)
        {
            try
            {
                IDeviceController controller = (IDeviceController)OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(snmpParams.ToHashtable()));
                // Property 5360 holds the detail table, and the null, 8002 and key handling match
                // SnmpGetFirmwareFromTable.
                RequestResult result = controller.GetProperty(5360) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                else if (8002.Equals(result.getError()))
                {
                    return "";
                }
                else if (result.isError())
                {
                    return null;
                }
                Dictionary<int, string> detailTable = result.getValue() as Dictionary<int, string>;
                if (detailTable == null)
                {
                    return "";
                }
                if (kmFirmwareInfoDetailType == null)
                {
                    string allDetails = "";
                    foreach (KeyValuePair<int, string> entry in detailTable)
                    {
                        allDetails = allDetails + "[" + entry.Value + "]";
                    }
                    return allDetails;
                }
                int detailType;
                if (int.TryParse(kmFirmwareInfoDetailType, out detailType) && detailTable.ContainsKey(detailType))
                {
                    return detailTable[detailType];
                }
                return "";
            }
            catch (Exception e)
            {
                // The log text and the 5320 argument are the same as in SnmpGetFirmwareFromTable,
                // so the log does not name this method or property 5360.
                Log.LogError("DeviceCommunicator.SnmpGetFirmwareFromTable(): Exception caught while getting {0} property.", 5320);
                Log.LogError("DeviceCommunicator.SnmpGetFirmwareFromTable(): Exception:", e);
                return null;
            }
        }

        /// <summary>
        /// get color table 1 for copy firmware version via snmp
        /// </summary>
        public string SnmpGetColorTable1ForCopyFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5329);
        }

        /// <summary>
        /// get color table 2 for copy firmware version via snmp
        /// </summary>
        public string SnmpGetColorTable2ForCopyFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5330);
        }

        /// <summary>
        /// get network interface card version via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <returns>NIC version</returns>
        public string SnmpGetNICVersion(SnmpParams parameters)
        {
            Dictionary<string, string> oidDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());
            string descrOid = oidDictionary[SYS_DESCR];
            ISnmpAdaptor adaptor = GetSnmpAdaptor();
            SnmpData data = adaptor.SendGetNext(target, descrOid);
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    string description = data.ToValue(0).ToString();
                    // Only a Success reply is checked for the keywords. A non-matching
                    // description, or a status other than Timeout, moves on to the SEH queries.
                    // Only a timeout stops here.
                    if (description.StartsWith(KEYWORD_IB2X) || description.StartsWith(KEYWORD_IB1X))
                    {
                        // IndexOf finds the first "IB", and both keywords contain it, so the index
                        // is never -1 here.
                        description = description.Substring(description.IndexOf(IB_HEAD));
                        return description;
                    }
                }
                else if (data.OpStatus == OperationStatus.ConnectionProblem)
                {
                    return null;
                }
            }

            StringBuilder version = new StringBuilder();
            string oid = oidDictionary[SEH_NIC_VERSION_MAJOR];
            data = adaptor.SendGetNext(target, oid);
            // A null reply leaves that part out without failing. If all three replies are null the
            // result is "" with no "SEH " prefix.
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    version.Append(data.ToValue(0)).Append(DOT);
                }
                else
                {
                    return null;
                }
            }

            oid = oidDictionary[SEH_NIC_VERSION_RELEASE];
            data = adaptor.SendGetNext(target, oid);
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    version.Append(data.ToValue(0)).Append(DOT);
                }
                else
                {
                    return null;
                }
            }

            oid = oidDictionary[SEH_NIC_VERSION_SUB];
            data = adaptor.SendGetNext(target, oid);
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    version.Append(data.ToValue(0)).Append(DOT);
                }
                else
                {
                    return null;
                }
            }

            // Each part was given a trailing dot, so the last character is removed before the
            // prefix is added. For example, "1.2.3." becomes "SEH 1.2.3".
            if (version.Length > 0)
            {
                version.Remove(version.Length - 1, 1);
                version.Insert(0, SEH_HEAD);
            }
            return version.ToString();
        }

        /// <summary>
        /// get engine system firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp parameters</param>
        /// <returns>engine system firmware version</returns>
        public string SnmpGetEngineSystemFirmware(SnmpParams parameters)
        {
            // index of ENGINE SYSTEM FIRMWARE object.
            int indexOfFirmware = 1;
            // suffix of engine firmware version.
            int suffixOfEngine = 2;
            Dictionary<string, string> oidDictionary = ModelHandler.Instance.OidsDictionary;
            SnmpTarget target = new SnmpTarget(parameters.ToHashtable());

            StringBuilder oid = new StringBuilder(oidDictionary[ENGINE_SYSTEM_FIRMWARE]);
            oid.Append(DOT).Append(indexOfFirmware).Append(DOT).Append(suffixOfEngine);
            SnmpData data = GetSnmpAdaptor().SendGet(target, oid.ToString());
            if (data != null)
            {
                if (data.OpStatus == OperationStatus.Success)
                {
                    return data.ToValue(0).ToString();
                }
            }
            return null;
        }

        /// <summary>
        /// get ECM firmware version via snmp
        /// </summary>
        public string SnmpGetECMFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 60001);
        }

        /// <summary>
        /// get finisher 300 inner firmware version via snmp
        /// </summary>
        public string SnmpGetFinisher300InnerFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 60002);
        }

        /// <summary>
        /// get feeder common firmware version via snmp
        /// </summary>
        public string SnmpGetFeederCommonFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 60003);
        }

        /// <summary>
        /// get finisher 1000/3000 main firmware version via snmp
        /// </summary>
        public string SnmpGetFinisher10003000MainFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 60004);
        }

        /// <summary>
        /// get optional language one firmware version via snmp
        /// </summary>
        public string SnmpGetOptionalLanguageOneFirmware(string modelName, SnmpParams parameters)
        {
            return retryGetStringViaController(modelName, parameters, 5339);
        }

        /// <summary>
        /// get optional language two firmware version via snmp
        /// </summary>
        public string SnmpGetOptionalLanguageTwoFirmware(string modelName, SnmpParams parameters)
        {
            return retryGetStringViaController(modelName, parameters, 5340);
        }

        /// <summary>
        /// get optional language three firmware version via snmp
        /// </summary>
        public string SnmpGetOptionalLanguageThreeFirmware(string modelName, SnmpParams parameters)
        {
            return retryGetStringViaController(modelName, parameters, 5341);
        }

        /// <summary>
        /// get optional language four firmware version via snmp
        /// </summary>
        public string SnmpGetOptionalLanguageFourFirmware(string modelName, SnmpParams parameters)
        {
            return retryGetStringViaController(modelName, parameters, 5342);
        }

        /// <summary>
        /// get optional language five firmware version via snmp
        /// </summary>
        public string SnmpGetOptionalLanguageFiveFirmware(string modelName, SnmpParams parameters)
        {
            return retryGetStringViaController(modelName, parameters, 5343);
        }

        /// <summary>
        /// get a string property via the device controller, retrying while it is empty
        /// </summary>
        /// <param name="modelName">model name</param>
        /// <param name="parameters">snmp params</param>
        /// <param name="propID">property id</param>
        /// <returns>property value</returns>
        private string retryGetStringViaController(string modelName, SnmpParams parameters, int propID)
        {
            int maxRetryCount = 3;
            int retryCount = 0;
            bool retry = true;
            string value = null;
            while (retry)
            {
                value = getStringViaController(modelName, parameters, propID);
                // Null (error) and empty (property missing, error 8002) are both retried, so a
                // device that lacks the language still costs four attempts.
                if (!string.IsNullOrEmpty(value) || retryCount == maxRetryCount)
                {
                    retry = false;
                }
                retryCount++;
                // The sleep follows the exit check, which is why even a first-try success waits
                // one second before returning.
                Thread.Sleep(1000);
            }
            return value;
        }

        /// <summary>
        /// get all optional language firmware versions via snmp, separated by ';'
        /// </summary>
        public string SnmpGetOptionalLanguagesFirmware(string modelName, SnmpParams parameters)
        {
            // Each of the five lookups retries on its own, so a device with no optional languages
            // can take about 20 seconds here.
            string languages = "";
            string languageOne = SnmpGetOptionalLanguageOneFirmware(modelName, parameters);
            string languageTwo = SnmpGetOptionalLanguageTwoFirmware(modelName, parameters);
            string languageThree = SnmpGetOptionalLanguageThreeFirmware(modelName, parameters);
            string languageFour = SnmpGetOptionalLanguageFourFirmware(modelName, parameters);
            string languageFive = SnmpGetOptionalLanguageFiveFirmware(modelName, parameters);
            languages += string.IsNullOrEmpty(languageOne) ? "" : languageOne + ";";
            languages += string.IsNullOrEmpty(languageTwo) ? "" : languageTwo + ";";
            languages += string.IsNullOrEmpty(languageThree) ? "" : languageThree + ";";
            languages += string.IsNullOrEmpty(languageFour) ? "" : languageFour + ";";
            languages += string.IsNullOrEmpty(languageFive) ? "" : languageFive + ";";
            // Every non-empty part was given a trailing ';', so removing the last character leaves
            // only separators. For example, "A;B;" becomes "A;B". When nothing was found the
            // result is "", never null.
            if (languages.Length != 0)
            {
                languages = languages.Substring(0, languages.Length - 1);
            }
            return languages;
        }

        /// <summary>
        /// get status
        /// </summary>
        /// <param name="detectedErrorState">detected error state</param>
        /// <param name="printerStatus">printer status</param>
        /// <returns>device status</returns>
        private static string GetStatusString(sbyte detectedErrorState, sbyte printerStatus)
        {
            String result;
            // An sbyte with the top bit set is negative, so any non-zero value enters this
            // branch, and the 0x80 test below can be reached.
            if (detectedErrorState != 0)
            {
                // The order of these tests sets the priority when several bits are set at once:
                // jam, cover, add toner, add paper, attention, low toner, low paper, offline.
                // Reordering them changes what is reported.
                if ((detectedErrorState & 0x04) > 0)
                {
                    result = STATUS_PAPER_JAM;
                }
                else if ((detectedErrorState & 0x08) > 0)
                {
                    result = STATUS_COVER_OPEN;
                }
                else if ((detectedErrorState & 0x10) > 0)
                {
                    result = STATUS_ADD_TONER;
                }
                else if ((detectedErrorState & 0x40) > 0)
                {
                    result = STATUS_ADD_PAPER;
                }
                else if ((detectedErrorState & 0x01) > 0)
                {
                    result = STATUS_NEEDS_ATTENTION;
                }
                else if ((detectedErrorState & 0x20) > 0)
                {
                    result = STATUS_LOW_TONER;
                }
                else if ((detectedErrorState & 0x80) > 0)
                {
                    result = STATUS_LOW_PAPER;
                }
                else if ((detectedErrorState & 0x02) > 0)
                {
                    result = STATUS_OFFLINE;
                }
                else
                {
                    // A non-zero byte has at least one of the eight tested bits set, so this
                    // branch cannot be reached.
                    result = STATUS_UNKNOWN;
                }
            }
            else if (printerStatus == 4)
            {
                result = STATUS_PRINTING;
            }
            else
            {
                result = STATUS_READY;
            }
            return result;
        }

        /// <summary>
        /// Gets the DeviceData accessor.
        /// </summary>
        /// <returns>
        /// The device data accessor.
        /// </returns>
        public static IDeviceCommunicator GetDataAccessor()
        {
            // Returns a new instance on every call. Each instance resolves its logger lazily on
            // first use of Log.
            return new DeviceCommunicator();
        }

        /// <summary>
        /// Send file via FTP
        /// </summary>
        /// <param name="parameters">FTP parameters</param>
        /// <param name="bytes">content</param>
        /// <param name="targetPath">target path</param>
        /// <returns>result</returns>
        public int FtpPutFile(FtpParams parameters, Byte[] bytes, string targetPath)
        {
            return AdaptorFactory.Instance.GetFtpAdaptor().Put(parameters, bytes, targetPath);
        }

        /// <summary>
        /// Write data via TCP
        /// </summary>
        /// <param name="parameters">TCP parameters</param>
        /// <param name="data">data</param>
        /// <returns>TCP method result</returns>
        public TcpData TcpWriteData(TcpParams parameters, String data)
        {
            ITcpAdaptor adaptor = AdaptorFactory.Instance.GetTcpAdaptor();
            TcpData result;
            // A return value of 0 from Connect means connected. Any other value skips the write
            // and returns a new TcpData with ErrorStatus 1.
            if (adaptor.Connect(parameters) == 0)
            {
                result = adaptor.Write(data);
                // Disconnect is reached only when Write returns; an exception from Write
                // propagates without disconnecting.
                adaptor.Disconnect();
            }
            else
            {
                result = new TcpData();
                result.ErrorStatus = 1;
            }
            return result;
        }

        /// <summary>
        /// Read data via TCP
        /// </summary>
        /// <param name="parameters">TCP parameters</param>
        /// <returns>TCP method result</returns>
        public TcpData TcpReadData(TcpParams parameters)
        {
            ITcpAdaptor adaptor = AdaptorFactory.Instance.GetTcpAdaptor();
            TcpData result;
            // Every read waits one second before connecting.
            Thread.Sleep(1000);
            if (adaptor.Connect(parameters) == 0)
            {
                result = adaptor.Read();
                adaptor.Disconnect();
            }
            else
            {
                result = new TcpData();
                result.ErrorStatus = 1;
            }
            return result;
        }

        /// <summary>
        /// Snmp support
        /// </summary>
        #region Snmp

        /// <summary>
        /// Gets the snmp adaptor
        /// </summary>
        /// <returns>The snmp adaptor.</returns>
        private static ISnmpAdaptor GetSnmpAdaptor()
        {
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }

        /// <summary>
        /// Shared lookup for controller properties. It returns null when there is no result, on an
        /// error other than 8002, or on any exception. It returns "" on error 8002. Otherwise it
        /// returns the result's StringValue. Callers depend on null and "" meaning different
        /// things.
        /// </summary>
        private string getStringViaController(string modelName, SnmpParams parameters, int propID)
        {
            try
            {
                IDeviceController controller = (IDeviceController)OBROVIK.AccessDevice.DeviceController.DeviceController.GetController(modelName, new AdaptorParams(parameters.ToHashtable()));
                RequestResult result = controller.GetProperty(propID) as RequestResult;
                if (result == null)
                {
                    return null;
                }
                else if (8002.Equals(result.getError()))
                {
                    return "";
                }
                else if (result.isError())
                {
                    return null;
                }
                Log.LogInformation("DeviceCommunicator.getStringViaController(): {0} = '{1}'", propID, result.StringValue);
                return result.StringValue;
            }
            catch (Exception e)
            {
                Log.LogError("DeviceCommunicator.getStringViaController(): Exception caught while getting {0} property.", propID);
                Log.LogError("DeviceCommunicator.getStringViaController(): Exception:", e);
                return null;
            }
        }

        /// <summary>
        /// get product line platform firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>product line platform firmware version</returns>
        public String SnmpGetProductLinePlatformFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5344);
        }

        /// <summary>
        /// get extension service platform firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>extension service platform</returns>
        public String SnmpGetExtensionServicePlatformFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5345);
        }

        /// <summary>
        /// get common basic application firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>common basic application firmware version</returns>
        public string SnmpGetCommonBasicAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5346);
        }

        /// <summary>
        /// get system setting application firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>system setting application firmware version</returns>
        public string SnmpGetSystemSettingAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5347);
        }

        /// <summary>
        /// get management application firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>management application firmware version</returns>
        public string SnmpGetMaintenaceAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5348);
        }


        /// <summary>
        /// get copy application firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>copy application firmware version</returns>
        public string SnmpGetCopyAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5349);
        }

        /// <summary>
        /// get print application firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>print application firmware version</returns>
        public string SnmpGetPrintAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5350);
        }

        /// <summary>
        /// get send application firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>send application firmware version</returns>
        public string SnmpGetSendAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5351);
        }

        /// <summary>
        /// get box application firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>box application firmware version</returns>
        public string SnmpGetBoxAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5352);
        }

        /// <summary>
        /// get fax application firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>fax application firmware version</returns>
        public string SnmpGetFaxAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5353);
        }

        /// <summary>
        /// get web page application firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>web page application firmware version</returns>
        public string SnmpGetWebPageAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5354);
        }

        /// <summary>
        /// get authentication application firmware version via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>authentication application firmware version</returns>
        public string SnmpGetAUTHAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5355);
        }

        /// <summary>
        /// get panel control system firmware version via smnp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>panel control system firmware version</returns>
        public string SnmpGetPanelControlSystemApp(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5359);
        }

        /// <summary>
        /// get service cooperation application firmware via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>service cooperation application firmware</returns>
        public string SnmpGetServiceCooperationAppFirmware(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5356);
        }

        /// <summary>
        /// get package version info via snmp
        /// </summary>
        /// <param name="parameters">snmp params</param>
        /// <returns>package version info</returns>
        public String SnmpGetPackageVersionInfo(string modelName, SnmpParams parameters)
        {
            return getStringViaController(modelName, parameters, 5358);
        }

        #endregion Snmp
    }
}
