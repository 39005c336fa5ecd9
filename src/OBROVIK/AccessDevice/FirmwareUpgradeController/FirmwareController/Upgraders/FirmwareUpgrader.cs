using System;
using System.Collections.Generic;
using System.Net.Sockets;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    /// <summary>
    /// Base of the firmware upgraders: picks the upgrader for a firmware type, reports progress and
    /// reads the device's firmware versions before and after an upgrade.
    /// </summary>
    internal abstract class FirmwareUpgrader
    {
        private const string MissingVersion = "000_0000.000.000";

        private static readonly Lazy<ILogger<FirmwareUpgrader>> lazyLogger = IoC.Instance().GetLazy<ILogger<FirmwareUpgrader>>();

        /// <summary>
        /// Versions read by ObtainPreUpgradeVersions, by firmware type.
        /// </summary>
        protected readonly Dictionary<string, string> preUpgradeVersions = new Dictionary<string, string>();

        /// <summary>
        /// Set once the upgrade has finished; loops that wait for the device stop on it.
        /// </summary>
        protected volatile bool isFinished;

        protected FirmwareUpgrader(Firmware firmware, bool forceIPv4)
        {
            Firmware = firmware ?? throw new ArgumentNullException(nameof(firmware));
            ForceIPv4 = forceIPv4;
        }

        public event FirmwareController.ProgressEventHandler ProgressReport;

        protected Firmware Firmware { get; }

        protected bool ForceIPv4 { get; }

        protected static ILogger<FirmwareUpgrader> Log => lazyLogger.Value;

        public abstract UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo);

        /// <summary>
        /// Returns the upgrader for the firmware's type, or null when no upgrader handles it.
        /// </summary>
        public static FirmwareUpgrader Create(Firmware firmware, string modelName, bool forceIPv4)
        {
            if (firmware == null)
            {
                throw new ArgumentNullException(nameof(firmware));
            }

            var type = firmware.Type;
            if (type == Firmware.FIRMWARE_TYPE_IB2X)
            {
                return new IB2XFirmwareUpgrader(firmware, forceIPv4);
            }
            if (type == Firmware.FIRMWARE_TYPE_ONECPU)
            {
                return new OneCpuFirmwareUpgrader(firmware, forceIPv4);
            }
            if (type == Firmware.FIRMWARE_TYPE_WISECORE2)
            {
                return new WiseCore2FirmwareUpgrader(firmware, forceIPv4);
            }
            if (type == Firmware.FIRMWARE_TYPE_WISECORE3)
            {
                return modelName != null && ModelHandling.ModelHandler.Instance.isDeviceWisecore4(modelName)
                    ? new WiseCore4FirmwareUpgrader(firmware, forceIPv4)
                    : new WiseCore3FirmwareUpgrader(firmware, forceIPv4);
            }
            if (type == Firmware.FIRMWARE_TYPE_WISECORE4)
            {
                return new WiseCore4FirmwareUpgrader(firmware, forceIPv4);
            }
            if (type == Firmware.FIRMWARE_TYPE_WISECORE3_ALPHARD2)
            {
                return new WiseCore3Alphard2FirmwareUpgrader(firmware, forceIPv4);
            }
            if (type == Firmware.FIRMWARE_TYPE_WISECORE3_SIRIUS_LIBRA)
            {
                return new WiseCore3SiriusLibraFirmwareUpgrader(firmware, forceIPv4);
            }
            if (type == Firmware.FIRMWARE_TYPE_KIZUNA)
            {
                return new KizunaFirmwareUpgrader(firmware, forceIPv4);
            }
            if (type == Firmware.FIRMWARE_TYPE_AQUARIUS)
            {
                return new AquariusFirmwareUpgrader(firmware, forceIPv4);
            }

            return null;
        }

        /// <summary>
        /// Logs the message and reports it as progress without changing the percentage.
        /// </summary>
        protected void WriteLog(UpgradeTarget target, string message)
        {
            WriteLog(target, message, true);
        }

        /// <summary>
        /// Logs the message and reports it as progress at the given percentage.
        /// </summary>
        protected void WriteLog(UpgradeTarget target, string message, int percentage)
        {
            Log.LogDebug("[{0}] {1}", target?.Address, message);
            ProgressReport?.Invoke(Firmware, target, new UpgradeProgress(message, percentage));
        }

        /// <summary>
        /// Logs the message; it is reported as progress only when report is true.
        /// </summary>
        protected void WriteLog(UpgradeTarget target, string message, bool report)
        {
            Log.LogDebug("[{0}] {1}", target?.Address, message);
            if (report)
            {
                ProgressReport?.Invoke(Firmware, target, new UpgradeProgress(message));
            }
        }

        /// <summary>
        /// Ends the upgrade: marks it finished, reports the result at 100% and returns it.
        /// </summary>
        protected UpgradeResult Finish(UpgradeTarget target, UpgradeResult result)
        {
            isFinished = true;
            WriteLog(target, $"Firmware upgrade finished. Result: {result}", 100);
            return result;
        }

        protected static UpgradeResult CreateErrorResult(Exception ex)
        {
            if (ex is System.Net.WebException || ex is SocketException || ex is TimeoutException)
            {
                return new UpgradeResult(OperationStatusInfo.ConnectionError, ex.Message);
            }

            return new UpgradeResult(OperationStatusInfo.Failed, ex.Message);
        }

        /// <summary>
        /// Reads the device status. A status that could not be read gives false with a null status.
        /// </summary>
        protected static bool IsStatusUpgradable(SnmpParams snmpParams, out string status)
        {
            status = DeviceCommunicatorFactory.GetDeviceAccessor().SnmpGetStatus(snmpParams);
            return status == DeviceCommunicator.DeviceCommunicator.STATUS_READY
                   || status == DeviceCommunicator.DeviceCommunicator.STATUS_LOW_TONER
                   || status == DeviceCommunicator.DeviceCommunicator.STATUS_LOW_PAPER;
        }

        protected void ObtainPreUpgradeVersions(string[] firmwareTypes, UpgradeTarget target)
        {
            ObtainPreUpgradeVersions(firmwareTypes, target, false);
        }

        /// <summary>
        /// Remembers the versions installed before the upgrade, so VersionChanged can tell whether
        /// the device took the new firmware.
        /// </summary>
        protected void ObtainPreUpgradeVersions(string[] firmwareTypes, UpgradeTarget target, bool isOptionalFirmwaresUpgrade)
        {
            preUpgradeVersions.Clear();
            foreach (var firmwareType in firmwareTypes)
            {
                if (preUpgradeVersions.ContainsKey(firmwareType))
                {
                    continue;
                }

                try
                {
                    var version = GetFirmwareVersion(firmwareType, null, target.SnmpParams, target, isOptionalFirmwaresUpgrade);
                    preUpgradeVersions[firmwareType] = version;
                    WriteLog(target, $"Version before upgrade: {firmwareType} : {version}", false);
                }
                catch (Exception ex)
                {
                    WriteLog(target, $"Cannot read the version of {firmwareType} before upgrade. Reason: {ex.Message}", false);
                }
            }
        }

        /// <summary>
        /// True when a version was read before the upgrade and the device now reports another one.
        /// </summary>
        protected bool VersionChanged(string firmwareType, string deviceVersion)
        {
            return deviceVersion != null
                   && preUpgradeVersions.TryGetValue(firmwareType, out var before)
                   && before != null
                   && !before.Equals(deviceVersion);
        }

        /// <summary>
        /// True when every optional language version of the firmware is among those the device reports.
        /// </summary>
        protected bool CheckOptionalLanguages(string firmwareVersion, string deviceVersion)
        {
            if (firmwareVersion == null || deviceVersion == null)
                return false;
            var separators = new[] { ',', ';', ' ' };
            var installed = deviceVersion.Split(separators, StringSplitOptions.RemoveEmptyEntries);
            return firmwareVersion.Split(separators, StringSplitOptions.RemoveEmptyEntries).All(installed.Contains);
        }

        protected string GetFirmwareVersion(string firmwareType, string firmwareVersion, SnmpParams snmpParams, UpgradeTarget target)
        {
            return GetFirmwareVersion(firmwareType, firmwareVersion, snmpParams, target, false);
        }

        /// <summary>
        /// Reads the device's version of one firmware category; null when the device gave none.
        /// </summary>
        protected string GetFirmwareVersion(string firmwareType, string firmwareVersion, SnmpParams snmpParams, UpgradeTarget target, bool isOptionalFirmwaresUpgrade)
        {
            var single = new Firmware
            {
                Type = Firmware.Type,
                Category = firmwareType,
                Version = firmwareVersion ?? string.Empty,
                Optional = isOptionalFirmwaresUpgrade ? Firmware.Optional : string.Empty,
                ResetVersion = Firmware.ResetVersion
            };

            var version = new FirmwareUpgradeService().GetDeviceFirmwareVersion(single, target.ModelName, snmpParams);
            return string.IsNullOrEmpty(version) || version == MissingVersion ? null : version;
        }

        /// <summary>
        /// Receives into the buffer until it is full or the peer closes. A timeout throws
        /// ReceiveTimeoutException carrying the bytes received so far.
        /// </summary>
        public static void Receive(Socket socket, byte[] buffer, int offset, int size, int timeout, out int received)
        {
            received = 0;
            socket.ReceiveTimeout = timeout;
            while (received < size)
            {
                int read;
                try
                {
                    read = socket.Receive(buffer, offset + received, size - received, SocketFlags.None);
                }
                catch (SocketException ex) when (ex.SocketErrorCode == SocketError.TimedOut || ex.SocketErrorCode == SocketError.WouldBlock)
                {
                    throw new ReceiveTimeoutException(received, ex);
                }

                if (read == 0)
                {
                    break;
                }

                received += read;
            }
        }

        /// <summary>
        /// Thrown by Receive on a timeout.
        /// </summary>
        public class ReceiveTimeoutException : Exception
        {
            public ReceiveTimeoutException(int received, Exception innerException)
                : base("Timeout while receiving data", innerException)
            {
                Received = received;
            }

            public int Received { get; }
        }
    }
}
