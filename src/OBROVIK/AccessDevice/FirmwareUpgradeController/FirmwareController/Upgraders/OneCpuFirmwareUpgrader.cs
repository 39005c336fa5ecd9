/*
 * Upgrades a device in two steps: it sends "!R! UPGR "SYS";EXIT;" over TCP, then uploads the
 * firmware bytes by FTP, and then confirms the result by polling the system firmware string over
 * SNMP. Each step runs only if the previous one succeeded, and every exit reports through Finish.
 * ExtendSleepTime, when positive, delays the whole sequence before the first device access.
 */
using System;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    /// <summary>
    /// ダウンロード方式ファームアップグレードの実装クラス
    /// </summary>
    internal class OneCpuFirmwareUpgrader : FirmwareUpgrader
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="firmware">対象ファームウェア情報</param>
        /// <param name="forceIPv4">IPv4アドレスで通信を強制するフラグ</param>
        public OneCpuFirmwareUpgrader(Firmware firmware, bool forceIPv4)
            : base(firmware, forceIPv4)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="firmware">対象ファームウェア情報</param>
        public OneCpuFirmwareUpgrader(Firmware firmware)
            : base(firmware , false)
        {
        }

        /// <summary>
        /// Milliseconds to wait before any device access; 0 or less skips the wait.
        /// </summary>
        public int ExtendSleepTime { get; set; }

        /// <summary>
        /// ファームウェアアップグレードの実施
        /// </summary>
        /// <param name="target">アップグレード対象デバイス情報</param>
        /// <param name="serverAgentInfo">サーバー情報</param>
        /// <returns>アップグレード結果</returns>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            WriteLog(target, "Firmware upgrade started.");

            if (target == null)
            {
                throw new ArgumentNullException(nameof(target));
            }

            bool commandOK = false;

            if (this.ExtendSleepTime > 0)
            {
                try
                {
                    System.Threading.Thread.Sleep(this.ExtendSleepTime);
                }
                catch (Exception ex)
                {
                    WriteLog(target, $"Caught exception: Reason: {ex.Message}");
                }
            }

            // メイン処理（発行コマンドのみ送る）
            try
            {
                WriteLog(target, "Authenticated", 10);

                string deviceStatus;
                // NotReady needs a non-null status string that is not upgradable; a null status
                // lets the upgrade go on.
                if (!IsStatusUpgradable(target.SnmpParams, out deviceStatus) && deviceStatus != null)
                {
                    return Finish(target, new UpgradeResult(OperationStatusInfo.NotReady, $"Device status error ({deviceStatus})"));
                }

                WriteLog(target, "Device is ready", 20);

                var environment = DeviceCommunicatorFactory.GetDeviceAccessor();

                string commandString = @"!R! UPGR ""SYS"";EXIT;";// [!R! UPGR "SYS";EXIT;]
                WriteLog(target, $"Sending command to device. Command: {commandString}", false);

                // Only ErrorStatus 0 counts as accepted. Anything else ends as Failed "Unknown
                // error" before any file is sent.
                commandOK = environment.TcpWriteData(target.TcpParams, commandString).ErrorStatus == 0;

            }
            catch (Exception ex)
            {
                WriteLog(target, "Caught exception:Reason:" + ex.Message, false);
                return Finish(target, CreateErrorResult(ex));
            }

            // メイン処理失敗
            if (!commandOK)
            {
                return Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "Unknown error"));
            }

            WriteLog(target, "Initiating upgrade", 30);

            // メイン処理続き（FTP on TCP でアップグレードファームファイルを送る）
            commandOK = false;

            try
            {
                System.Threading.Thread.Sleep(3000);
            }
            catch (Exception ex)
            {
                WriteLog(target, $"Caught exception: Reason: {ex.Message}");
            }

            try
            {
                var environment = DeviceCommunicatorFactory.GetDeviceAccessor();

                // Timeouts under 1000 are multiplied by 3000 on the target's own FtpParams: 5
                // becomes 15000, while 1000 or more is left as is.
                if (target.FtpParams.Timeout < 1000)
                {
                    target.FtpParams.Timeout = target.FtpParams.Timeout * 3000;
                }
                var resultCode = environment.FtpPutFile(target.FtpParams, Firmware.RawData, this.Firmware.FirmwareFileInfoName);

                // Result 2 maps to AuthenticationFailed, and every other non-zero code is a plain
                // failure.
                if (resultCode != 0)
                {
                    switch (resultCode)
                    {
                        case 2:
                            return Finish(target, new UpgradeResult(OperationStatusInfo.AuthenticationFailed, "Authentication failed"));
                        default:
                            return Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "Unknown error"));
                    }
                }
                WriteLog(target, "Sending firmware file: OK");
                commandOK = true;
            }
            catch (Exception e )
            {
                // An exception leaves commandOK false, so polling is skipped and the run ends
                // Failed "Unknown error".
                WriteLog(target, $"Caught exception: Reason: {e.Message}");
            }

            WriteLog(target, "Waiting while firmware is written");
            var errorCount = 0;
            var waitingAlways = true;
            // The first wait is 15 s and later waits are 5 s. More than 60 polls without an answer
            // end as Timeout, after at least 15 + 60 × 5 = 315 s. Exceptions are logged and
            // counted.
            while (commandOK)
            {
                try
                {
                    if (waitingAlways)
                    {
                        WriteLog(target, "Waiting while firmware is written",40);
                        System.Threading.Thread.Sleep(15000); // 15秒
                        waitingAlways = false;

                        WriteLog(target, "Verifying results", 80);
                    }
                    else
                    {
                        System.Threading.Thread.Sleep(5000); // 5秒
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(target, $"Caught exception: Reason: {ex.Message}");
                }

                try
                {
                    var environment = DeviceCommunicatorFactory.GetDeviceAccessor();

                    string systemFirmware = environment.SnmpGetSystemFirmware(target.SnmpParams);
                
                
                    if (systemFirmware != null)
                    {
                        // Success only when the reported firmware starts with Firmware.Version,
                        // for example "2.1.0 build 7" against "2.1". Any other non-null answer
                        // fails at once without more polling.
                        if (systemFirmware.IndexOf(Firmware.Version) == 0)
                        {
                            return Finish(target, new UpgradeResult(OperationStatusInfo.Success, string.Empty));
                        }
                        else
                        {
                            return Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "Unknown error"));
                        }
                    }
                    else
                    {
                        // Null answers and exceptions share errorCount, so 61 misses of either
                        // kind in total end as Timeout "No response".
                        if (++errorCount > 60)
                        {
                            return Finish(target, new UpgradeResult(OperationStatusInfo.Timeout, "No response"));
                        }
                    }
                }
                catch (Exception ex)
                {
                    WriteLog(target, $"Caught exception: Reason: {ex.Message}", false);
                    if (++errorCount > 60)
                    {
                        return Finish(target, new UpgradeResult(OperationStatusInfo.Timeout, "No response"));
                    }
                }
            }

            return Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "Unknown error"));
        }
    }
}
