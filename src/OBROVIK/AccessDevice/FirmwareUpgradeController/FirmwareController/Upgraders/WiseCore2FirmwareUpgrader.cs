/*
 * Upgrades one device's firmware by sending a text command over TCP, then checks the installed
 * versions through SNMP. Upgrade pairs the colon-separated firmware categories and versions and
 * checks the device status. It then sends one command that names the download server and file, and
 * scans the reply for <CODE> tags, which GetErrorMessage turns into failure texts. Next it
 * reconnects a socket to the device and reads status data until a finishing code, an error code,
 * an SNMP answer or an attempt limit ends the wait. Last, checkResult polls each firmware type's
 * version, stores a per-type result in Firmware.Results and folds any failures into the returned
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    internal class WiseCore2FirmwareUpgrader : FirmwareUpgrader
    {
        public WiseCore2FirmwareUpgrader(Firmware firmware, bool forceIPv4)
            : base(firmware, forceIPv4)
        {
        }

        public WiseCore2FirmwareUpgrader(Firmware firmware)
            : this(firmware, false)
        {
        }

        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            WriteLog(target, "Firmware upgrade started.");

            // Category and Version are parallel colon-separated lists matched by position, and
            // count keeps only complete pairs: Category "Engine:Panel" with Version "1.0:2.0:3.0"
            // gives count 2, and the third version is ignored.
            var firmwareTypes = Firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var firmwareVersions = Firmware.Version.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            var count = Math.Min(firmwareTypes.Length, firmwareVersions.Length);

            for (int i = 0; i < count; i++)
            {
                WriteLog(target, firmwareTypes[i] + " : " + firmwareVersions[i], false);
            }
            // Called before any command reaches the device; checkResult later logs
            // preUpgradeVersions for each type next to the version the device reports.
            ObtainPreUpgradeVersions(firmwareTypes, target);
            string message = "";

            //  Communicator
            IDeviceCommunicator communicator = DeviceCommunicatorFactory.GetDeviceAccessor();
            bool upgradeSucceeded;
            try
            {
                WriteLog(target, "Authenticated", 10);
                Thread.Sleep(800);

                string status;
                // Only a failed status check that comes with a status text aborts; a false return
                // with a null status lets the upgrade go on.
                if (!IsStatusUpgradable(target.SnmpParams, out status) && status != null)
                {
                    return Finish(target, new UpgradeResult(OperationStatusInfo.CONNECTION_ERROR, string.Format("Device status error ({0})", status)));
                }

                WriteLog(target, "Device is ready", 20);
                Thread.Sleep(800);

                //  Command preparation
                string upgradeCommand;
                try
                {
                    string fileName = Firmware.FirmwareFileInfoName;
                    upgradeCommand = "!R! UPDT " +
                                     "\"network\"," +
                                     "\"mix\"," +
                                     "\"" + serverAgentInfo.ServerUrl + "\"," +
                                     "\"" + serverAgentInfo.FilePath + "\"," +
                                     "\"" + fileName + "\"" + ";EXIT;";

                }
                catch (HttpServerException hse)
                {
                    // A HttpServerException while the server and file values are gathered ends the
                    // upgrade as IP_LINK_DOWN with a generic message; the real reason is only
                    // logged.
                    WriteLog(target, "Upgrade failed. Reason: " + hse.Message);
                    return Finish(target, new UpgradeResult(OperationStatusInfo.IP_LINK_DOWN, "Unknown Error"));
                }

                //  Send command to initiate upgrade
                TcpParams tcpParams = target.TcpParams;
                // A twelve-minute timeout (720000 ms) covers this write and the reply read that
                // follows it.
                tcpParams.Timeout = 720000;
                WriteLog(target, "Sending command to device. Command: " + upgradeCommand, false);
                // Only an ErrorStatus of 0 counts as a sent command; any other value skips the
                // reply handling and leads to the failure return.
                upgradeSucceeded = communicator.TcpWriteData(tcpParams, upgradeCommand).ErrorStatus == 0;

                if (upgradeSucceeded) WriteLog(target, "Initiating upgrade", 30);

                //  Catch response fo firmware upgrade
                if (upgradeSucceeded)
                {
                    WriteLog(target, "Waiting for TCP response from device...", false);
                    TcpData result = communicator.TcpReadData(target.TcpParams);
                    string response = result.Data;

                    if (result.ErrorStatus == 0)
                    {
                        WriteLog(target, "Response recieved: " + response, false);
                    }
                    else if (result.ErrorStatus == 2)
                    {
                        // ErrorStatus 2 is logged as a timeout and any other non-zero value as an
                        // unknown error; in both cases the reply is treated as failed below.
                        WriteLog(target, "No response: Timeout" + response, false);
                    }
                    else
                    {
                        WriteLog(target, "No response: Unknown error" + response, false);
                    }

                    // Only a successful, non-empty reply can keep the upgrade going; anything else
                    // sets upgradeSucceeded to false.
                    if (result.ErrorStatus == 0 && !string.IsNullOrEmpty(response))
                    {
                        WriteLog(target, response, false);
                        int end = 0;
                        int length = response.Length;
                        // Scans each <CODE>…</CODE> pair in turn until one maps to a known error.
                        // start + 6 skips the six characters of "<CODE>": for "<CODE>1102</CODE>",
                        // start 0 and end 10 give Substring(6, 4) = "1102", which maps to "Master
                        // file format error". After each pair the text is cut just past the "<" of
                        // "</CODE>" and searched again; once no "</CODE>" is left, end is -1 and
                        // the loop stops.
                        while (end < length && end != -1)
                        {
                            int start = response.IndexOf("<CODE>");
                            end = response.IndexOf("</CODE>");
                            if (start >= 0 && end >= 0)
                            {
                                message = GetErrorMessage(response.Substring(start + 6, end - (start + 6)));
                                if (message.Length > 0) break;
                            }
                            response = response.Substring(end + 1, length - (end + 1));
                            length = response.Length;
                        }
                        // Codes that GetErrorMessage does not know give an empty message, so a
                        // reply with only unknown codes, or with none, counts as success.
                        upgradeSucceeded = message.Length == 0;

                        Thread.Sleep(800);
                        WriteLog(target, "Waiting while firmware is written", 40);
                    }
                    else
                    {
                        upgradeSucceeded = false;
                    }
                }
            }
            catch (Exception ex)
            {
                WriteLog(target, "Upgrade failed. Reason: " + ex.Message);
                return Finish(target, CreateErrorResult(ex));
            }

            // Reached after a failed send, an empty or failed reply, or a mapped error code; an
            // empty message becomes "Unknown Error".
            if (!upgradeSucceeded)
            {
                if (message.Length == 0)
                    message = "Unknown Error";

                return Finish(target, new UpgradeResult(OperationStatusInfo.IP_LINK_DOWN, message));
            }

            // Wait for the device to reboot
            try
            {
                // A fixed 2 s pause before reconnecting; an exception here ends the upgrade as
                // IP_LINK_DOWN with the exception text.
                Thread.Sleep(2000);
            }
            catch (Exception e)
            {
                WriteLog(target, string.Format("Caught exception: Reason: {0}", e.Message));

                return Finish(target, new UpgradeResult(OperationStatusInfo.IP_LINK_DOWN, e.Message));
            }

            int attemptNo = 0;
            bool       bFinish   = false;
            message = "";
            TcpParams  tcpParams2 = target.TcpParams;
            // Every later connect, send and receive is limited to 30000 ms, and the empty-reply
            // branch below pads each pass to this length.
            tcpParams2.Timeout = 30000;

            System.Net.IPAddress address = new System.Net.IPAddress(0);
            // An address that does not parse as an IP literal, such as a host name, sets
            // upgradeSucceeded to false. Both loops below are then skipped and the method ends
            // with CONTROL_INTERFACE_NOT_AVAILABLE "No Response".
            if( ! System.Net.IPAddress.TryParse( tcpParams2.Address, out address ) )
            {
                address = System.Net.IPAddress.Any;
                upgradeSucceeded = false;
            }
            // The socket's address family follows the parsed address, so IPv4 and IPv6 literals
            // each get a matching socket. One socket serves all connect attempts and all reads.
            System.Net.Sockets.Socket socket = new System.Net.Sockets.Socket(
                                          address.AddressFamily,
                                          System.Net.Sockets.SocketType.Stream,
                                          System.Net.Sockets.ProtocolType.Tcp );
            socket.SendTimeout    = tcpParams2.Timeout;
            socket.ReceiveTimeout = tcpParams2.Timeout;

            int n;
            // Each attempt sleeps 10 s before connecting. The loop gives up once n + 1 > 6, so at
            // most 7 attempts (at least 70 s of sleeping) are made before upgradeSucceeded turns
            // false; a successful connect leaves the loop at once.
            for ( n = 0; upgradeSucceeded ; ++n )
            {
                try
                {
                    WriteLog(target, "Establishing connection [Sleeping](" + (n+1) + ")...", false);
                    Thread.Sleep( 10000 );
                    WriteLog(target, "Establishing connection [Connecting](" + (n+1) + ")...", false);
                    socket.Connect( address, tcpParams2.Port );
                    WriteLog(target, "Connected...", false);
                    break;
                }
                catch (Exception)
                {
                    WriteLog(target, "Establishing connection [Exception](" + (n+1) + ")...", false);
                    if ( ( n + 1 ) > 6 )
                    {
                        // connection is failed.
                        upgradeSucceeded = false;
                        break;
                    }
                }
            }
            
            // A reusable 65535-byte buffer; each pass overwrites it from offset 0 and decodes only
            // the received byte count.
            byte[]     receiveBuf  = new byte[65535];
            // Each pass reads once and scans the data for codes, then finishes, fails, or probes
            // SNMP before the next pass.
            while (upgradeSucceeded)
            {
                try
                {
                    DateTime startTime = DateTime.Now;
                    WriteLog(target, "XML Check Result (Attempt No " + (attemptNo + 1) + "): Waiting for TCP response from device...", false);

                    int received;
                    try
                    {
                        WriteLog(target, "Waiting for data (" + (attemptNo + 1) + ")...", false);
                        // On timeout, ReceiveTimeoutException still reports how many bytes
                        // arrived, so partial data is decoded and scanned rather than thrown away.
                        Receive(socket, receiveBuf, 0, receiveBuf.Length, tcpParams2.Timeout, out received);
                        WriteLog(target, "Buffer filled (" + (attemptNo + 1) + ")...", false);
                    }
                    catch (ReceiveTimeoutException rte)
                    {
                        received = rte.Received;
                        WriteLog(target, "Waiting for data [timeout](" + (attemptNo + 1) + ")... received = " + received, false);
                    }

                    // Bytes are decoded as ASCII; zero received bytes give an empty string and
                    // take the padding branch.
                    string data = System.Text.ASCIIEncoding.ASCII.GetString(receiveBuf,0,received);
                    WriteLog(target, "Response recieved: " + data, false);

                    if (!string.IsNullOrEmpty(data))
                    {
                        WriteLog(target, data, false);
                        int end = 0;
                        int length = data.Length;
                        // Uses the same <CODE> scan as the first reply, with one difference: code
                        // "2000" sets bFinish and moves on to verification, while a code with a
                        // known message sets upgradeSucceeded to false and leads to the failure
                        // return below.
                        while (end < length && end != -1)
                        {
                            int start = data.IndexOf("<CODE>");
                            end = data.IndexOf("</CODE>");
                            if (start >= 0 && end >= 0)
                            {
                                string code = data.Substring(start + 6, end - (start + 6));
                                if (code.Equals("2000"))
                                {
                                    bFinish = true;
                                    break;
                                }
                                message = GetErrorMessage(code);
                                if (message.Length > 0)
                                {
                                    upgradeSucceeded = false;
                                    break;
                                }
                            }
                            data = data.Substring(end + 1, length - (end + 1));
                            length = data.Length;
                        }
                    }
                    else
                    {
                        DateTime end = DateTime.Now;
                        // An empty read that returned early is padded with sleep up to the full
                        // timeout: a read that came back after 12 s with nothing sleeps 18000 ms.
                        if ((end - startTime).TotalMilliseconds < tcpParams2.Timeout)
                        {
                            try
                            {
                                Thread.Sleep(Convert.ToInt32(tcpParams2.Timeout - (end - startTime).TotalMilliseconds));
                            }
                            catch (Exception e)
                            {
                                WriteLog(target, string.Format("Caught exception: Reason: {0}", e.Message));

                                socket.Close();
                                return Finish(target, new UpgradeResult(OperationStatusInfo.IP_LINK_DOWN, e.Message));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any other exception during a pass is only logged, and the loop goes on with
                    // the checks below.
                    WriteLog(target, "WiseCore2FirmwareUpgrader caught exception. Reason: " + ex.Message, false);
                }
                if (bFinish) break;
                // A mapped error code returns failure at once; the specific text goes only to the
                // log, and the result carries "Unknown Error".
                if (message.Length > 0)
                {
                    WriteLog(target, "Upgrade failed. Reason: " + message);
                    socket.Close();
                    return Finish(target, new UpgradeResult(OperationStatusInfo.IP_LINK_DOWN, "Unknown Error"));

                }
                else
                {
                    // isFinished is a base-class flag that ends the wait; with it set,
                    // verification is skipped after the loop.
                    if (this.isFinished) break;
                    // The probe uses a fresh SnmpParams built from the target's values. Any
                    // non-null sysLocation answer counts as the device being reachable again, so
                    // waiting stops and verification follows.
                    var sysParams = new SnmpParams(target.SnmpParams.ToHashtable());
                    if (communicator.SnmpGetSysLocation(sysParams) != null)
                    {
                        WriteLog(target, "Checking device reboot...Device responded. Stop waiting XML status", false);
                        break;
                    } else {
                        WriteLog(target, "Checking device reboot...Device did not respond. Continuing waiting XML status...", false);
                        attemptNo++;

                        // With no SNMP answer, a Color Table upgrade fails after 21 passes (attemptNo >
                        // 20). Other firmware stops waiting after 101 passes and still goes on to
                        // verification. Since an empty pass lasts at least the 30 s timeout, 21
                        // empty passes take at least 630 s.
                        if (isColorTableFirmware(Firmware) && attemptNo > 20)
                        {
                            WriteLog(target, "Upgrade failed. Reason: Color Table Upgrade: No response from device", false);
                            upgradeSucceeded = false;
                            break;
                        }
                        if(attemptNo > 100) break;
                    }
                }
            }
            socket.Close();

            // Verification runs only if no failure was recorded and isFinished is not set;
            // otherwise the method ends with CONTROL_INTERFACE_NOT_AVAILABLE "No Response".
            if (upgradeSucceeded && !this.isFinished)
            {
                WriteLog(target, "Verifying results", 80);
                Thread.Sleep(800);
                UpgradeResult finalResult = new UpgradeResult(OperationStatusInfo.SUCCESS, String.Empty);
                // Each type/version pair is checked in order, and its result is stored under
                // (address, type, index), replacing any earlier entry for the same key.
                // finalResult starts as SUCCESS and takes the status and message of each failing
                // type, so the last failure wins. A "No Response" failure stops the loop, and
                // later types get no entry.
                for (int i = 0; i < count; i++)
                {
                    var upgradeResult = checkResult(target.SnmpParams, firmwareTypes[i], firmwareVersions[i], target);
                    WriteLog(target, "Adding to results: target.Address = " + target.Address + "; firmwareTypes[i] = " 
                                     + firmwareTypes[i] + "; upgradeResult.Message = " + upgradeResult.Message, false);
                    FirmwareResultKey firmwareResultKey = new FirmwareResultKey(target.Address, firmwareTypes[i], i);
                    if (Firmware.Results.ContainsKey(firmwareResultKey))
                    {
                        Firmware.Results[firmwareResultKey] = upgradeResult;
                    }
                    else
                    {
                        Firmware.Results.Add(firmwareResultKey, upgradeResult);
                    }
                    if (upgradeResult.Result != OperationStatusInfo.SUCCESS)
                    {
                        finalResult.Result = upgradeResult.Result;
                        finalResult.Message = upgradeResult.Message;

                        if ("No Response".Equals(upgradeResult.Message))
                        {
                            break;
                        }
                        WriteLog(target, "Upgrade failed. Reason: " + firmwareTypes[i] +
                                         "Cannot verify installed version.", false);
                    }
                }
                return Finish(target, finalResult);
            }

            return Finish(target, new UpgradeResult(OperationStatusInfo.CONTROL_INTERFACE_NOT_AVAILABLE, "No Response"));
        }
        private static bool isColorTableFirmware(Firmware fw)
        {
            // A substring test on the whole colon-separated Category, so "Engine:Color Table" also
            // counts as Color Table firmware.
            return fw.Category.Contains("Color Table");
        }

        private static string GetErrorMessage(string errCode)
        {
            // The table is rebuilt on every call; before the lookup, related codes are folded into
            // one key.
            Dictionary<string, string> dtCodes = new Dictionary<string, string>();

            // Codes 1211 to 1291 in steps of 10, plus 1521, share the message of 1211; codes 301
            // to 391 share that of 301, and 501 to 591 that of 501. For example, "1241" becomes
            // "1211" and returns "Cannot write firmware file to device.".
            if (errCode.Equals("1211") || errCode.Equals("1221") || errCode.Equals("1231") || errCode.Equals("1241") || errCode.Equals("1251") ||
                 errCode.Equals("1261") || errCode.Equals("1271") || errCode.Equals("1281") || errCode.Equals("1291") || errCode.Equals("1521"))
            {
                errCode = "1211";
            }
            else if (errCode.Equals("301") || errCode.Equals("311") || errCode.Equals("321") || errCode.Equals("331") || errCode.Equals("341") ||
                     errCode.Equals("351") || errCode.Equals("361") || errCode.Equals("371") || errCode.Equals("381") || errCode.Equals("391"))
            {
                errCode = "301";
            }
            else if (errCode.Equals("501") || errCode.Equals("511") || errCode.Equals("521") || errCode.Equals("531") || errCode.Equals("541") ||
                     errCode.Equals("551") || errCode.Equals("561") || errCode.Equals("571") || errCode.Equals("581") || errCode.Equals("591"))
            {
                errCode = "501";
            }

            dtCodes.Add("111", "Device cannot read host firmware file.");
            dtCodes.Add("112", "Master file format error");
            dtCodes.Add("113", "Master file version error");

            dtCodes.Add("1101", "Device cannot read host firmware file.");
            dtCodes.Add("1102", "Master file format error");
            dtCodes.Add("1103", "Master file version error");

            dtCodes.Add("1201", "Firmware file corrupt");
            dtCodes.Add("1301", "Firmware file corrupt");

            dtCodes.Add("1211", "Cannot write firmware file to device.");
            dtCodes.Add("301", "Cannot write firmware file to device.");
            dtCodes.Add("501", "Unknown error");


            // Codes missing from the table, such as "2000", return an empty string, which the
            // callers read as no error.
            return (dtCodes.ContainsKey(errCode)) ? dtCodes[errCode] : "";
        }

        private UpgradeResult checkResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion,
                                                       UpgradeTarget target)
        {
            // Uses the main-thread mode, which allows up to 121 attempts.
            return checkResult(snmpParams, firmwareType, firmwareVersion, target, true);
        }


        /// <summary>
        /// Polls the installed version of one firmware type about once a second. Optional Language
        /// and Color Table types succeed early in the reset case, where Firmware.ResetVersion is
        /// set, the target version ends with it, and the device reports an empty version. Types in
        /// Firmware.OTHER_FIRMWARES succeed without any comparison. Otherwise the first non-null
        /// device version ends the loop.
        /// </summary>
        private UpgradeResult checkResult(SnmpParams snmpParams, string firmwareType, string firmwareVersion,
                                                       UpgradeTarget target, bool isMainThread)
        {
            if (firmwareType == null)
            {
                throw new ArgumentNullException("firmwareType");
            }
            int index = 0;
            UpgradeResult upgradeResult = new UpgradeResult();
            string message = "Unknown Error";
            OperationStatusInfo status = OperationStatusInfo.MODEL_NOT_MATCHED;
            bool versionNotChanged = false;
            do
            {
                try
                {
                    Thread.Sleep(1000);
                }
                catch (Exception e)
                {
                    WriteLog(target, string.Format("Caught exception: Reason: {0}", e.Message));
                    upgradeResult.Result = OperationStatusInfo.IP_LINK_DOWN;
                    upgradeResult.Message = e.Message;
                    return upgradeResult;
                }

                WriteLog(target, String.Format((isMainThread ? "" : "SnmpThread") + "checkResult: Attempt N{0}", (index+1)), false);

                string deviceVersion = GetFirmwareVersion(firmwareType, firmwareVersion, snmpParams, target);
                if (firmwareType.Equals("Optional Language"))
                {
                    if (this.Firmware != null && !string.IsNullOrEmpty(this.Firmware.ResetVersion) &&
                        firmwareVersion != null && firmwareVersion.EndsWith(this.Firmware.ResetVersion))
                    {
                        // reset case
                        WriteLog(target, (isMainThread ? "" : "SnmpThread") + "checkResult: This is Reset case!", false);
                        // In the reset case, a non-empty device version is not a success by
                        // itself; it falls through to the normal comparison below.
                        if (deviceVersion != null && deviceVersion.Length == 0)
                        {
                            upgradeResult.Result = OperationStatusInfo.SUCCESS;
                            upgradeResult.Message = " ";
                            return upgradeResult;
                        }
                    }
                    else
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }
                else if (firmwareType.Contains("Color Table"))
                {
                    if (this.Firmware != null && !string.IsNullOrEmpty(this.Firmware.ResetVersion) &&
                        firmwareVersion != null && firmwareVersion.EndsWith(this.Firmware.ResetVersion))
                    {
                        // reset case
                        WriteLog(target, "checkResult: This is Reset case!", false);
                        if (deviceVersion != null && deviceVersion.Length == 0)
                        {
                            upgradeResult.Result = OperationStatusInfo.SUCCESS;
                            upgradeResult.Message = " ";
                            return upgradeResult;
                        }
                    }
                    else
                    {
                        WriteLog(target, "checkResult: This is NOT Reset case!", false);
                    }
                }else if (Firmware.OTHER_FIRMWARES.Contains(firmwareType))
                {
                    // Firmware type is not found on the device. and no check device version
                    upgradeResult.Result = OperationStatusInfo.SUCCESS;
                    upgradeResult.Message = " ";
                    return upgradeResult;
                }

                if (deviceVersion != null)
                {
                    WriteLog(target, String.Format((isMainThread ? "" : "SnmpThread") + "checkResult: Comparing versions for {0} firmware: Firmware version is [{1}], device version is [{2}], preUpgrade version is [{3}]", firmwareType, firmwareVersion, deviceVersion, preUpgradeVersions[firmwareType]), false);
                    // Success if VersionChanged reports a change or the device version equals the
                    // target: a target of "2.10" with a device version of "2.10" passes even with
                    // no recorded change, while "2.05" with no change fails as MODEL_NOT_MATCHED
                    // with "Unknown Error".
                    if ( ! VersionChanged( firmwareType, deviceVersion ) && ( firmwareVersion == null || ! firmwareVersion.Equals( deviceVersion ) ) )
                    {
                        versionNotChanged = true;
                        break;
                    }
                    upgradeResult.Result = OperationStatusInfo.SUCCESS;
                    upgradeResult.Message = " ";
                    return upgradeResult;
                }

                // A null device version counts as no answer and repeats the loop. The main-thread
                // mode allows index 0 to 120, which is 121 attempts of at least 1 s each; the
                // other mode makes one attempt.
                index++;
            }
            while (index <= 120 && isMainThread != false);

            // versionNotChanged separates a device that answered with the wrong version
            // (MODEL_NOT_MATCHED) from one that never answered (CONTROL_INTERFACE_NOT_AVAILABLE
            // "No Response").
            if (!versionNotChanged)
            {
                message = "No Response";
                status = OperationStatusInfo.CONTROL_INTERFACE_NOT_AVAILABLE;
            }

            WriteLog(target, (isMainThread ? "" : "SnmpThread") + "checkResult failed. Reason: " + message, false);
            upgradeResult.Result = status;
            upgradeResult.Message = message;

            return upgradeResult;
        }

        /**
         * Using in case of verifying legacy optional languages firmware 
         */
        private static bool versionsEquals(string fileVersion, string deviceVersion)
        {
            /**
             *  if the file ver is like 1.2.3.XX ( X == 'x' || X == 'X'),
             *  we can successfully verify firmware version.
             */
            try
            {
                if ( fileVersion == null || deviceVersion == null ) return false;
                // A wildcard stands for exactly one character, so the two lengths must be equal.
                if ( fileVersion.Length != deviceVersion.Length ) return false;

                fileVersion   = fileVersion.ToUpper();
                deviceVersion = deviceVersion.ToUpper();

                for ( int n=0; n<fileVersion.Length; n++ )
                {
                    if (fileVersion[n].Equals('X'))
                    {
                        continue;
                    }

                    if ( ! fileVersion[n].Equals( deviceVersion[n] ) )
                    {
                        return false;
                    }
                }
                return true;
            }
            catch ( Exception )
            {
            }
            return false;
        }
    }
}
