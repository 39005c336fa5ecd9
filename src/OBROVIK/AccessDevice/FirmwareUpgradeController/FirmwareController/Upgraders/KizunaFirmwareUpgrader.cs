/*
 * Upgrades a device by the download method: a KCFG "UPDT" command sent over TCP gives the device
 * the server URL, file path and file name, the code then waits for the device to take the file and
 * reboot, and finally reads installed versions back over SNMP. Upgrade runs the whole sequence.
 * The reboot wait first watches sysUpTime for a drop. Models other than Cassiopea, DolphinNet and
 * 5thPlus then open a TCP socket and read XML status until code 2000 arrives, SNMP answers or a
 * retry limit is reached. checkResult and checkOptionalCassettesVersion do the final version
 * checks and write each outcome into Firmware.Results, and the base class's isFinished flag can
 * cut the waits short.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    /// <summary>
    /// ダウンロード方式ファームアップグレードの実装クラス
    /// </summary>
	internal class KizunaFirmwareUpgrader : FirmwareUpgrader
	{
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="firmware">対象ファームウェア情報</param>
        public KizunaFirmwareUpgrader(Firmware firmware)
            : base(firmware, false)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="firmware">対象ファームウェア情報</param>
        /// <param name="forceIPv4">IPv4アドレスで通信を強制するフラグ</param>
        public KizunaFirmwareUpgrader(Firmware firmware, bool forceIPv4)
            : base(firmware, forceIPv4)
        {
        }

        /// <summary>
        /// ファームウェアアップグレードの実施
        /// </summary>
        /// <param name="target">アップグレード対象デバイス情報</param>
        /// <param name="serverAgentInfo">サーバー情報</param>
        /// <returns>アップグレード結果</returns>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            WriteLog(target, "Firmware upgrade started.");
            // Category and Version are colon-separated lists paired by position. For example,
            // Category "Engine:Panel" with Version "1.0:2.0:3.0" gives max 2, so the third version
            // is never logged or checked. Empty entries are dropped before pairing, which shifts
            // every later pair.
            var firmwareTypes = Firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var firmwareVersions = Firmware.Version.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var max = Math.Min(firmwareTypes.Length, firmwareVersions.Length);
            for (var i = 0; i < max; i++)
            {
                WriteLog(target, firmwareTypes[i] + " : " + firmwareVersions[i], false);
            }

            ObtainPreUpgradeVersions(firmwareTypes, target);

            var ret = false;
            var thridErrorReceived = "";
            // One accessor carries the upgrade command and every SNMP poll in this method,
            // including the reboot and version checks.
            var deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();

            // メイン処理（アップグレードコマンドをターゲットデバイスに送る）
            try
            {
                WriteLog(target, "Authenticated", 10);
                Thread.Sleep(800);
                string deviceStatus;
                // NotReady needs both a non-upgradable answer and a non-null status string. When
                // deviceStatus comes back null, the upgrade continues.
                if (!IsStatusUpgradable(target.SnmpParams, out deviceStatus) && deviceStatus != null)
                {
                    return Finish(target,
                        new UpgradeResult(OperationStatusInfo.NotReady, $"Device status error ({deviceStatus})"));
                }
                WriteLog(target, "Device is ready", 20);
                Thread.Sleep(800);

                // ダウンロード方式アップグレード要求コマンド
                string upgradeRequestCommand;
                try
                {
                    var firmwareFileName = Firmware.FirmwareFileInfoName;
                    // Server URL, file path and file name are each wrapped in double quotes and
                    // joined with commas, and EXIT closes the command string.
                    upgradeRequestCommand = "!R! KCFG " + "\"UPDT\", \"network\",\"mix\",\"" + serverAgentInfo.ServerUrl + "\",\"" + serverAgentInfo.FilePath + "\",\"" + firmwareFileName + "\";EXIT;";
                }
                catch (HttpServerException hse)
                {
                    // An HttpServerException here reaches the caller only as "Unknown Error"; its
                    // real message goes to the log.
                    WriteLog(target, "Upgrade failed. Reason: " + hse.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "Unknown Error"));
                }

                var upgradeRequestTcpParams = target.TcpParams;
                // The 12 s timeout applies to the upgrade request write.
                upgradeRequestTcpParams.Timeout = 12000;

                WriteLog(target, "Sending command to device. Command: " + upgradeRequestCommand, false);
                // Only an ErrorStatus of 0 counts as sent. Any other value leaves ret false, and
                // the run ends Failed right after this try block.
                ret = deviceAccessor.TcpWriteData(
                    upgradeRequestTcpParams,
                    upgradeRequestCommand).ErrorStatus == 0;
                WriteLog(target, "Initiating upgrade", 30);
                Thread.Sleep(800);
                WriteLog(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex)
            {
                WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                // Any other exception in the send phase, including one from the status check, ends
                // the upgrade through CreateErrorResult.
                return Finish(target, CreateErrorResult(ex));
            }

            if (!ret)
            {
                // No error text is collected on this path, so the reported message falls back to
                // "Unknown Error".
                if (thridErrorReceived.Length == 0)
                {
                    thridErrorReceived = "Unknown Error";
                }
                return Finish(target, new UpgradeResult(OperationStatusInfo.Failed, thridErrorReceived));
            }

            // A separate SnmpParams built from the target's values, with a 2 s timeout and one
            // retry, keeps each reboot poll short. target.SnmpParams is still what the later
            // version checks use.
            var snmpParams = new SnmpParams(target.SnmpParams.ToHashtable())
            {
                Timeout = 2000,
                Retry = 1
            };
            // -1 means no reading yet, so the first reading can never look like a drop.
            var previousUpTime = -1L;
            var rebootDetected = false;
            for (var i = 0; ; i++)
            {
                WriteLog(target, "Waiting device reboot..." + i + " iteration", false);
                var strUpTime = deviceAccessor.SnmpGetSysUpTime(snmpParams);
                if (strUpTime != null)
                {
                    long curUpTime;
                    if (long.TryParse(strUpTime, out curUpTime))
                    {
                        // A sysUpTime lower than the previous one means the counter restarted, so
                        // the device rebooted. For example, readings 48000 then 350 set
                        // rebootDetected. A reply that does not parse as a number leaves
                        // previousUpTime unchanged.
                        if (curUpTime < previousUpTime)
                        {
                            WriteLog(target,
                                $"Waiting device reboot...Device's sysUpTime is {curUpTime} < {previousUpTime}. Device rebooted. Breaking...",
                                false);
                            rebootDetected = true;
                            previousUpTime = curUpTime;
                            break;
                        }
                        previousUpTime = curUpTime;
                    }

                    /* Change for Cassiopea/DolphinNet/5thPlus : XML status polling till device reboot, and send poll back after reboot(1.08)
                1. TCP Connection for Cassio/DolphinNet/5thPlus needed before reboot,hence time taken is more than 3 mins. Hence adding extra time based on device.
                    3mins (Kizuna normal case)
                    5mins (Indigo)
                    30mins (Cassio/DolphinNet/5thPlus)
                 XML Status in the same TCP connection is retried (15 times > 10s) before reboot, hence no drop should be seen during TCP connection establishment time after Reboot.
                 Currently XML Status sent ERROR in functionInfo only for Optiongin - hence normal functioning alone observed.
                     */
                    if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target))
                    {
                        // With 500 ms sleeps plus SNMP time, the 3601 sleeps before the limit take
                        // at least 30 minutes for these three models. Other models stop after 361
                        // sleeps, a little over 3 minutes. Hitting either limit does not fail the
                        // upgrade; it only leaves rebootDetected false.
                        if (i > 3600) // loop for 30 mins.
                        {
                            WriteLog(target,
                                "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...",
                                false);
                            break;
                        }
                    }
                    else if (i > 360) // loop for 3 mins.
                    {
                        WriteLog(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...",
                            false);
                        break;
                    }
                    WriteLog(target,
                        $"Waiting device reboot...Device responded {strUpTime}. Waiting...",
                        false);
                    Thread.Sleep(500);
                }
                else
                {
                    // Silence on SNMP is taken as the device going down, so the wait ends without
                    // marking a reboot.
                    WriteLog(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                    break;
                }
            }

            // True selects the 5 s settle time before verification instead of 40 s. It is set for
            // the three slower models, and when SNMP answers during the XML wait before any reboot
            // was seen.
            var isDownloadUpgrade = false;
            // ファーム反映後リブートを待つ
            // Cassiopea/DolphinNet : releaseNotes4Firmware.iniのfwmode=1 : Reboot待ちは行わない方式を使用。XML Status がERRORだとしても, いつか装置はリブートし通常状態に戻る。
            if (!(isCassiopea(target) || isDolphinNet(target) || is5thPlus(target)))
            {
#region Establish SOAP for XML Check Requests Socket Connections

                // ポーリングリトライカウント
                var softDownTimeRetryCount = 0;
                var resultReceived = false;
                // Cleared before the status loop, which ends early as Failed only if this text is
                // non-empty.
                thridErrorReceived = "";
                var xmlCheckRequestTcpParams = target.TcpParams;
                // This 10 s value serves as the socket send timeout, the receive timeout, and the
                // minimum length of an attempt that gets no data.
                xmlCheckRequestTcpParams.Timeout = 10000; // for TCP (5s is SA recommendation)

                // ターゲットデバイスにソケット接続開始
                if (!IPAddress.TryParse(xmlCheckRequestTcpParams.Address, out IPAddress ipAddress))
                {
                    ret = false;
                }
                // The socket's address family follows the parsed address and falls back to IPv4
                // when parsing failed.
                var socket = new Socket(ipAddress?.AddressFamily ?? AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.SendTimeout =
                    xmlCheckRequestTcpParams
                        .Timeout; // ソケットのタイムアウトとターゲットデバイスのタイムアウトは一致。
                socket.ReceiveTimeout = xmlCheckRequestTcpParams.Timeout;
                var connectCount = 0;

                // Each pass sleeps 1 s and then connects. Success breaks out; an exception counts
                // a failure and loops. After 121 failures, ret turns false, so at least 121 s of
                // retrying can pass before the upgrade is given up as Failed.
                while (ret) // ファームダウンロード処理が500以外で終了しているなら、Reboot待ちのSOAPに進む
                {
                    try
                    {
                        if (isFinished)
                        {
                            break;
                        }

                        WriteLog(target,
                            "Establishing connection [Sleeping](" + (connectCount + 1) + ")...",
                            false);
                        Thread.Sleep(1000);
                        WriteLog(target,
                            "Establishing connection [Connecting](" + (connectCount + 1) + ")...",
                            false);
                        socket.Connect(ipAddress, xmlCheckRequestTcpParams.Port);
                        WriteLog(target, "Connected...", false);
                    }
                    catch (Exception)
                    {
                        WriteLog(target,
                            "Establishing connection [Exception](" + (connectCount + 1) + ")...",
                            false);
                        if (++connectCount > 120) // 120回試してもつながらなければ抜ける
                        {
                            ret = false;
                        }
                        continue;
                    }

                    break;
                }

                #endregion

                #region XML Status Check Retries

                // One 65535-byte buffer is reused by every receive, and only the first rec bytes
                // of each fill are decoded.
                var buff = new byte[65535];
                string strUpTimeAfterReboot;

                // After a reboot seen in the first wait, the baseline becomes the device's current
                // uptime. A later drop is then measured against the restarted counter, not the
                // pre-reboot value.
                if (rebootDetected)
                {
                    strUpTimeAfterReboot = deviceAccessor.SnmpGetSysUpTime(snmpParams);
                    if (strUpTimeAfterReboot != null)
                    {
                        long curUpTimeAfterReboot;
                        if (long.TryParse(strUpTimeAfterReboot, out curUpTimeAfterReboot))
                        {
                            previousUpTime = curUpTimeAfterReboot;
                        }
                    }
                }

                while (ret)
                {
                    try
                    {
                        if (isFinished)
                        {
                            break;
                        }
                        var responseTime = DateTime.Now;

                        WriteLog(target,
                            $"XML Check Result (Attempt No {softDownTimeRetryCount + 1}): Waiting for TCP response from device...",
                           false);
                        int rec;

                        try
                        {
                            WriteLog(target, "Waiting for data (" + (softDownTimeRetryCount + 1) + ")...", false);
                            // Reads up to the buffer size or until the 10 s timeout runs out.
                            OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders.FirmwareUpgrader.Receive(socket, buff, 0, buff.Length, xmlCheckRequestTcpParams.Timeout, out rec);
                            WriteLog(target, "Buffer filled (" + (softDownTimeRetryCount + 1) + ")...", false);
                        }
                        catch (ReceiveTimeoutException ex)
                        {
                            // On timeout the exception carries the byte count already received, so
                            // a partial reply is still parsed rather than lost.
                            rec = ex.Received;
                            WriteLog(target,
                                "Waiting for data [timeout](" + (softDownTimeRetryCount +
                                                                          1) +
                                                                          ")... received = " +
                                                                          rec, false);
                        }

                        // Only the received bytes are decoded. When rec is 0 the string is empty,
                        // and the padding branch below runs.
                        var str = Encoding.ASCII.GetString(buff, 0, rec);
                        WriteLog(target, "Response recieved: " + str, false);

                        if (!string.IsNullOrEmpty(str))
                        {
                            WriteLog(target, str, false);
                            var pos = 0;
                            var iy = str.Length;
                            // Walks every <CODE>…</CODE> pair, cutting the string just after each
                            // closing tag's first character. Code 2000 stops the scan with
                            // success; other codes are skipped. For
                            // "<CODE>500</CODE><CODE>2000</CODE>", the first pass reads 500 and
                            // leaves "/CODE><CODE>2000</CODE>", and the second pass reads 2000.
                            // With no closing tag left, pos is -1 and the walk ends.
                            while (pos < iy && pos != -1)
                            {
                                var iStart = str.IndexOf("<CODE>");
                                pos = str.IndexOf("</CODE>");
                                if (iStart >= 0 && pos >= 0)
                                {
                                    var resultCode = str.Substring(iStart + 6, pos - (iStart + 6));

                                    if (resultCode.Equals("2000"))
                                    {
                                        resultReceived = true;
                                        break;
                                    }

                                }
                                str = str.Substring(pos + 1, iy - (pos + 1));
                                iy = str.Length;
                            }
                        }
                        else
                        {
                            // An empty read is padded out to the full timeout so empty attempts do
                            // not spin. A read that came back after 3 s sleeps the remaining 7000
                            // ms.
                            var responseTime2 = DateTime.Now;
                            var diff = responseTime2 - responseTime;
                            if (diff.TotalMilliseconds < xmlCheckRequestTcpParams.Timeout)
                            {
                                try
                                {
                                    Thread.Sleep(Convert.ToInt32(xmlCheckRequestTcpParams.Timeout - diff.TotalMilliseconds));
                                }
                                catch (Exception ex)
                                {
                                    WriteLog(target, $"Caught exception: Reason: {ex.Message}");
                                    socket.Close();
                                    return Finish(target,
                                        new UpgradeResult(OperationStatusInfo.Failed, ex.Message));
                                }
                            }
                        }
               
                    }
                    catch (Exception ex)
                    {
                        // A failure inside one attempt is only logged; the loop still goes on to
                        // the SNMP check and the retry count.
                        WriteLog(target, "WiseCore3FirmwareUpgrader caught exception.\n" + ex.Message, false);
                    }
                    
                    if (resultReceived)
                    {
                        break;
                    }
                    if (thridErrorReceived.Length > 0)
                    {
                        WriteLog(target, "Upgrade failed. Reason: " + thridErrorReceived);
                        socket.Close();
                        return Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "Unknown Error"));
                    }

                    // isFinished is checked again here because a receive can take the whole
                    // timeout.
                    if (isFinished)
                    {
                        break;
                    }

                    // SNMP再疎通優先（SNMP 接続可能なら TCP 接続不可でも大丈夫とする）
                    var strUpTime = deviceAccessor.SnmpGetSysUpTime(snmpParams);
                    if (strUpTime != null)
                    {
                        WriteLog(target,
                            $"Checking device reboot (2nd time)...Device responded {strUpTime}",
                            false);
                        // With no reboot seen in the first wait, any SNMP answer now ends the XML
                        // wait at once and picks the 5 s settle time.
                        if (!rebootDetected)
                        {
                            /*
                             * Kizuna装置 : タイムダウン後ポーリングにて再疎通が確認できたら、再度リブートが確認できずXMLステータスが500のままでも、待ち時間なしで終わる（正常）
                             * Indigo装置 : Kizuna装置同様,　リブート後のXMLステータスは600となる。再疎通後すぐにはXMLステータスを取れないが30-40秒すると、再疎通して、しばらく後に起動が完了する傾向があり、それまで処理は進まない。
                             */
                            WriteLog(target, "Checking device reboot (2nd time)...Device responded. Stop waiting XML status", false); 
                            isDownloadUpgrade = true;
                            break;
                        }
                        else
                        {
                            long curUpTime;
                            if (long.TryParse(strUpTime, out curUpTime))
                            {
                                // After a known reboot, the wait ends only when uptime drops again
                                // below the refreshed baseline; otherwise the new reading becomes
                                // the baseline.
                                if (curUpTime < previousUpTime)
                                {
                                    WriteLog(target,
                                        $"Waiting device reboot (2nd time)...Device's sysUpTime is {curUpTime} < {previousUpTime}. Device rebooted. Breaking...",
                                        false);
                                    break;
                                }
                                previousUpTime = curUpTime;
                            }
                        }
                    }
                    WriteLog(target,
                        "Checking device reboot (2nd time)...Device did not respond. Continuing waiting XML status...",
                        false);

                    softDownTimeRetryCount++;
                    // Color Table firmware allows 60 failed attempts, then sets ret false and the
                    // whole upgrade ends Failed. isColorTableFirmware tests the joined Category
                    // string, so one Color Table entry anywhere in it is enough.
                    if (isColorTableFirmware(Firmware) && softDownTimeRetryCount > 60)// Caller Color Table Upgrade over Error 1221
                    {
                        WriteLog(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                        ret = false;
                        break;
                    }

                    // Other firmware leaves after 55 attempts on Discovery2 or 109 on other
                    // models, with ret still true. Running out of attempts therefore still moves
                    // on to version verification.
                    if (((isDiscovery2(target) && softDownTimeRetryCount > 54) ||  softDownTimeRetryCount > 108))//  TCP 接続不可の場合、11分は待つ(通常ファームアップグレードは8分)
                    {
                        break;
                    }
                }
                // Every exit from the status loop passes here; the two early returns inside the
                // loop close the socket themselves.
                socket.Close();
#endregion
            }
            else
            {
                // The three slower models skip the socket wait entirely and get only the 5 s
                // settle time.
                isDownloadUpgrade = true;
            }

            // Verification needs ret still true and isFinished not raised. Every other path ends
            // as Failed "Unknown Error".
            if (ret && !isFinished)
            {
                WriteLog(target, "Verifying results", (80));

                try
                {
                    // 5 s after a short or skipped wait, 40 s after the full XML status wait,
                    // before the first version read.
                    Thread.Sleep(isDownloadUpgrade ? 5000 : 40000); // 【急遽 for 5th CS Only(シンプレックス)】XMLステータス通信が復帰する10分を待たずに(装置は再起動しているのに)、従来？のバージョンUPの確認を始めようとする問題の暫定対応。
                }
                catch (Exception ex)
                {
                    WriteLog(target, $"Caught exception: Reason: {ex.Message}");
                }

                var finalResult = new UpgradeResult(OperationStatusInfo.Success, string.Empty);
                for (var i = 0; i < max; i++)
                {
                    // An Optional Cassette entry checks cassette slots 2 to 4 and records its own
                    // results. Every other type gets one checkResult call, stored under address,
                    // type and index.
                    if (firmwareTypes[i].Equals("Optional Cassette"))
                    {
                        checkOptionalCassettesVersion(target, firmwareVersions[i], ref finalResult, i);
                    }
                    else
                    {
                        var upgradeResult = checkResult(target.SnmpParams, firmwareTypes[i], firmwareVersions[i], target);
                        WriteLog(target, "Adding to results: target.Address = " + target.Address + "; firmwareTypes[i] = "
                                + firmwareTypes[i] + "; upgradeResult.Message = " + upgradeResult.Message, false);

                        var resultKey = new FirmwareResultKey(target.Address, firmwareTypes[i], i);
                        // An existing key is overwritten, so repeating an upgrade on the same
                        // target replaces the older result.
                        if (Firmware.Results.ContainsKey(resultKey))
                        {
                            Firmware.Results[resultKey] = upgradeResult;
                        }
                        else
                        {
                            Firmware.Results.Add(resultKey, upgradeResult);
                        }

                        // Each failure overwrites finalResult, so the last failing type's status
                        // and message are what gets reported. "No Response" comes only after
                        // checkResult ran out of null-reply retries, and it stops the loop, so
                        // later types stay unchecked.
                        if (upgradeResult.Result != OperationStatusInfo.Success)
                        {
                            finalResult.Result = upgradeResult.Result;
                            finalResult.Message = upgradeResult.Message;
                            if ("No Response".Equals(upgradeResult.Message))
                            {
                                break;
                            }
                            WriteLog(target, "Upgrade failed. Reason: " + firmwareTypes[i] + "Cannot verify installed version.", false);
                        }
                    }
                }
                // finalResult keeps its initial Success only when every checked type verified.
                return Finish(target, finalResult);
            }
            return Finish(target, new UpgradeResult(OperationStatusInfo.Failed, "Unknown Error"));
        }

        /// <summary>
        /// ステータスチェック
        /// </summary>
        /// <param name="target">アップグレード対象デバイス情報</param>
        /// <param name="firmwareVersion">ファームウェアバージョン</param>
        /// <param name="finalResult">アップグレード結果</param>
        /// <param name="index">インデックス番号</param>
        protected void checkOptionalCassettesVersion(UpgradeTarget target, string firmwareVersion, ref UpgradeResult finalResult, int index)
        {
            // Slot 2's result is stored under the plain "Optional Cassette" key at index. Slots 3
            // and 4 use their own names at index + 1 and index + 2. finalResult changes only on a
            // failure, and the last failing slot's message wins.
            var result = checkResult(target.SnmpParams, "Optional Cassette 2", firmwareVersion, target);
            WriteLog(target, "Checking Optional Cassette 2 firmware for " + target.Address + "..."
                + result.Message + "; Device version is [" + result.DeviceVersion + "]", false);
            var firstResultKey = new FirmwareResultKey(target.Address, "Optional Cassette", index);
            if (Firmware.Results.ContainsKey(firstResultKey))
            {
                Firmware.Results[firstResultKey] = result;
            }
            else
            {
                Firmware.Results.Add(firstResultKey, result);
            }

            if (result.Result != OperationStatusInfo.Success)
            {
                WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                finalResult.Result = result.Result;
                finalResult.Message = result.Message;
            }

            // An empty or null device version for a slot ends the chain, so a device reporting
            // only slot 2 gets a single entry.
            if (string.IsNullOrEmpty(result.DeviceVersion))
            {
                // If the previous check failed, the current one will too.
                return;
            }

            result = checkResult(target.SnmpParams, "Optional Cassette 3", firmwareVersion, target);
            WriteLog(target, "Checking Optional Cassette 3 firmware for " + target.Address + "..."
                + result.Message + "; Device version is [" + result.DeviceVersion + "]", false);
            // Slot 3 is recorded and judged only when it reported a version; otherwise slot 4 is
            // not tried.
            if (!string.IsNullOrEmpty(result.DeviceVersion))
            {
                var resultKey = new FirmwareResultKey(target.Address, "Optional Cassette 3", index + 1);
                if (Firmware.Results.ContainsKey(resultKey))
                {
                    Firmware.Results[resultKey] = result;
                }
                else
                {
                    Firmware.Results.Add(resultKey, result);
                }

                if (result.Result != OperationStatusInfo.Success)
                {
                    WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                    finalResult.Result = result.Result;
                    finalResult.Message = result.Message;
                }
            }
            else
            {
                // If the previous check failed, the current one will too.
                return;
            }

            result = checkResult(target.SnmpParams, "Optional Cassette 4", firmwareVersion, target);
            WriteLog(target, "Checking Optional Cassette 4 firmware for " + target.Address + "..."
                + result.Message + "; Device version is [" + result.DeviceVersion + "]", false);
            // Slot 4 follows the same rule and is the last one checked.
            if (!string.IsNullOrEmpty(result.DeviceVersion))
            {
                var resultKey = new FirmwareResultKey(target.Address, "Optional Cassette 4", index + 2);
                if (Firmware.Results.ContainsKey(resultKey))
                {
                    Firmware.Results[resultKey] = result;
                }
                else
                {
                    Firmware.Results.Add(resultKey, result);
                }

                if (result.Result != OperationStatusInfo.Success)
                {
                    WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                    finalResult.Result = result.Result;
                    finalResult.Message = result.Message;
                }
            }
        }

        /// <summary>
        /// フォームウェアタイプがカラーテーブルのフォームウェアかどうか
        /// </summary>
        /// <param name="fw">フォームウェア</param>
        /// <returns>真/偽</returns>
        protected static bool isColorTableFirmware(Firmware fw)
        {
            // A substring test on the whole colon-joined Category, so "Engine:Color Table" also
            // counts.
            return fw.Category.Contains("Color Table");
        }

        /// <summary>
        /// Codes in each family collapse to one representative before lookup: 1211 to 1291 in steps
        /// of 10, plus 1521, become 1211; 301 to 391 become 301; 501 to 591 become 501. For
        /// example, "1251" returns "Cannot write firmware file to device.", while an unlisted code
        /// such as "999" returns an empty string. A null code throws at the first Equals call.
        /// </summary>
        private static string GetErrorMessage(string errCode)
        {
            var dicErrorCodeMessage = new Dictionary<string, string>();
            if (errCode.Equals("1211") || errCode.Equals("1221")
                || errCode.Equals("1231") || errCode.Equals("1241") || errCode.Equals("1251")
                || errCode.Equals("1261") || errCode.Equals("1271") || errCode.Equals("1281")
                || errCode.Equals("1291") || errCode.Equals("1521"))
            {
                errCode = "1211";
            }
            else if (errCode.Equals("301") || errCode.Equals("311")
                || errCode.Equals("321") || errCode.Equals("331") || errCode.Equals("341")
                || errCode.Equals("351") || errCode.Equals("361") || errCode.Equals("371")
                || errCode.Equals("381") || errCode.Equals("391"))
            {
                errCode = "301";
            }
            else if (errCode.Equals("501") || errCode.Equals("511")
                || errCode.Equals("521") || errCode.Equals("531") || errCode.Equals("541")
                || errCode.Equals("551") || errCode.Equals("561") || errCode.Equals("571")
                || errCode.Equals("581") || errCode.Equals("591"))
            {
                errCode = "501";
            }

            dicErrorCodeMessage["111"] = "Device cannot read host firmware file.";
            dicErrorCodeMessage["112"] = "Master file format error";
            dicErrorCodeMessage["113"] = "Master file version error";
            dicErrorCodeMessage["1101"] = "Device cannot read host firmware file.";
            dicErrorCodeMessage["1102"] = "Master file format error";
            dicErrorCodeMessage["1103"] = "Master file version error";
            dicErrorCodeMessage["1201"] = "Firmware file corrupt";
            dicErrorCodeMessage["1301"] = "Firmware file corrupt";
            dicErrorCodeMessage["1211"] = "Cannot write firmware file to device.";
            dicErrorCodeMessage["301"] = "Cannot write firmware file to device.";
            dicErrorCodeMessage["501"] = "Unknown error";

            if (dicErrorCodeMessage.ContainsKey(errCode))
            {
                return dicErrorCodeMessage[errCode];
            }
            return string.Empty;
        }

        /// <summary>
        /// ファームウェアアップグレード結果取得
        /// </summary>
        /// <param name="snmpParams">SNMPパラメータ</param>
        /// <param name="firmwareType">ファームタイプ</param>
        /// <param name="firmwareVersion">ファームバージョン</param>
        /// <param name="target">対象装置</param>
        /// <returns>ファームアップグレード結果OjbectのInstance</returns>
        protected UpgradeResult checkResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target)
        {
            // The four-argument form runs as the main thread, so null version replies are retried
            // up to 120 times.
            return this.checkResult(snmpParams, firmwareType, firmwareVersion, target, true);
        }

        /// <summary>
        /// Compares position by position after upper-casing both strings, and an X in the file
        /// version matches any device character. Lengths must be equal. For example, "1.2X" matches
        /// "1.2a" but not "1.2" or "1.3a". Null on either side, or any exception, gives false.
        /// </summary>
        private static bool versionsEquals(string fileVersion, string deviceVersion)
        {
            try
            {
                if (fileVersion == null || deviceVersion == null)
                {
                    return false;
                }
                if (fileVersion.Length != deviceVersion.Length)
                {
                    return false;
                }
                fileVersion = fileVersion.ToUpper();
                deviceVersion = deviceVersion.ToUpper();
                for (var i = 0; i < fileVersion.Length; i++)
                {
                    if (!fileVersion[i].Equals('X'))
                    {
                        if (!fileVersion[i].Equals(deviceVersion[i]))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

	    /// <summary>
	    /// ファームウェアアップグレード結果取得
	    /// </summary>
	    /// <param name="snmpParams">SNMPパラメータ</param>
	    /// <param name="firmwareType">ファームタイプ</param>
	    /// <param name="firmwareVersion">ファームバージョン</param>
	    /// <param name="target">対象装置</param>
	    /// <param name="isMainThread">メインスレッドで動くかどうか</param>
	    /// <returns>ファームアップグレード結果OjbectのInstance</returns>
	    protected UpgradeResult checkResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target, bool isMainThread)
        {
            // A null type throws before any sleep or SNMP access.
            if (firmwareType == null)
            {
                throw new ArgumentNullException(nameof(firmwareType));
            }

            const int pollingIntervalInMs = 1000;

            var retryCounter = 0;
            var ret = new UpgradeResult();
            var reason = " Reason: Cannot verify installed version.";
            var retVal = OperationStatusInfo.Error; // 装置との通信不能エラー
            var sleepInterval = pollingIntervalInMs;

            // These four models are polled every 5 s instead of every 1 s. Over the 121
            // main-thread attempts, this raises the worst case from at least 121 s to at least 605
            // s.
            if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target) || isSaturn(target)) // Cassiopea/DolphinNet/5thPlus : 装置内部処理(取説検索/OXDサーバーにアップロード)で再起動待ちのポーリングが長くなるので、1secごとのポーリング回数を5secに変更
            {
                sleepInterval = pollingIntervalInMs * 5; // Cassiopea/DolphinNet そもそも再起動が長くかかるのでポーリング間隔を空ける
            }

            string deviceVersion;
            while (true) // リトライ前にスリープは挿入 ～ Cassiopea/DolphinNet sysname FetchにてTimeout (SS Win XP 5sec * 3回なので回数要注意)発生する可能性大だが、他装置への影響を避けて直接SnmpParams.Retry設定しない
            {
                try
                {
                    // The sleep comes before every read, including the first, so even an immediate
                    // match costs one interval.
                    Thread.Sleep(sleepInterval);
                }
                catch (Exception ex)
                {
                    WriteLog(target, $"Caught exception: Reason: {ex.Message}");
                    ret.Result = OperationStatusInfo.Failed;
                    ret.Message = ex.Message;
                    return ret;
                }
                WriteLog(target, $"{(!isMainThread ? "SnmpThread" : "")} checkResult: Attempt N{retryCounter +1}",false);

                // The version is read even for types in OTHER_FIRMWARES, which then succeed
                // without the reply being looked at.
                deviceVersion = GetFirmwareVersion(firmwareType, firmwareVersion, snmpParams, target);

                if (firmwareType.Equals("Optional Language"))
                {
                    if (Firmware != null && !string.IsNullOrEmpty(Firmware.ResetVersion) && firmwareVersion != null && firmwareVersion.EndsWith(Firmware.ResetVersion))
                    // This is a Language Reset
                    // Language Reset can be identified when the end of the firmware version is equal to 000 (Reset Version of the firmware) and the returned version is empty
                    // When Language Reset scenario is identified, a positive result is returned to make the upgrader proceed to the next firmware type
                    {
                        WriteLog(target, $"{(!isMainThread ? "SnmpThread" : "")}checkResult: This is Reset case!", false);
                        // In the reset case, a null or non-empty device version falls through to
                        // the normal comparison below.
                        if (deviceVersion != null)
                        {   // Empty version on Reset is EXPECTED!
                            if (deviceVersion.Length == 0)
                            {
                                ret.Result = OperationStatusInfo.Success;
                                ret.Message = " ";
                                return ret;
                            }
                        }
                    }
                    else
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (firmwareType.Contains("Color Table")) // "ColorTable" ,"MVEN","MVJP"
                {
                    if (Firmware != null && !string.IsNullOrEmpty(Firmware.ResetVersion) && firmwareVersion != null && firmwareVersion.EndsWith(Firmware.ResetVersion))
                    // This is a Color Table Reset
                    // Color Table Reset can be identified when the end of the firmware version is equal to 000 (Reset Version of the firmware) and the returned version is empty
                    // When Color Table Reset scenario is identified, a positive result is returned to make the upgrader proceed to the next firmware type
                    {
                        WriteLog(target, "checkResult: This is Reset case!", false);
                        if (deviceVersion != null)
                        {   // Empty version on Reset is EXPECTED!
                            if (deviceVersion.Length == 0)
                            {
                                ret.Result = OperationStatusInfo.Success;
                                ret.Message = " ";
                                return ret;
                            }
                        }
                    }
                    else
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (Firmware.OTHER_FIRMWARES.Contains(firmwareType))
                {
                    // firmwareType is an informational value without a version from OXD device - don't wait for OXD device to send version
                    ret.Result = OperationStatusInfo.Success;
                    ret.Message = " ";
                    return ret;
                }

                // A null reply means SNMP gave no answer. On the main thread it is retried until
                // the 121st null, which ends as Timeout "No Response". Off the main thread, the
                // first null ends it.
                if (deviceVersion == null)
                {
                    if (++retryCounter <= 120 && isMainThread) // スレッドで動く場合Snmp応答の挿入=false,メインスレッドで動く場合はSNMP応答を取得を試みる
                    {
                        continue;
                    }

                    reason = "No Response";
                    retVal = OperationStatusInfo.Timeout;
                }
                else
                {
                    WriteLog(target, $"{(!isMainThread ? "SnmpThread" : "")}checkResult: Comparing versions for {firmwareType} firmware: Firmware version is [{firmwareVersion}], device version is [{deviceVersion}]", false);
                    // Success needs either VersionChanged to accept the reply or an exact match
                    // with the expected version. A different non-null version fails at once as
                    // Error, without any retry.
                    if (VersionChanged(firmwareType, deviceVersion)
                        || (firmwareVersion != null && firmwareVersion.Equals(deviceVersion)))
                    {
                        ret.Result = OperationStatusInfo.Success;
                        ret.Message = " ";
                        ret.DeviceVersion = deviceVersion;
                        return ret;
                    }
                }
                WriteLog(target, $"{(!isMainThread ? "SnmpThread" : "")}checkResult failed. Reason: " + reason, false);
                ret.Result = retVal;
                ret.Message = reason;
                ret.DeviceVersion = deviceVersion;
                break;
            }
            return ret;
        }

        /// <summary>
        /// 装置タイプがCassiopea かどうか
        /// </summary>
        /// <param name="target"><対象装置/param>
        /// <returns>真/偽</returns>
        protected static bool isCassiopea(UpgradeTarget target)
        {
            // A null target or null model name counts as no match; otherwise ModelHandler decides
            // by codename. The other model helpers below follow the same pattern with their own
            // codename.
            return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename((target.ModelName), Firmware.CODENAME_CASSIOPEA);
        }

        /// <summary>
        /// 装置タイプがDolphinNet かどうか
        /// </summary>
        /// <param name="target"><対象装置/param>
        /// <returns>真/偽</returns>
        protected static bool isDolphinNet(UpgradeTarget target)
        {
            return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename((target.ModelName), Firmware.CODENAME_DOLPHIN_NET);
        }

        /// <summary>
        /// 装置タイプが5thPlus かどうか
        /// </summary>
        /// <param name="target"><対象装置/param>
        /// <returns>真/偽</returns>
        protected static bool is5thPlus(UpgradeTarget target)
        {
            return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename((target.ModelName), Firmware.CODENAME_5TH_PLUS);
        }
        /// <summary>
        /// 装置タイプがSaturn かどうか
        /// </summary>
        /// <param name="target"><対象装置/param>
        /// <returns>真/偽</returns>
        protected static bool isSaturn(UpgradeTarget target)
        {
            return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename((target.ModelName), Firmware.CODENAME_SATURN);
        }
        /// <summary>
        /// Is device Discovery2
        /// </summary>
        /// <param name="target"><Target device/param>
        /// <returns>true/false</returns>
        protected static bool isDiscovery2(UpgradeTarget target)
        {
            // In Upgrade this limits Discovery2's XML status wait to 55 attempts instead of 109.
            return target?.ModelName != null && ModelHandler.Instance.IsModelMatchCodename((target.ModelName), Firmware.CODENAME_DISCOVERY2);
        }


    }
}
