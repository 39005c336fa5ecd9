/*
 * Drives a firmware upgrade of one networked device and then verifies it. Upgrade pairs the
 * colon-separated Category and Version lists by index and sends one TCP command that tells the
 * device which server URL, path and file name to fetch. It then polls SNMP sysUpTime to detect a
 * reboot. For models outside the Cassiopea, DolphinNet and 5thPlus codenames, it also reconnects
 * over TCP and waits for an XML status containing code 2000. Finally it checks each firmware
 * type's installed version through CheckResult and CheckOptionalCassettesVersion, storing each
 * outcome in Firmware.Results. The codename helpers choose between the longer and shorter waits
 * and retry limits throughout.
 */
namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using DeviceController.Core.Adaptors.Snmp;
    using DeviceController.Core.Adaptors.Tcp;
    using DeviceController;
    using DeviceCommunicator;
    using ModelHandling;
    using ModelHandler = ModelHandling.ModelHandler;
    using OperationStatus = DeviceController.Core.Adaptors.Snmp.OperationStatus;

    using Utility.DomainModel.FirmwareUpgrade;
    using Utility.DomainModel.TaskManager.Enum;
    
    using HttpServer;

        using BaseParams = OBROVIK.AccessDevice.DeviceController.Core.Adaptors.BaseParams;

    /// <summary>
    /// Concrete upgrader for WiseCore 1.3.x Firmware (MFPx607, Cassiopea etc...)
    /// </summary>
    internal class WiseCore3FirmwareUpgrader : FirmwareUpgrader
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WiseCore3FirmwareUpgrader" /> class.
        /// </summary>
        /// <param name="firmware">The firmware.</param>
        /// <param name="forceIPv4">If true use only IPv4 protocol during upgrade</param>
        public WiseCore3FirmwareUpgrader(Firmware firmware, bool forceIPv4) : base(firmware, forceIPv4)
        {
        }

        #region Methods

        /// <summary>
        /// Upgrades the specified target.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="serverAgentInfo">The ServerAgentInfo</param>
        /// <returns>A OperationStatus value representing the result of upgrade</returns>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            this.WriteLog(target, "Firmware upgrade started.");

            // Category and Version are read as parallel colon-separated lists with empty entries
            // dropped; for example "Main:Engine" with "1.0:2.0" gives the pairs (Main, 1.0) and
            // (Engine, 2.0).
            string[] firmwareTypes = this.Firmware.Category.Split(
                    new char[] { ':' },
                    StringSplitOptions.RemoveEmptyEntries
                );

            string[] firmwareVersions = this.Firmware.Version.Split(
                    new char[] { ':' },
                    StringSplitOptions.RemoveEmptyEntries
                );

            bool isOptionalFirmwaresUpgrade = !string.IsNullOrEmpty(this.Firmware.Optional);

            // Only the shorter list's length is used, so extra entries are ignored; with 3 types
            // and 2 versions, only the first two types are logged and verified.
            int count = Math.Min(firmwareTypes.Length, firmwareVersions.Length);

            for (int i = 0; i < count; i++)
            {
                this.WriteLog(target, $"{firmwareTypes[i]} : {firmwareVersions[i]}", false);
            }

            // Called before any command reaches the device, so whatever it reads from the device
            // reflects the state before the upgrade.
            this.ObtainPreUpgradeVersions(firmwareTypes, target, isOptionalFirmwaresUpgrade);
            
            // Assigned only inside the try below; every catch path returns, so the value is always
            // set by the time it is tested after the try.
            bool wasFirmwareUpgradeSuccessful;
            string requestMessageResult = string.Empty;

            UpgradeResult finalResult;

            // One communicator instance serves the TCP command write and every SNMP poll in this
            // method.
            IDeviceCommunicator deviceCommunicator = DeviceCommunicatorFactory.GetDeviceAccessor();

            try
            {
                this.WriteLog(target, "Authenticated", 10); // Do not commit more than 10% because the other 90% must be shared with connection
                Thread.Sleep(800);

                string errorMessage;
                // A false result only aborts when it comes with a non-null error message; false
                // with a null message falls through and the upgrade continues.
                if (!IsStatusUpgradable(target.SnmpParams, out errorMessage))
                {
                    if (errorMessage != null)
                    {
                        finalResult = this.Finish(target, new UpgradeResult(OperationStatusInfo.DeviceStatusError, $"Device status error ({errorMessage})"));
                        return finalResult;
                    }
                }

                this.WriteLog(target, "Device is ready", 20);
                Thread.Sleep(800);

                string serverUrl;
                string fileName;
                string isFriendlyFileName;
                // Only HttpServerException is handled here, mapped to a generic UnknownError; any
                // other exception reaches the outer catch.
                try
                {
                    serverUrl = serverAgentInfo.ServerUrl;
                    fileName = this.Firmware.FirmwareFileInfoName;
                    isFriendlyFileName = $"\"{fileName}\"";

                    // Send firmware upgrade command to MFD
                    string filePath = serverAgentInfo.FilePath;

                    // Example: serverUrl "host", filePath "fw" and fileName "a.bin" give !R! KCFG
                    // "UPDT", "network","mix","host","fw","a.bin";EXIT; with the values inserted
                    // verbatim and not escaped.
                    requestMessageResult =
                            "!R! KCFG \"UPDT\", "                                   // Command
                            + "\"network\",\"mix\","                                // Network type : HTTP  or FTP
                            + "\"" + serverUrl + "\","                              // Server address
                            + "\"" + filePath + "\"," +                             // Server path
                            isFriendlyFileName + ";"      // Firmware file name
                            + "EXIT;";                                              // Exit
                }
                catch (HttpServerException e)
                {
                    this.WriteLog(target, $"Upgrade failed. Reason: {e.Message}");

                    finalResult = this.Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, "Unknown error"));
                    return finalResult;
                }

                // Sets a 12000 ms timeout for the single command write; the reconnect phase below
                // sets its own 10000 ms timeout on target.TcpParams.
                TcpParams write_prms = target.TcpParams;
                write_prms.Timeout = 12000;

                this.WriteLog(target, $"Sending command to device. Command: {requestMessageResult}", false);

                // Only an ErrorStatus of exactly 0 counts as a successful write; any other value
                // is handled after the try.
                wasFirmwareUpgradeSuccessful = deviceCommunicator.TcpWriteData(write_prms, requestMessageResult).ErrorStatus == 0;
                
                this.WriteLog(target, "Initiating upgrade", 30);
                Thread.Sleep(800);

                this.WriteLog(target, "Waiting while firmware is written", 40);
            }
            catch (Exception e)
            {
                // Reached by any exception from the status check, command composition or TCP
                // write; CreateErrorResult turns it into the final result.
                this.WriteLog(target, $"Upgrade failed. Reason: {e.Message}");
                finalResult = this.Finish(target, CreateErrorResult(e));
                return finalResult;
            }

            // When the write fails, requestMessageResult still holds the composed command, so that
            // text becomes the failure message; the "Unknown Error" fallback applies only when the
            // string is empty.
            if (!wasFirmwareUpgradeSuccessful)
            {
                if (requestMessageResult.Length == 0)
                {
                    requestMessageResult = "Unknown Error";
                }

                return this.Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, requestMessageResult));
            }

            // Reboot polling uses a copy of the target's SNMP settings with a 2000 ms timeout and
            // one retry. The -1 start value means the first reading becomes the baseline without
            // counting as a reboot.
            SnmpParams sysUptimeSnmpParams = new SnmpParams(target.SnmpParams.ToHashtable()) { Timeout = 2000, Retry = 1 };
            long systemUpTimeSeconds = -1;

            bool isDeviceRebooted = false;
            int waitDeviceRebootingAttempt = 0;

            // Ends in one of three ways: the device stops answering in a way treated as final,
            // sysUpTime drops below the previous reading (a reboot), or the attempt limit for the
            // model passes.
            while (true)
            {
                this.WriteLog(target, $"Waiting device reboot...{waitDeviceRebootingAttempt} iteration", false);

                string sysTimeResponse = null;
                SnmpData snmpData = deviceCommunicator.SnmpGetSysUpTimeSnmpData(sysUptimeSnmpParams);

                if (snmpData.OpStatus == OperationStatus.Success)
                {
                    sysTimeResponse = snmpData.ToValue(0).ToString();
                }

                // For Cassiopea, DolphinNet and 5thPlus models, a ConnectionProblem keeps the loop
                // waiting while the device is offline. Any other failed status, or a
                // ConnectionProblem on other models, leaves the loop at once with isDeviceRebooted
                // still false.
                if (sysTimeResponse == null && (
                    snmpData.OpStatus != OperationStatus.ConnectionProblem ||
                    (snmpData.OpStatus == OperationStatus.ConnectionProblem &&
                     !isCassiopea(target) && !isDolphinNet(target) && !is5thPlus(target))))
                {
                    this.WriteLog(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                    break;
                }

                // When SNMP gave no value, TryParse fails and the previous baseline is kept, so a
                // reading after the device returns is still compared against the value from before
                // it went offline.
                if (long.TryParse(sysTimeResponse, out long responseSystemUpTimeSeconds))
                {
                    // Example: a previous reading of 5000 followed by 12 means the counter
                    // restarted, so the device counts as rebooted.
                    if (responseSystemUpTimeSeconds < systemUpTimeSeconds)
                    {
                        this.WriteLog(target, $"Waiting device reboot...Device's sysUpTime is {responseSystemUpTimeSeconds} < {systemUpTimeSeconds}. Device rebooted. Breaking...", false);
                        isDeviceRebooted = true;
                        systemUpTimeSeconds = responseSystemUpTimeSeconds;
                        break;
                    }

                    systemUpTimeSeconds = responseSystemUpTimeSeconds;
                }

                if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target))
                {
                    // The limit counts iterations, not clock time: 30 minutes / 500 ms = 3600
                    // iterations here and 3 minutes / 500 ms = 360 below. Each SNMP call's own
                    // duration adds to every iteration, so the real wait can be longer.
                    if (waitDeviceRebootingAttempt > (int)TimeSpan.FromMinutes(30).TotalMilliseconds / 500)
                    {
                        this.WriteLog(target, "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...", false);
                        break;
                    }
                }
                else
                {
                    if (waitDeviceRebootingAttempt > (int)TimeSpan.FromMinutes(3).TotalMilliseconds / 500)
                    {
                        this.WriteLog(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
                        break;
                    }
                }

                if (snmpData.OpStatus == OperationStatus.ConnectionProblem)
                {
                    this.WriteLog(target, "Waiting device reboot...Connection problem. Device do not respond via SNMP. Waiting...", false);
                }

                this.WriteLog(target, $"Waiting device reboot...Device responded {sysTimeResponse}. Waiting...", false);

                Thread.Sleep(500);

                ++waitDeviceRebootingAttempt;
            }

            // The three model families skip the TCP XML status phase entirely and go straight to
            // verification, using the short 5 s settle time.
            bool isResultAppliedBeforeXmlStatus = false;
            if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target))
            {
                isResultAppliedBeforeXmlStatus = true;
            }
            else
            {
                // Other models reconnect over TCP, wait for the XML status report, and cross-check
                // reboot via SNMP between reads.
                int connectionRetryCounter = 0;

                bool xmlStatus = false;
                requestMessageResult = string.Empty;

                TcpParams tcp_prms = target.TcpParams;
                tcp_prms.Timeout = 10000;

                System.Net.IPAddress ipAdd;
                // A host name or other non-literal address clears the success flag, which skips
                // both loops below and ends in the "No Response" result.
                if (!System.Net.IPAddress.TryParse(tcp_prms.Address, out ipAdd))
                {
                    wasFirmwareUpgradeSuccessful = false;
                }

                // A single socket serves every connect attempt. When the address did not parse,
                // the IPv4 family is used only so the constructor has a value.
                Socket clientSocket = new Socket(ipAdd != null ? ipAdd.AddressFamily : AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                clientSocket.SendTimeout = tcp_prms.Timeout;
                clientSocket.ReceiveTimeout = tcp_prms.Timeout;

                int internalRetryCounter = 0;

                // getting into Connect method after this device has been upgraded without errors, have it been in the while loop
                while (wasFirmwareUpgradeSuccessful)
                {
                    try
                    {
                        if (this.isFinished)
                        {
                            break;
                        }
                        this.WriteLog(target, $"Establishing connection [Sleeping]({internalRetryCounter + 1})...", false);
                        Thread.Sleep(1000);
                        this.WriteLog(target, $"Establishing connection [Connecting]({internalRetryCounter + 1})...", false);
                        clientSocket.Connect(ipAdd, tcp_prms.Port);
                        this.WriteLog(target, "Connected...", false);
                    }
                    catch (Exception)
                    {
                        this.WriteLog(target, $"Establishing connection [Exception]({internalRetryCounter + 1})...", false);
                        ++internalRetryCounter;
                        if (internalRetryCounter > 120)
                        {
                            wasFirmwareUpgradeSuccessful = false;
                        }

                        continue;
                    }

                    break;
                }

                // start waiting XML status until SNMP respond OR timeout
                byte[] resultClientBuffer = new byte[65535]; // 64k

                // After a detected reboot, uptime is re-read as the new baseline so the second
                // reboot check below compares against the restarted counter rather than a
                // pre-reboot value.
                if (isDeviceRebooted)
                {
                    string upTimeAfterReboot = deviceCommunicator.SnmpGetSysUpTime(sysUptimeSnmpParams);
                    long upTimeAfterRebootSeconds;
                    if (upTimeAfterReboot != null && long.TryParse(upTimeAfterReboot, out upTimeAfterRebootSeconds))
                    {
                        systemUpTimeSeconds = upTimeAfterRebootSeconds;
                    }
                }

                string deviceVersionAfterUpgrade;
                // Each attempt reads one TCP response, searches it for a 2000 code, then probes
                // SNMP; the loop ends on a 2000 code, on an SNMP answer without a prior reboot, on
                // a second reboot, on isFinished, or when the attempt limits pass.
                while (wasFirmwareUpgradeSuccessful)
                {
                    try
                    {
                        if (this.isFinished)
                        {
                            break;
                        }
                        DateTime dateTimeBegin = DateTime.Now;
                        this.WriteLog(target,
                            $"XML Check Result (Attempt No {connectionRetryCounter + 1}): Waiting for TCP response from device...", false);

                        int received;
                        try
                        {
                            this.WriteLog(target, $"Waiting for data ({connectionRetryCounter + 1})...", false);
                            // When the read times out, ReceiveTimeoutException carries the byte
                            // count already received, so partial data is still decoded and
                            // searched below.
                            Receive(clientSocket, resultClientBuffer, 0, resultClientBuffer.Length, tcp_prms.Timeout, out received);
                            this.WriteLog(target, $"Buffer filled ({connectionRetryCounter + 1})...", false);
                        }
                        catch (ReceiveTimeoutException ex)
                        {
                            received = ex.Received;
                            this.WriteLog(target, $"Waiting for data [timeout]({connectionRetryCounter + 1})... received = {received}", false);
                        }

                        var result = Encoding.ASCII.GetString(resultClientBuffer, 0, received);
                        this.WriteLog(target, $"Response recieved: {result}", false);

                        if (!string.IsNullOrEmpty(result))
                        {
                            this.WriteLog(target, result, false);

                            int index = 0;
                            int len = result.Length;

                            // Checks each CODE pair in turn. For
                            // "<CODE>1000</CODE><CODE>2000</CODE>", the first pair yields 1000;
                            // the text is then cut just past the first '<' of the closing tag,
                            // which skips that pair, and the next pass finds 2000. Without a
                            // closing tag, index becomes -1 and the loop stops.
                            while (index < len && index != -1) // Loop through various pages update status information
                            {
                                int start_point_upgradeResult = result.IndexOf("<CODE>");

                                index = result.IndexOf("</CODE>");
                                if (start_point_upgradeResult >= 0 && index >= 0 && result.Substring(start_point_upgradeResult + 6, (index - (start_point_upgradeResult + 6))).Equals("2000"))
                                {
                                    xmlStatus = true;

                                    break;
                                }

                                result = result.Substring(index + 1, (len - (index + 1)));
                                len = result.Length;
                            }
                        }
                        else
                        {
                            // An empty read is padded out to the full TCP timeout. Example: with a
                            // 10000 ms timeout and a read that returned after 3000 ms, the thread
                            // sleeps 7000 ms, so each empty attempt lasts about one timeout.
                            DateTime dateTimeEnd = DateTime.Now;
                            if ((dateTimeEnd - dateTimeBegin).TotalMilliseconds < tcp_prms.Timeout)
                            {
                                try
                                {
                                    Thread.Sleep(Convert.ToInt32(tcp_prms.Timeout - (dateTimeEnd - dateTimeBegin).TotalMilliseconds));
                                }
                                catch (Exception e)
                                {
                                    this.WriteLog(target, $"Caught exception: Reason: {e.Message}");
                                    clientSocket.Close();
                                    finalResult = this.Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, e.Message));
                                    return finalResult;
                                }
                            }
                        }
                    }
                    catch (Exception exp)
                    {
                        this.WriteLog(target, "WiseCore3FirmwareUpgrader caught exception.\n" + exp.Message, false);
                    }

                    if (xmlStatus)
                    {
                        break;
                    }

                    if (requestMessageResult.Length > 0)
                    {
                        this.WriteLog(target, $"Upgrade failed. Reason: {requestMessageResult}");
                        clientSocket.Close();
                        return this.Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, "Unknown error"));
                    }

                    if (this.isFinished)
                    {
                        break;
                    }

                    // This value is the sysUpTime reading, not a version string, and is compared
                    // as uptime below.
                    deviceVersionAfterUpgrade = deviceCommunicator.SnmpGetSysUpTime(sysUptimeSnmpParams);
                    if (deviceVersionAfterUpgrade != null)
                    {
                        this.WriteLog(target, $"Checking device reboot (2nd time)...Device responded {deviceVersionAfterUpgrade}", false);

                        // An SNMP answer with no reboot seen earlier ends the wait here, and the
                        // flag selects the short 5 s settle time before verification.
                        if (!isDeviceRebooted)
                        {
                            this.WriteLog(target, "Checking device reboot (2nd time)...Device responded. Stop waiting XML status", false);
                            isResultAppliedBeforeXmlStatus = true;
                            break;
                        }

                        long systemUpTimeSeconds2;
                        if (long.TryParse(deviceVersionAfterUpgrade, out systemUpTimeSeconds2))
                        {
                            // A drop below the baseline means the device rebooted again after the
                            // XML phase began; the loop ends and verification uses the longer 40 s
                            // settle time.
                            if (systemUpTimeSeconds2 < systemUpTimeSeconds)
                            {
                                this.WriteLog(target,
                                    $"Waiting device reboot (2nd time)...Device's sysUpTime is {systemUpTimeSeconds2} < {systemUpTimeSeconds}. " +
                                    "Device rebooted. Breaking...",
                                    false);
                                break;
                            }

                            systemUpTimeSeconds = systemUpTimeSeconds2;
                        }
                    }

                    this.WriteLog(target, "Checking device reboot (2nd time)...Device did not respond. Continuing waiting XML status...", false);

                    // Limits are checked in order: Color Table firmware fails after more than 60
                    // attempts, Discovery2 models stop after more than 54, and all others stop
                    // after more than 108. A Discovery2 Color Table upgrade therefore stops at 55
                    // and goes on to verification instead of failing.
                    ++connectionRetryCounter;

                    if (IsColorTableFirmware(this.Firmware) && connectionRetryCounter > 60)
                    {
                        this.WriteLog(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                        wasFirmwareUpgradeSuccessful = false;
                        break;
                    }

                    if ((isDiscovery2(target) && connectionRetryCounter > 54) ||
                        connectionRetryCounter > 108)
                    {
                        break;
                    }
                }
                // Closed after both loops on every path that reaches this point; the early returns
                // inside the loop close the socket themselves.
                clientSocket.Close();
            }
            

            // Verification runs only while the success flag holds and the task is not finished;
            // every other case ends in the "No Response" result at the bottom.
            if (wasFirmwareUpgradeSuccessful)
            {
                if (!this.isFinished)
                {
                    this.WriteLog(target, "Verifying results", 80);

                    try
                    {
                        // The device is given 5 s when the result was already seen via SNMP or the
                        // model skips the XML phase, and 40 s otherwise.
                        Thread.Sleep(isResultAppliedBeforeXmlStatus ? 5000 : 40000);
                    }
                    catch (Exception e)
                    {
                        this.WriteLog(target, $"Caught exception: Reason: {e.Message}");
                    }

                    // Starts as success; each failing type overwrites Result and Message, so the
                    // last failure checked decides the final outcome.
                    finalResult = new UpgradeResult(OperationStatusInfo.Successful, string.Empty);

                    for (int i = 0; i < count; i++)
                    {
                        // Exact, case-sensitive match; only this literal category goes to the
                        // per-cassette check, which records its own results.
                        if (firmwareTypes[i].Equals("Optional Cassette"))
                        {
                            this.CheckOptionalCassettesVersion(target, firmwareVersions[i], ref finalResult, i);
                        }
                        else
                        {
                            UpgradeResult upgradeResult = this.CheckResult(target.SnmpParams, firmwareTypes[i], firmwareVersions[i], target);

                            this.WriteLog(target,
                            $"Adding to results: target.Address = {target.Address}; firmwareTypes[i] = {firmwareTypes[i]}; upgradeResult.Message = {upgradeResult.Message}",
                            false);

                            // The key includes the list index, so a type listed twice keeps two
                            // entries. An existing key is overwritten, so a repeated run replaces
                            // earlier results.
                            FirmwareResultKey firmwareResultKey = new FirmwareResultKey(target.Address, firmwareTypes[i], i);
                            if (Firmware.Results.ContainsKey(firmwareResultKey))
                            {
                                Firmware.Results[firmwareResultKey] = upgradeResult;
                            }
                            else
                            {
                                Firmware.Results.Add(firmwareResultKey, upgradeResult);
                            }

                            if (upgradeResult.Result != OperationStatusInfo.Successful)
                            {
                                finalResult.Result = upgradeResult.Result;
                                finalResult.Message = upgradeResult.Message;

                                // "No Response" is the message CheckResult returns after its full
                                // retry budget with no reply, so the remaining types are not
                                // checked.
                                if ("No Response".Equals(upgradeResult.Message))
                                {
                                    break;
                                }

                                this.WriteLog(target, $"Upgrade failed. Reason: {firmwareTypes[i]}; Cannot verify installed version.", false);
                            }
                        }
                    }

                    return this.Finish(target, finalResult);
                }
            }

            // Reached when the connection or XML phase cleared the success flag, or when
            // isFinished was already set.
            return this.Finish(target, new UpgradeResult(OperationStatusInfo.UnknownError, "No Response"));
        }

        /// <summary>
        /// Checks the optional cassettes version.
        /// </summary>
        /// <param name="target">The target.</param>
        /// <param name="firmwareVersion"></param>
        /// <param name="finalResult">The final result.</param>
        /// <param name="index"></param>
        protected void CheckOptionalCassettesVersion(UpgradeTarget target, string firmwareVersion, ref UpgradeResult finalResult, int index)
        {
            /*
             * Checking optional cassette 2
             */

            UpgradeResult upgradeResult_cassette2 =
                this.CheckResult(target.SnmpParams, "Optional Cassette 2", firmwareVersion, target);
            // Cassette 2 is always recorded under the plain "Optional Cassette" key at the given
            // index, so it takes the place of the listed entry.
            this.WriteLog(target,
                $"Checking Optional Cassette 2 firmware for {target.Address}...{upgradeResult_cassette2.Message}; Device version is [{upgradeResult_cassette2.DeviceVersion}]",
                false);

            // An empty or missing cassette 2 version means no more cassettes are probed; the
            // result is still recorded and a failure is still copied into finalResult before
            // returning.
            if (string.IsNullOrEmpty(upgradeResult_cassette2.DeviceVersion))
            {
                FirmwareResultKey firmwareResultKey = new FirmwareResultKey(target.Address, "Optional Cassette", index);
                if (Firmware.Results.ContainsKey(firmwareResultKey))
                {
                    Firmware.Results[firmwareResultKey] = upgradeResult_cassette2;
                }
                else
                {
                    Firmware.Results.Add(firmwareResultKey, upgradeResult_cassette2);
                }

                if (upgradeResult_cassette2.Result != OperationStatusInfo.Successful)
                {
                    this.WriteLog(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");
                    finalResult.Result = upgradeResult_cassette2.Result;
                    finalResult.Message = upgradeResult_cassette2.Message;
                }

                return;
            }

            // This path stores and evaluates cassette 2 exactly as the branch above does; the only
            // difference is that it goes on to probe cassettes 3 and 4 with the same expected
            // version.
            FirmwareResultKey resultKey = new FirmwareResultKey(target.Address, "Optional Cassette", index);
            if (Firmware.Results.ContainsKey(resultKey))
            {
                Firmware.Results[resultKey] = upgradeResult_cassette2;
            }
            else
            {
                Firmware.Results.Add(resultKey, upgradeResult_cassette2);
            }

            if (upgradeResult_cassette2.Result != OperationStatusInfo.Successful)
            {
                this.WriteLog(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");
                finalResult.Result = upgradeResult_cassette2.Result;
                finalResult.Message = upgradeResult_cassette2.Message;
            }

            /*
             * Checking optional cassette 3
             */

            UpgradeResult upgradeResult_cassette3 =
                this.CheckResult(target.SnmpParams, "Optional Cassette 3", firmwareVersion, target);
            this.WriteLog(target,
                $"Checking Optional Cassette 3 firmware for {target.Address}...{upgradeResult_cassette3.Message}; Device version is [{upgradeResult_cassette3.DeviceVersion}]",
                false);

            // A cassette that reports no version is treated as absent: nothing is recorded for it
            // and later cassettes are not probed.
            if (string.IsNullOrEmpty(upgradeResult_cassette3.DeviceVersion))
            {
                return;
            }

            // Cassettes 3 and 4 are keyed by their own names at index + 1 and index + 2. Example:
            // index 2 gives keys at 3 and 4, which can share indices with later listed types but
            // not their names.
            FirmwareResultKey firmwareResultKey1 = new FirmwareResultKey(target.Address, "Optional Cassette 3", index + 1);
            if (Firmware.Results.ContainsKey(firmwareResultKey1))
            {
                Firmware.Results[firmwareResultKey1] = upgradeResult_cassette3;
            }
            else
            {
                Firmware.Results.Add(firmwareResultKey1, upgradeResult_cassette3);
            }

            if (upgradeResult_cassette3.Result != OperationStatusInfo.Successful)
            {
                this.WriteLog(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");
                finalResult.Result = upgradeResult_cassette3.Result;
                finalResult.Message = upgradeResult_cassette3.Message;
            }

            /*
             * Checking optional cassette 4
             */

            UpgradeResult upgradeResult_cassette4 =
                this.CheckResult(target.SnmpParams, "Optional Cassette 4", firmwareVersion, target);
            this.WriteLog(target,
                $"Checking Optional Cassette 4 firmware for {target.Address}...{upgradeResult_cassette4.Message}; Device version is [{upgradeResult_cassette4.DeviceVersion}]",
                false);

            if (string.IsNullOrEmpty(upgradeResult_cassette4.DeviceVersion))
            {
                return;
            }

            FirmwareResultKey firmwareResultKey2 = new FirmwareResultKey(target.Address, "Optional Cassette 4", index + 2);
            if (Firmware.Results.ContainsKey(firmwareResultKey2))
            {
                Firmware.Results[firmwareResultKey2] = upgradeResult_cassette4;
            }
            else
            {
                Firmware.Results.Add(firmwareResultKey2, upgradeResult_cassette4);
            }

            // Each CheckResult call here can run its full retry budget, so checking three
            // cassettes can take up to three times as long as one type.
            if (upgradeResult_cassette4.Result != OperationStatusInfo.Successful)
            {
                this.WriteLog(target, "Upgrade failed. Reason: Optional Cassette; Cannot verify installed version.");
                finalResult.Result = upgradeResult_cassette4.Result;
                finalResult.Message = upgradeResult_cassette4.Message;
            }
        }

        /// <summary>
        /// Determines whether [is color table firmware] [the specified fw].
        /// </summary>
        /// <param name="fw">The fw.</param>
        /// <returns>
        /// <c>true</c> if [is color table firmware] [the specified fw]; otherwise, <c>false</c>.
        /// </returns>
        protected static bool IsColorTableFirmware(Firmware fw)
        {
            // Substring test on the whole colon-separated Category, so a multi-type upgrade counts
            // as Color Table if any entry contains that text.
            return fw.Category.Contains("Color Table");
        }

        /// <summary>
        /// Checks the result.
        /// </summary>
        /// <param name="snmpParams">The SNMP params.</param>
        /// <param name="firmwareType">Type of the firmware.</param>
        /// <param name="firmwareVersion">The firmware version.</param>
        /// <returns>
        /// An OperationStatus value respresenting the result of the check
        /// </returns>
        protected UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target)
        {
            // Marks the call as coming from the main thread, which leaves the "SnmpThread" log
            // prefix empty.
            return this.CheckResult(snmpParams, firmwareType, firmwareVersion, target, true);
        }

        /// <summary>
        /// Checks the result.
        /// </summary>
        /// <param name="snmpParams">The SNMP params.</param>
        /// <param name="firmwareType">Type of the firmware.</param>
        /// <param name="firmwareVersion">The firmware version.</param>
        /// <returns>
        /// An OperationStatus value respresenting the result of the check
        /// </returns>
        protected UpgradeResult CheckResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion, UpgradeTarget target, bool isMainThread)
        {
            // Only firmwareType is checked for null; firmwareVersion may be null and is handled by
            // the checks below.
            if (firmwareType == null)
            {
                throw new ArgumentNullException(nameof(firmwareType));
            }

            // The do-while runs with retry 0 through 120, giving up to 121 reads, each after a
            // sleep. Example: 121 × 5 s is about 10 minutes for the slower models, plus the time
            // of each SNMP read.
            int retry = 0;
            bool isOptionalFirmwaresUpgrade = !string.IsNullOrEmpty(this.Firmware.Optional);

            var result = new UpgradeResult();
            var message = " Reason: Cannot verify installed version.";
            // This default is the status returned on a version mismatch; it is replaced by
            // NoResponse only when no read ever returned a value.
            OperationStatusInfo bitAPISResult = OperationStatusInfo.ResetFirmware;
            string deviceVersion = null;

            // Other models wait 1 s between version reads; the four codenames below wait 5 s.
            int sleepTime = 1000; // default for cassiopea
            if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target) || isSaturn(target))
            {
                sleepTime = 5000; // check again version after 5 second
            }

            bool isVersionMismatch = false;

            do
            {
                try
                {
                    Thread.Sleep(sleepTime);
                }
                catch (Exception e)
                {
                    this.WriteLog(target, $"Caught exception: Reason: {e.Message}");
                    result.Result = OperationStatusInfo.UnknownError;
                    result.Message = e.Message;
                    return result;
                }

                this.WriteLog(target, $" checkResult: Attempt N{retry + 1}", false);
                deviceVersion = this.GetFirmwareVersion(firmwareType, firmwareVersion, snmpParams, target, isOptionalFirmwaresUpgrade);

                // Reset case: when the expected version ends with Firmware.ResetVersion and the
                // device reports an empty string, the reset counts as applied and succeeds. A
                // non-empty reading falls through to the normal comparison below.
                if (firmwareType.Equals("Optional Language"))
                {
                    if (!string.IsNullOrEmpty(this.Firmware?.ResetVersion) &&
                        firmwareVersion != null &&
                        firmwareVersion.EndsWith(this.Firmware.ResetVersion))
                    {
                        this.WriteLog(target, $"{(isMainThread ? "" : "SnmpThread")} checkResult: This is Reset case!", false);

                        if (deviceVersion != null && deviceVersion.Length == 0)
                        {
                            result.Result = OperationStatusInfo.Successful;
                            result.Message = " ";
                            return result;
                        }
                    }
                    else
                    {
                        this.WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (firmwareType.Contains("Color Table"))
                {
                    if (!string.IsNullOrEmpty(this.Firmware?.ResetVersion) &&
                        firmwareVersion != null &&
                        firmwareVersion.EndsWith(this.Firmware.ResetVersion))
                    {
                        this.WriteLog(target, "checkResult: This is Reset case!", false);

                        if (deviceVersion != null && deviceVersion.Length == 0)
                        {
                            result.Result = OperationStatusInfo.Successful;
                            result.Message = " ";
                            return result;
                        }
                    }
                    else
                    {
                        this.WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (Firmware.OTHER_FIRMWARES.Contains(firmwareType))
                {
                    result.Result = OperationStatusInfo.Successful;
                    result.Message = " ";
                    return result;
                }

                // A null version means no reply and leads to another attempt; any non-null reading
                // settles the result on this attempt, as either a success or a mismatch.
                if (deviceVersion != null)
                {
                    this.WriteLog(target, $"{(isMainThread ? "" : "SnmpThread")} checkResult: Comparing versions for {firmwareType} firmware: Firmware version is [{firmwareVersion}], " +
                                          $"device version is [{deviceVersion}]", false);

                    // Optional Language versions are compared through CheckOptionalLanguages;
                    // every other type needs an exact, case-sensitive string match. Success leaves
                    // Message as a single space.
                    if ((VersionChanged(firmwareType, deviceVersion) || firmwareVersion != null) &&
                        (firmwareType.Equals("Optional Language") ? CheckOptionalLanguages(firmwareVersion, deviceVersion) : firmwareVersion.Equals(deviceVersion)))
                    {
                        result.Result = OperationStatusInfo.Successful;
                        result.Message = " ";
                        result.DeviceVersion = deviceVersion;
                        return result;
                    }

                    isVersionMismatch = true;
                    break;
                }
            }
            while (++retry <= 120);

            // Separates a device that never answered, reported as "No Response", from one that
            // answered with the wrong version, reported with the default mismatch message and
            // status.
            if (!isVersionMismatch)
            {
                message = "No Response";
                bitAPISResult = OperationStatusInfo.NoResponse;
            }

            this.WriteLog(target, $"{(isMainThread ? "" : "SnmpThread")} checkResult failed. Reason: {message}", false);
            result.Result = bitAPISResult;
            result.Message = message;
            result.DeviceVersion = deviceVersion;
            return result;
        }

        /// <summary>
        /// Each codename helper returns false for a null target or model name; otherwise it asks
        /// the shared ModelHandler instance whether the model matches the named Firmware constant.
        /// </summary>
        protected static bool isCassiopea(UpgradeTarget target)
        {
            return target?.ModelName != null &&
                   ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_CASSIOPEA);
        }

        protected static bool isDolphinNet(UpgradeTarget target)
        {
            return target?.ModelName != null &&
                   ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DOLPHIN_NET);
        }

        protected static bool is5thPlus(UpgradeTarget target)
        {
            return target?.ModelName != null &&
                   ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_5TH_PLUS);
        }

        protected static bool isSaturn(UpgradeTarget target)
        {
            return target?.ModelName != null &&
                   ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_SATURN);
        }

        protected static bool isDiscovery2(UpgradeTarget target)
        {
            return target?.ModelName != null &&
                   ModelHandler.Instance.IsModelMatchCodename(target.ModelName, Firmware.CODENAME_DISCOVERY2);
        }

        /// <summary>
        /// Polls SNMP status and sysUpTime until both return non-empty strings. Because retry is
        /// incremented before the check, there are at most 11 attempts, each after a 1 s or 5 s
        /// sleep.
        /// </summary>
        protected bool EstablishConnection(UpgradeTarget target, IDeviceCommunicator communicator)
        {
            bool result;
            int sleepTime = 1000; // default for cassiopea
            if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target) || isSaturn(target))
            {
                sleepTime = 5000;
            }

            int retry = 0;
            do
            {
                ++retry;

                try
                {
                    Thread.Sleep(sleepTime);
                }
                catch (Exception e)
                {
                    this.WriteLog(target, $"Caught exception: Reason: {e.Message}");
                }

                string status = communicator.SnmpGetStatus(target.SnmpParams);
                string time = communicator.SnmpGetSysUpTime(target.SnmpParams);
                // A null or empty value from either query counts as not connected, so both must
                // answer in the same attempt.
                result = status != null && status.Length > 0 && time != null && time.Length > 0;
            }
            while (!result && retry <= 10);

            return result;
        }

#endregion
    }
}
