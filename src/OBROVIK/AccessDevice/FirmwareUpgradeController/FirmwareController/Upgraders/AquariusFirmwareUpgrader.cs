/*
 * Runs one firmware upgrade on a device reached over TCP and SNMP, then checks the versions the
 * device reports afterwards. Upgrade logs the colon-separated firmware types and versions and
 * checks the device status. It then sends a single PJL command naming the firmware file and the
 * server to fetch it from, and waits in stages: first for SysUpTime to drop, then, for most
 * models, for an XML status code of 2000 on a TCP socket or a further reboot, and last for the
 * reported versions to match. checkResult does the per-type version polling, and
 * checkOptionalCassettesVersion expands one cassette entry into up to three checked slots.
 * Verification outcomes go into Firmware.Results, every return passes through Finish, and the
 * isFinished flag is polled to cut the waits short.
 */
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.ModelHandling;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    /// <summary>
    /// New upgrader. For Aquarius
    /// </summary>
    internal class AquariusFirmwareUpgrader : FirmwareUpgrader
    {
        public AquariusFirmwareUpgrader(Firmware firmware, bool forceIPv4)
            : base(firmware, forceIPv4)
        {
        }

        /// <summary>
        /// Returns early with an error result if the status check, the command build or the TCP
        /// write fails. Otherwise the result depends on the post-reboot verification, or is
        /// ERROR_NO_RESPONSE when the waits end with isOk cleared or isFinished set.
        /// </summary>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            WriteLog(target, "Firmware upgrade started.");

            // Empty segments are dropped, so "A::B" yields two entries. Types and versions are
            // paired by position and only the shorter length is used: Category "Main:Optional
            // Language" with Version "V1:V2:V3" gives count 2, and "V3" is ignored.
            string[] firmwareTypes = Firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            string[] versions = Firmware.Version.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            int count = Math.Min(firmwareTypes.Length, versions.Length);
            for (int i = 0; i < count; i++)
            {
                WriteLog(target, firmwareTypes[i] + " : " + versions[i], false);
            }

            ObtainPreUpgradeVersions(firmwareTypes, target);

            bool isOk;
            string err;
            err = "";
            // The same communicator serves the upgrade command write and every SNMP SysUpTime poll
            // below.
            IDeviceCommunicator dc = DeviceCommunicatorFactory.GetDeviceAccessor();

            try
            {
                WriteLog(target, "Authenticated", 10);
                Thread.Sleep(800);
                string tmpStatus;

                // An error is returned only when the check fails and also reports a status string;
                // a failed check with a null status carries on with the upgrade.
                if (!IsStatusUpgradable(target.SnmpParams, out tmpStatus) && tmpStatus != null)
                {
                    return Finish(target, new UpgradeResult(OperationStatusInfo.ERROR_DEVICE_STATUS, string.Format("Device status error ({0})", tmpStatus)));
                }

                WriteLog(target, "Device is ready", 20);
                Thread.Sleep(800);

                string upgradeCmd;
                try
                {
                    // The command always uses the first version entry. An empty version list or a
                    // first version shorter than six characters throws here. That exception is not
                    // an HttpServerException, so the outer catch handles it and CreateErrorResult
                    // builds the result.
                    string versionMain = versions[0];
                    // TYPE is the two characters at offsets 4 and 5 of the first version; for an
                    // example value "ABCD12XY" it becomes "12".
                    string type = versionMain.Substring(4, 2);
                    // The command ends with a newline and carries the binary file name plus the
                    // server URL and subnet that the device is told to use.
                    upgradeCmd = string.Format("@PJL KUPGRADE MODE=\"02\" VERSION=\"{0}\" FILE=\"{1}\" TYPE=\"{2}\" SERVER=\"{3}\" SUBNET=\"{4}\" \n",
                                                versionMain,
                                                Firmware.FirmwareBinaryFileInfoName,
                                                type,
                                                serverAgentInfo.ServerUrl,
                                                serverAgentInfo.ServerSubnet);
                }
                catch (HttpServerException ex)
                {
                    WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.ERROR_UNKNOWN, "Unknown Error"));
                }

                TcpParams tcpParams = target.TcpParams;
                // This 12000 ms timeout applies to the write of the upgrade command only; the
                // socket phase later sets 10000 ms.
                tcpParams.Timeout = 12000;

                WriteLog(target, "Sending command to device. Command: " + upgradeCmd, false);
                // Success means only that the write reported ErrorStatus 0; no reply from the
                // device is read here.
                isOk = dc.TcpWriteData(tcpParams, upgradeCmd).ErrorStatus == 0;
                WriteLog(target, "Initiating upgrade", 30);
                Thread.Sleep(800);
                WriteLog(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex)
            {
                WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                return Finish(target, CreateErrorResult(ex));
            }

            if (!isOk)
            {
                // err is still the empty string set above at this point, so this path always
                // reports "Unknown Error".
                if (err.Length == 0)
                {
                    err = "Unknown Error";
                }
                return Finish(target, new UpgradeResult(OperationStatusInfo.ERROR_UNKNOWN, err));
            }

            // Repeat up to 3 minutes at 500ms intervals
            SnmpParams snmpParams = new SnmpParams(target.SnmpParams.ToHashtable());
            // With Retry 1 and a 2000 ms timeout, a device that has gone down makes each poll fail
            // fast rather than stall the wait.
            snmpParams.Timeout = 2000; // make timeout longer for device reboot wait
            snmpParams.Retry = 1;
            // To confirm that the device has restarted, get its SysUpTime value. After restart, the value should decrease.
            long oldSysUpTime = -1;
            bool isFirstRebootDetected = false; // Flag indicating the first restart was detected
            // The loop ends in one of three ways: SysUpTime drops (reboot seen), more than 360
            // answered polls pass, or the device stops answering SNMP.
            for (int i = 0; true; ++i)
            {
                WriteLog(target, "Waiting device reboot..." + i + " iteration", false);
                string snmpResult = dc.SnmpGetSysUpTime(snmpParams);
                // A null reply is taken to mean the device has gone down to reboot, and the wait
                // moves on with isFirstRebootDetected still false.
                if (snmpResult != null)
                {
                    long sysUpTime;
                    // An unparseable reply leaves the previous baseline in place, but it still
                    // counts toward the iteration limit.
                    if (long.TryParse(snmpResult, out sysUpTime))
                    {
                        if (sysUpTime < oldSysUpTime)
                        {
                            WriteLog(target, string.Format("Waiting device reboot...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...", sysUpTime, oldSysUpTime), false);
                            isFirstRebootDetected = true;
                            oldSysUpTime = sysUpTime;
                            break;
                        }
                        // Save the current SysUpTime value as it is for comparison during the next check.
                        oldSysUpTime = sysUpTime;
                    }

                    // 361 sleeps of 500 ms come to about three minutes, plus SNMP round trips. The
                    // limit is checked only while the device keeps answering.
                    if (i > 360)
                    {
                        WriteLog(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
                        break;
                    }

                    WriteLog(target, string.Format("Waiting device reboot...Device responded {0}. Waiting...", snmpResult), false);
                    Thread.Sleep(500); // wait for 500 ms before continuing
                }
                else
                {
                    WriteLog(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                    break;
                }
            }

            // When set, this flag shortens the pause before verification from 40000 ms to 5000 ms.
            bool isRebootNominalCheckDone = false;
            // For Cassiopea, DolphinNet and 5th Plus models, the 2nd XML check is skipped
            if ( !isCassiopea(target) && !isDolphinNet(target) && !is5thPlus(target) )
            {
                int attemptNo = 0;
                bool xmlCheckCompleted = false; // XML check completion flag
                err = "";
                
                TcpParams tcpParams = target.TcpParams;
                // Used as both the socket send and receive timeout and as the pacing interval for
                // each XML attempt.
                tcpParams.Timeout = 10000;

                IPAddress ipAddress;
                // An address that is not a literal IP clears isOk, so both socket loops are
                // skipped and the method ends with ERROR_NO_RESPONSE.
                if (!IPAddress.TryParse(tcpParams.Address, out ipAddress))
                {
                    isOk = false;
                }
                // When parsing failed, ipAddress is null and IPv4 is assumed so that the socket
                // can still be created.
                Socket skt = new Socket(ipAddress?.AddressFamily ?? AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                skt.SendTimeout = tcpParams.Timeout;
                skt.ReceiveTimeout = tcpParams.Timeout;
                try
                {
                int sleepTime = 0;
                // Retries the connection once per second. After 121 failed attempts isOk is
                // cleared, which also skips the XML loop.
                while (isOk)
                {
                    try
                    {
                        // isFinished lets an outside cancel end the connection wait; the method
                        // then returns ERROR_NO_RESPONSE.
                        if (isFinished)
                        {
                            break;
                        }
                        WriteLog(target, "Establishing connection [Sleeping](" + (sleepTime + 1) + ")...", false);
                        Thread.Sleep(1000);
                        WriteLog(target, "Establishing connection [Connecting](" + (sleepTime + 1) + ")...", false);

                        skt.Connect(ipAddress, tcpParams.Port);
                        WriteLog(target, "Connected...", false);
                    }
                    catch (Exception)
                    {
                        WriteLog(target, "Establishing connection [Exception](" + (sleepTime + 1) + ")...", false);
                        if (++sleepTime > 120)
                        {
                            isOk = false;
                        }
                        // continue re-tests isOk, so the failure limit set above ends the loop.
                        continue;
                    }

                    // Reached only after Connect succeeds.
                    break;
                }

                // Reused for every attempt; only the bytes received in the current attempt are
                // decoded, so leftover bytes from earlier reads are ignored.
                byte[] buffer = new byte[65535];

                // Refresh the reference SysUpTime value before waiting for the XML status
                if (isFirstRebootDetected)
                {
                    string curSysUpTime = dc.SnmpGetSysUpTime(snmpParams);
                    long curSysUpTimeValue;
                    if (curSysUpTime != null && long.TryParse(curSysUpTime, out curSysUpTimeValue))
                    {
                        oldSysUpTime = curSysUpTimeValue;
                    }
                }

                // Each pass waits for an XML reply, then polls SysUpTime. The loop ends on code
                // 2000, on a SysUpTime answer (with no first reboot seen) or a drop, on
                // cancellation, or when the attempt limit is reached.
                while (isOk)
                {
                    try
                    {
                        if (isFinished)
                        {
                            break;
                        }
                        // Start time of the attempt, used below to pad an empty reply up to the
                        // full timeout.
                        DateTime dt1 = System.DateTime.Now;
                        WriteLog(target, "XML Check Result (Attempt No " + (attemptNo + 1) + "): Waiting for TCP response from device...", false);
                        int recieved;
                        try
                        {
                            WriteLog(target, "Waiting for data (" + (attemptNo + 1) + ")...", false);
                            // On timeout the helper throws ReceiveTimeoutException carrying the
                            // partial byte count, which is then decoded like a normal read.
                            FirmwareUpgrader.Receive(skt, buffer, 0, buffer.Length, tcpParams.Timeout, out recieved);
                            WriteLog(target, "Buffer filled (" + (attemptNo + 1) + ")...", false);
                        }
                        catch (FirmwareUpgrader.ReceiveTimeoutException rex)
                        {
                            recieved = rex.Received;
                            WriteLog(target, "Waiting for data [timeout](" + (attemptNo + 1) + ")... received = " + recieved, false);
                        }

                        string status = Encoding.ASCII.GetString(buffer, 0, recieved);
                        WriteLog(target, "Response recieved: " + status, false);
                        if (!string.IsNullOrEmpty(status))
                        {
                            WriteLog(target, status, false);
                            int start = 0, end = status.Length;
                            // Scans every <CODE>...</CODE> pair. For
                            // "<CODE>1000</CODE><CODE>2000</CODE>" the first pass reads "1000" and
                            // cuts the text after index 11. The next pass finds the second pair
                            // and reads "2000", which ends the scan.
                            while (start < end && start != -1)
                            {
                                int codeStart = status.IndexOf("<CODE>");
                                start = status.IndexOf("</CODE>");
                                if (codeStart >= 0 && start >= 0)
                                {
                                    string val = status.Substring(codeStart + 6, start - (codeStart + 6));
                                    // Only the exact value "2000" ends the XML wait; any other
                                    // code is skipped.
                                    if (val.Equals("2000"))
                                    {
                                        xmlCheckCompleted = true;
                                        break;
                                    }
                                }
                                // Drops text up to one past the start of "</CODE>", so the tag
                                // just read is no longer matched. When no closing tag remains,
                                // start is -1, the whole string is kept and the loop stops.
                                status = status.Substring(start + 1, end - (start + 1));
                                end = status.Length;
                            }
                        }
                        else
                        {
                            DateTime dt2 = System.DateTime.Now;
                            // An empty reply that came back early is padded with a sleep, so each
                            // attempt takes about the full timeout.
                            if ((dt2 - dt1).TotalMilliseconds < tcpParams.Timeout)
                            {
                                try
                                {
                                    Thread.Sleep(Convert.ToInt32(tcpParams.Timeout - (dt2 - dt1).TotalMilliseconds));
                                }
                                catch (Exception sx)
                                {
                                    WriteLog(target, string.Format("Caught exception: Reason: {0}", sx.Message));
                                    return Finish(target, new UpgradeResult(OperationStatusInfo.ERROR_UNKNOWN, "Unknown Error"));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other failure in the attempt, such as a socket or substring error,
                        // is only logged; the attempt still counts and the SNMP check below runs.
                        WriteLog(target, "WiseCore3FirmwareUpgrader caught exception.\n" + ex.Message, false);
                    }

                    if (xmlCheckCompleted)
                    {
                        break;
                    }
                    if (err.Length > 0)
                    {
                        WriteLog(target, "Upgrade failed. Reason: " + err);
                        return Finish(target, new UpgradeResult(OperationStatusInfo.ERROR_UNKNOWN, err));
                    }

                    if (isFinished)
                    {
                        break;
                    }
                    // Polled after every attempt without code 2000, to spot a device that is
                    // already up again or has rebooted again.
                    string snmpResult = dc.SnmpGetSysUpTime(snmpParams);

                    if (snmpResult != null)
                    {
                        WriteLog(target, string.Format("Checking device reboot (2nd time)...Device responded {0}", snmpResult), false);

                        // If no reboot was seen in the first phase, any SNMP answer is taken as
                        // the device being back. The XML wait stops and the short pre-verification
                        // pause is used.
                        if ( !isFirstRebootDetected )
                        {
                            WriteLog(target, "Checking device reboot (2nd time)...Device responded. Stop waiting XML status", false);
                            isRebootNominalCheckDone = true;
                            break;
                        }
                    
                        long sysUpTime;
                        if (long.TryParse(snmpResult, out sysUpTime))
                        {
                            // A second drop ends the XML wait with isOk still true, so
                            // verification follows after the 40000 ms pause.
                            if (sysUpTime < oldSysUpTime)
                            {
                                // A smaller SysUpTime value means the device restarted again
                                WriteLog(target, string.Format("Waiting device reboot (2nd time)...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...", sysUpTime, oldSysUpTime), false);
                                break;
                            }
                            oldSysUpTime = sysUpTime;
                        }
                    }
                    WriteLog(target, "Checking device reboot (2nd time)...Device did not respond. Continuing waiting XML status...", false);

                    attemptNo++;
                    // Colour table firmware fails after 61 attempts, and the method returns
                    // ERROR_NO_RESPONSE.
                    if (isColorTableFirmware(Firmware) && attemptNo > 60)
                    {
                        WriteLog(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                        isOk = false;
                        break;
                    }
                    // Discovery2 models give up after 55 attempts and others after 109. Hitting
                    // the limit is not a failure: verification still runs.
                    if ((isDiscovery2(target) && attemptNo > 54) || attemptNo > 108)
                    {
                        break;
                    }
                } // while end
                }
                finally
                {
                    // Runs on every exit from the socket phase, including the early returns inside
                    // the loop.
                    skt.Close();
                }
            }
            else
            {
                // For Cassiopea, DolphinNet and 5th Plus models, the 2nd XML check is skipped
                isRebootNominalCheckDone = true;
            }

            // A cleared isOk or a cancellation skips verification and reports ERROR_NO_RESPONSE.
            if (isOk && !isFinished)
            {
                // Starts as success; each failed check below overwrites it, so the last failure
                // wins.
                UpgradeResult finalResult = new UpgradeResult(OperationStatusInfo.SUCCESSFUL, string.Empty);
                WriteLog(target, "Verifying results", 80);

                try
                {
                    // Sleep failures are only logged here, and verification goes ahead.
                    System.Threading.Thread.Sleep(isRebootNominalCheckDone ? 5000 : 40000);
                }
                catch (Exception sx)
                {
                    WriteLog(target, string.Format("Caught exception: Reason: {0}", sx.Message));
                }

                for (int i = 0; i < count; i++)
                {
                    // A cassette entry is expanded into separate checks for cassettes 2, 3 and 4
                    // and does not take the general path.
                    if (firmwareTypes[i].Equals("Optional Cassette"))
                    {
                        checkOptionalCassettesVersion(target, versions[i], ref finalResult, i);
                        continue;
                    }

                    // Blocks for up to 121 polls until the device reports a version.
                    UpgradeResult upgradeResult = checkResult(target.SnmpParams, firmwareTypes[i], versions[i], target);
                    WriteLog(target, "Adding to results: target.Address = " + target.Address + "; firmwareTypes[i] = " + firmwareTypes[i] + "; upgradeResult.Message = " + upgradeResult.Message, false);
                    // Keyed by address, firmware type and list position, so the same type at two
                    // positions is stored twice. Existing keys are overwritten so that a rerun
                    // replaces the old result.
                    FirmwareResultKey firmwareResultKey = new FirmwareResultKey(target.Address, firmwareTypes[i], i);
                    if (Firmware.Results.ContainsKey(firmwareResultKey))
                    {
                        Firmware.Results[firmwareResultKey] = upgradeResult;
                    }
                    else
                    {
                        Firmware.Results.Add(firmwareResultKey, upgradeResult);
                    }

                    if (upgradeResult.Result != OperationStatusInfo.SUCCESSFUL)
                    {
                        finalResult.Result = upgradeResult.Result;
                        finalResult.Message = upgradeResult.Message;

                        //No Respond 
                        if ("No Response".Equals(upgradeResult.Message))
                        {
                            break;
                        }

                        WriteLog(target, "Upgrade failed. Reason: " + firmwareTypes[i] + "Cannot verify installed version.", false);
                    }
                }
                return Finish(target, new UpgradeResult(finalResult.Result, finalResult.Message));
            }
            return Finish(target, new UpgradeResult(OperationStatusInfo.ERROR_NO_RESPONSE, "No Response"));
        }

        /// <summary>
        /// Optional cassettes' final versions are checked after firmware upgrade is finished
        /// </summary>
        /// <param name="target"></param>
        /// <param name="firmwareVersion"></param>
        /// <param name="finalResult"></param>
        private void checkOptionalCassettesVersion(UpgradeTarget target, string firmwareVersion, ref UpgradeResult finalResult, int index)
        {
            // All three slots are compared with the same expected version. The slot 2 result is
            // filed under the plain "Optional Cassette" key at the entry's own index.
            UpgradeResult upgradeResult = checkResult(target.SnmpParams, "Optional Cassette 2", firmwareVersion, target);
            WriteLog(target, "Checking Optional Cassette 2 firmware for " + target.Address + "..." + upgradeResult.Message + "; Device version is [" + upgradeResult.DeviceVersion + "]", false);
            // No version from slot 2 means that no cassette is fitted there. The result is still
            // recorded, and slots 3 and 4 are not probed.
            if (string.IsNullOrEmpty(upgradeResult.DeviceVersion))
            {
                FirmwareResultKey frk = new FirmwareResultKey(target.Address, "Optional Cassette", index);
                if (Firmware.Results.ContainsKey(frk))
                {
                    Firmware.Results[frk] = upgradeResult;
                }
                else
                {
                    Firmware.Results.Add(frk, upgradeResult);
                }

                if (upgradeResult.Result != OperationStatusInfo.SUCCESSFUL)
                {
                    WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                    finalResult.Result = upgradeResult.Result;
                    finalResult.Message = upgradeResult.Message;
                }

                return;
            }

            FirmwareResultKey frk2 = new FirmwareResultKey(target.Address, "Optional Cassette", index);
            if (Firmware.Results.ContainsKey(frk2))
            {
                Firmware.Results[frk2] = upgradeResult;
            }
            else
            {
                Firmware.Results.Add(frk2, upgradeResult);
            }

            if (upgradeResult.Result != OperationStatusInfo.SUCCESSFUL)
            {
                WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                finalResult.Result = upgradeResult.Result;
                finalResult.Message = upgradeResult.Message;
            }

            // Slot 3 is probed only when slot 2 reported a version.
            UpgradeResult upgradeResult2 = checkResult(target.SnmpParams, "Optional Cassette 3", firmwareVersion, target);
            WriteLog(target, "Checking Optional Cassette 3 firmware for " + target.Address + "..." + upgradeResult2.Message + "; Device version is [" + upgradeResult2.DeviceVersion + "]", false);
            // An empty slot 3 is neither recorded nor counted as a failure.
            if (string.IsNullOrEmpty(upgradeResult2.DeviceVersion))
            {
                return;
            }

            // Slots 3 and 4 use index + 1 and index + 2 with their own type names, so their keys
            // stay distinct from the slot 2 key.
            FirmwareResultKey frk3 = new FirmwareResultKey(target.Address, "Optional Cassette 3", index + 1);
            if (Firmware.Results.ContainsKey(frk3))
            {
                Firmware.Results[frk3] = upgradeResult2;
            }
            else
            {
                Firmware.Results.Add(frk3, upgradeResult2);
            }

            if (upgradeResult2.Result != OperationStatusInfo.SUCCESSFUL)
            {
                WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                finalResult.Result = upgradeResult2.Result;
                finalResult.Message = upgradeResult2.Message;
            }

            // Probed only when both slots 2 and 3 reported a version.
            UpgradeResult upgradeResult3 = checkResult(target.SnmpParams, "Optional Cassette 4", firmwareVersion, target);
            WriteLog(target, "Checking Optional Cassette 4 firmware for " + target.Address + "..." + upgradeResult3.Message + "; Device version is [" + upgradeResult3.DeviceVersion + "]", false);
            if (string.IsNullOrEmpty(upgradeResult3.DeviceVersion))
            {
                return;
            }

            FirmwareResultKey frk4 = new FirmwareResultKey(target.Address, "Optional Cassette 4", index + 2);
            if (Firmware.Results.ContainsKey(frk4))
            {
                Firmware.Results[frk4] = upgradeResult3;
            }
            else
            {
                Firmware.Results.Add(frk4, upgradeResult3);
            }

            if (upgradeResult3.Result != OperationStatusInfo.SUCCESSFUL)
            {
                WriteLog(target, "Upgrade failed. Reason: Optional CassetteCannot verify installed version.");
                finalResult.Result = upgradeResult3.Result;
                finalResult.Message = upgradeResult3.Message;
            }
        }

        /// <summary>
        /// Category holds a colon-separated list, so a match on any one of its entries counts.
        /// </summary>
        private static bool isColorTableFirmware(Firmware fw)
        {
            return fw.Category.Contains("Color Table");
        }

        /// <summary>
        /// Runs in main-thread mode, which allows the full retry count.
        /// </summary>
        private UpgradeResult checkResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target)
        {
            return checkResult(snmpParams, firmwareType, firmwareVersion, target, true);
        }

        /// <summary>
        /// Sleeps before each query so the device has time to come up. It returns success on a
        /// matching or changed version, on an empty reply in the reset case, or for any type in
        /// OTHER_FIRMWARES. A version that does not match stops at once with ERROR_VERIFY_FAILED,
        /// and no version at all gives ERROR_NO_RESPONSE.
        /// </summary>
        private UpgradeResult checkResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target, bool isMainThread)
        {
            if (firmwareType == null)
            {
                throw new ArgumentNullException("firmwareType");
            }

            int tryCnt = 0;
            var result = new UpgradeResult();
            // Defaults used when a version was read but did not match; they are replaced below
            // when nothing was ever read.
            string message = " Reason: Cannot verify installed version.";
            OperationStatusInfo status = OperationStatusInfo.ERROR_VERIFY_FAILED;
            int sleepMs = 1000;
            string deviceVersion;
            bool versionMismatch = false;

            // Models checked by the SysUpTime logic wait longer between attempts
            if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target) || isSaturn(target))
            {
                // The 121 main-thread attempts then take about ten minutes instead of about two.
                sleepMs = 5000;
            }

            // Because of the post-increment test, the main thread makes 121 attempts (tryCnt 0 to
            // 120), while any other caller makes exactly one.
            do
            {
                try
                {
                    Thread.Sleep(sleepMs);
                }
                catch (Exception ex)
                {
                    // An interrupted sleep ends verification with ERROR_UNKNOWN and the exception
                    // message.
                    WriteLog(target, string.Format("Caught exception: Reason: {0}", ex.Message));
                    result.Result = OperationStatusInfo.ERROR_UNKNOWN;
                    result.Message = ex.Message;
                    return result;
                }

                WriteLog(target, string.Format((isMainThread ? "" : "SnmpThread") + " checkResult: Attempt N{0}", tryCnt + 1), false);
                // A null reply means no answer, and the loop polls again; any non-null reply ends
                // the loop one way or another.
                deviceVersion = GetFirmwareVersion(firmwareType, firmwareVersion, snmpParams, target);

                if (firmwareType.Equals("Optional Language"))
                {
                    // Reset case: the expected version ends with Firmware.ResetVersion, and the
                    // device then reports an empty string. A null reply does not qualify; a
                    // non-empty reply falls through to the normal comparison.
                    if ((this.Firmware != null && !string.IsNullOrEmpty(Firmware.ResetVersion)) && firmwareVersion != null && firmwareVersion.EndsWith(this.Firmware.ResetVersion))
                    {
                        WriteLog(target, (isMainThread ? "" : "SnmpThread") + "checkResult: This is Reset case!", false);
                        if (deviceVersion != null && deviceVersion.Length == 0)
                        {
                            result.Result = OperationStatusInfo.SUCCESSFUL;
                            result.Message = " ";
                            return result;
                        }
                    }
                    else
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (firmwareType.Contains("Color Table"))
                {
                    if (!string.IsNullOrEmpty(this.Firmware?.ResetVersion) && firmwareVersion != null && firmwareVersion.EndsWith(this.Firmware.ResetVersion))
                    {
                        WriteLog(target, "checkResult: This is Reset case!", false);
                        if (deviceVersion != null && deviceVersion.Length == 0)
                        {
                            result.Result = OperationStatusInfo.SUCCESSFUL;
                            result.Message = " ";
                            return result;
                        }
                    }
                    else
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (Firmware.OTHER_FIRMWARES.Contains(firmwareType))
                {
                    result.Result = OperationStatusInfo.SUCCESSFUL;
                    result.Message = " ";
                    return result;
                }

                if (deviceVersion != null)
                {
                    WriteLog(target, string.Format((isMainThread ? "" : "SnmpThread") + "checkResult: Comparing versions for {0} firmware: Firmware version is [{1}], device version is [{2}]", firmwareType, firmwareVersion, deviceVersion), false);
                    // Passes when VersionChanged accepts the reply or it equals the expected
                    // version exactly. The reply is returned as DeviceVersion, which
                    // checkOptionalCassettesVersion uses to decide whether a slot is fitted.
                    if (VersionChanged(firmwareType, deviceVersion) || (firmwareVersion != null && firmwareVersion.Equals(deviceVersion)))
                    {
                        result.Result = OperationStatusInfo.SUCCESSFUL;
                        result.Message = " ";
                        result.DeviceVersion = deviceVersion;
                        return result;
                    }
                    // A wrong version is final and is not retried, since the device has already
                    // answered.
                    versionMismatch = true;
                    break;
                }
            } while (++tryCnt <= 120 && isMainThread);

            // Reached without a mismatch only when every attempt returned null.
            if (!versionMismatch)
            {
                message = "No Response";
                status = OperationStatusInfo.ERROR_NO_RESPONSE;
            }
            WriteLog(target, (isMainThread ? "" : "SnmpThread") + "checkResult failed. Reason: " + message, false);
            result.Result = status;
            result.Message = message;
            // Holds the last reply, null when the device never answered, which cassette handling
            // reads as an empty slot.
            result.DeviceVersion = deviceVersion;
            return result;
        }

        /// <summary>
        /// A missing target or model name counts as no match. isDolphinNet, is5thPlus, isSaturn and
        /// isDiscovery2 below apply the same rule against their own codenames.
        /// </summary>
        private static bool isCassiopea(UpgradeTarget target)
        {
            if (target?.ModelName == null)
            {
                return false;
            }
            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_CASSIOPEA);
        }

        private static bool isDolphinNet(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null)
            {
                return false;
            }

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DOLPHIN_NET);
        }

        private static bool is5thPlus(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null)
            {
                return false;
            }

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_5TH_PLUS);
        }

        private static bool isSaturn(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null)
            {
                return false;
            }

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_SATURN);
        }

        private static bool isDiscovery2(UpgradeTarget target)
        {
            if (target == null || target.ModelName == null)
            {
                return false;
            }

            return ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DISCOVERY2);
        }
    }
}
