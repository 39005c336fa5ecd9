/*
 * Upgrades firmware on one device in stages. It first sends a KCFG UPDT command over TCP naming
 * the server URL, path and firmware file, then polls SNMP sysUpTime until the device stops
 * answering, reboots or runs out of iterations. Models outside the Cassiopea, DolphinNet and
 * 5thPlus checks then make up to 15 TCP reads for XML result code 2000, ending early once
 * isDeviceAlive gets a platform firmware string. Version checks map each category to a slot, with
 * mergeOptionalLanguages having folded all Optional Language versions into one ';'-joined slot.
 * Every return from Upgrade goes through Finish, and isFinished cuts the waits short.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Tcp;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;


namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    /// <summary>
    /// This class provides firmware upgrading implementation for Wise Core 4 (Cassiopea) models
    /// The Upgrade() method constantly redirects IPrinter.Log messages to logger, so you don't have to bother about that.
    /// </summary>
    internal sealed class WiseCore4FirmwareUpgrader : WiseCore3FirmwareUpgrader
    {
        /// <summary>
        /// Same as the two-argument constructor with forceIPv4 set to false.
        /// </summary>
        public WiseCore4FirmwareUpgrader(Firmware firmware) : base(firmware, false)
        {
        }

        /// <summary>
        /// forceIPv4 is handed to the base class; this class declares no fields.
        /// </summary>
        public WiseCore4FirmwareUpgrader(Firmware firmware, bool forceIPv4) : base(firmware, forceIPv4)
        {
        }

        /// <summary>
        /// Main method for Core4 firmware upgrades.
        /// </summary>
        /// <param name="target">Upgrade target</param>
        /// <param name="serverAgentInfo">Upgrade server and agent information.</param>
        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            WriteLog(target, "Firmware upgrade started.");
            // Category and Version are parallel ':'-separated lists; empty entries are dropped.
            string[] firmwareTypes = Firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            string tmpversion = mergeOptionalLanguages(Firmware);
            // After merging, versions can be shorter than firmwareTypes: 'S1:L1:L2:E1' for System,
            // OL, OL, Engine becomes S1, 'L1;L2', E1, and count keeps the log loop inside both
            // arrays.
            string[] versions = tmpversion.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            // Only passed on to ObtainPreUpgradeVersions.
            bool isOptionalPackageUpgradeReserved = !string.IsNullOrEmpty(Firmware.Optional);
            int count = Math.Min(firmwareTypes.Length, versions.Length);

            //logging firmware types and versions.
            for (int i = 0; i < count; i++)
            {
                WriteLog(target, firmwareTypes[i] + " : " + versions[i], false);
            }

            //Obtaining firmware versions (before upgrade) (device http async mode)
            ObtainPreUpgradeVersions(firmwareTypes, target, isOptionalPackageUpgradeReserved);

            bool boolCmdOk;
            string strErrMsg = "";
            // One accessor serves the command send and all sysUpTime reads; isDeviceAlive gets its
            // own from the factory.
            IDeviceCommunicator deviceAccessor = DeviceCommunicatorFactory.GetDeviceAccessor();
            UpgradeResult upgradeResult;
            string strParam;
            try
            {
                string strCmd;

                // The integer passed to WriteLog rises 10, 20, 30, 40 and later 80 as the stages
                // pass.
                WriteLog(target, "Authenticated", 10);
                Thread.Sleep(800);

                //Checking device status for upgradability (snmp)
                if (!IsStatusUpgradable(target.SnmpParams, out strParam) && strParam != null)
                {
                    // The upgrade is refused only when the status is not upgradable and strParam
                    // is non-null; a null strParam lets it continue.
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Unavailable, String.Format("Device status error ({0})", strParam)));
                }

                WriteLog(target, "Device is ready", 20);
                Thread.Sleep(800);

                //Building the upgrade command
                try
                {
                    string fileName = Firmware.FirmwareFileInfoName;
                    //!R! KCFG "UPDT", "network","mix","192.168.0.2","/300/","SYSTEM.FIM";EXIT;
                    strCmd = "!R! KCFG \"UPDT\", \"network\",\"mix\",\"" + serverAgentInfo.ServerUrl + "\",\"" + serverAgentInfo.FilePath + "\",\"" + fileName + "\";EXIT;";
                }
                catch (HttpServerException ex)
                {
                    WriteLog(target, string.Format("Upgrade failed. Reason: {0}", ex.Message));
                    // An HttpServerException here ends the upgrade with a generic error message.
                    return Finish(target, new UpgradeResult(OperationStatusInfo.Error, "Unknown error"));
                }

                TcpParams tcpParam = target.TcpParams;
                // The 12 s timeout applies to the command send only; the TCP wait below uses 30 s.
                tcpParam.Timeout = 12000;
                WriteLog(target, string.Format("Sending command to device. Command: {0}", strCmd), false);
                // ErrorStatus 0 means sent; anything else returns an error below with no reboot
                // wait.
                boolCmdOk = deviceAccessor.TcpWriteData(tcpParam, strCmd).ErrorStatus == 0;

                WriteLog(target, "Initiating upgrade", 30);
                Thread.Sleep(800);

                //waiting while firmware is written (device tcp 9101)
                WriteLog(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex)
            {
                WriteLog(target, string.Format("Upgrade failed. Reason: {0}", ex.Message));
                // Exceptions from the steps above, including the send, end the upgrade through
                // CreateErrorResult.
                return Finish(target, CreateErrorResult(ex));
            }
            // if something failed - return
            if (!boolCmdOk)
            {
                if (strErrMsg.Length == 0)
                {
                    strErrMsg = "Unknown Error";
                }
                return Finish(target, new UpgradeResult(OperationStatusInfo.Error, strErrMsg));
            }

            //Here start clever stuff
            SnmpParams snmpParamsNew = new SnmpParams(target.SnmpParams.ToHashtable());
            // A new SnmpParams built from the target's settings, with a 2 s timeout and one retry,
            // keeps each poll short; target.SnmpParams keeps its own values for CheckResult.
            snmpParamsNew.Timeout = 2000;
            snmpParamsNew.Retry = 1;
            //Device might be there, but network might not be quick to shutdown
            //we must wait until it wakes up. Step 1. Wait until device replies
            //to small timeout snmp requests
            long oldSysUptime = -1;
            // Counts iterations: each answering iteration sleeps 500 ms, so 360 is about 3 minutes
            // and 3600 about 30, plus SNMP time.
            int duration = 0;
            while (true)
            {
                WriteLog(target, "Waiting device reboot..." + duration + " iteration", false);
                //We might be too quick.
                //Check the UP time. It must be the same.
                //If sysUptime is less than previously obtained sysUpTime, it means that device rebooted (Breaking...)

                string strSysUpTime = deviceAccessor.SnmpGetSysUpTime(snmpParamsNew);
                // sysUpTime is read without checking the model name, so any SNMP answer at the
                // address keeps the loop going.
                if (strSysUpTime != null)
                {
                    long sysUptime;
                    // oldSysUptime starts at -1, so the first reading never counts as a reboot,
                    // while a later drop such as 52000 then 300 does. Unparsable values leave the
                    // baseline alone.
                    if (long.TryParse(strSysUpTime, out sysUptime))
                    {
                        if (sysUptime < oldSysUptime)
                        {
                            WriteLog(target, string.Format("Waiting device reboot...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...", sysUptime, oldSysUptime), false);
                            oldSysUptime = sysUptime;
                            break;
                        }
                        else
                        {
                            oldSysUptime = sysUptime;
                        }
                    }
                    // These three families may run 3600 iterations and the others 360; hitting the
                    // limit continues the flow without a detected reboot.
                    if (isCassiopea(target) || isDolphinNet(target) || is5thPlus(target))
                    {
                        //Hey, this firmware might be very long - 10 incus * ~3min = 30 minutes
                        if (duration > 3600)
                        {
                            WriteLog(target, "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...", false);
                            break;
                        }
                    }
                    else
                    {
                        if (duration > 360)
                        {
                            WriteLog(target, "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...", false);
                            break;
                        }
                    }
                    WriteLog(target, string.Format("Waiting device reboot...Device responded {0}. Waiting...", strSysUpTime), false);
                    Thread.Sleep(500);
                }
                else
                {
                    //SNMP no return()
                    WriteLog(target, "Waiting device reboot...Device do not respond via SNMP. Proceeding...", false);
                    // A device that stops answering is taken to be going down, and the flow moves
                    // on.
                    break;
                }
                ++duration;
            }

            bool isNoReboot = false;
            // Only models outside these three families wait for an XML result over TCP; the three
            // families go straight to verification with the 5 s pause.
            if (!isCassiopea(target) && !isDolphinNet(target) && !is5thPlus(target))
            {
                // Step 1: connect to the device TCP port
                // Step 2: asks for the firmware upgrade results via TCP port (9100)
                // Step 3: Wait until device is up...
                int index = 0;
                bool haveResult = false;
                strErrMsg = "";

                TcpParams tcpParamsNew = target.TcpParams;
                // 30 s is used for the socket send and receive timeouts and for each Receive call.
                tcpParamsNew.Timeout = 30000;
                IPAddress ipAddress;
                // A non-literal IP address clears boolCmdOk, so both loops below are skipped and
                // the method ends with 'No Response'.
                if (!IPAddress.TryParse(tcpParamsNew.Address, out ipAddress))
                {
                    boolCmdOk = false;
                    ipAddress = IPAddress.Any;
                }

                Socket sendSocket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                sendSocket.SendTimeout = tcpParamsNew.Timeout;
                sendSocket.ReceiveTimeout = tcpParamsNew.Timeout;

                    int sendSocket_connect_fail_cnt = 0;
                    // Attempts are about 1 s apart plus connect time. After more than 120 failures
                    // boolCmdOk turns false, and the result is 'No Response'. isFinished also ends
                    // the loop.
                    while(boolCmdOk)
                    {
                        try
                        {
                            if(isFinished == true)
                            {
                                break;
                            }

                            WriteLog(target, "Establishing connection [Sleeping]("+ (sendSocket_connect_fail_cnt+1) +")...", false);
                            System.Threading.Thread.Sleep(1000);
                            WriteLog(target, "Establishing connection [Connecting]("+ (sendSocket_connect_fail_cnt+1) +")...", false);
                            sendSocket.Connect(ipAddress, tcpParamsNew.Port);
                            WriteLog(target, "Connected...", false);
                            break;
                        }
                        catch(Exception ex)
                        {
                            WriteLog(target, "Establishing connection [Exception]("+ (sendSocket_connect_fail_cnt+1) +")...", false);
                            sendSocket_connect_fail_cnt = sendSocket_connect_fail_cnt + 1;
                            // After each failed Connect, the socket is closed and replaced with a
                            // new one using the same timeouts before the next try.
                            sendSocket.Close();
                            sendSocket = new Socket(ipAddress.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
                            sendSocket.SendTimeout = tcpParamsNew.Timeout;
                            sendSocket.ReceiveTimeout = tcpParamsNew.Timeout;
                            if(sendSocket_connect_fail_cnt > 120)
                            {
                                boolCmdOk = false;
                            }
                        }
                    }
                    // One 64 KB buffer is reused; only the first bytesLength bytes of a read are
                    // decoded.
                    Byte[] bytesReceived = new Byte[65535];

                // At most 15 attempts are made. Running out leaves boolCmdOk true, so verification
                // still follows with the 40 s pause.
                for (; boolCmdOk && index < 15; index++)
                {
                    try
                    {
                        if (isFinished == true)
                        {
                            break;
                        }

                        DateTime start = DateTime.Now;
                        WriteLog(target, String.Format("XML Check Result (Attempt No {0}): Waiting for TCP response from device...", index + 1), false);
                        int bytesLength;

                        try
                        {
                            WriteLog(target,"Waiting for data ("+(index+1)+")...", false);
                            // On timeout, ReceiveTimeoutException carries the count of bytes that
                            // did arrive, and those are still decoded.
                            Receive(sendSocket, bytesReceived, 0, bytesReceived.Length, tcpParamsNew.Timeout, out bytesLength);
                            WriteLog(target,"Buffer filled ("+(index+1)+")...", false);
                        }
                        catch (ReceiveTimeoutException e)
                        {
                            bytesLength =e.Received;
                            WriteLog(target,"Waiting for data [timeout]("+(index+1)+")... received = "+bytesLength, false);
                        }

                        //Logic description
                        //device will send 'NAK' character when upgrade process
                        //is performing (every second within TCP/IP connection)
                        //This is to 'keep alive' the connection. Example response: NAK
                        //when upgrade finishes, there's XML with results inside TCP/IP packet
                        //(you need to wait for them)


                        string strReceived = Encoding.ASCII.GetString(bytesReceived, 0, bytesLength);
                        WriteLog(target, String.Format("Response recieved: {0}", strReceived), false);

                        if (!string.IsNullOrEmpty(strReceived))
                        {
                            //parse grouped xml 
                            WriteLog(target, strReceived, false);
                            int start_idx = 0;
                            int length = strReceived.Length;
                            // Pairs are scanned in turn: '<CODE>1000</CODE><CODE>2000</CODE>'
                            // reads 1000, is cut to '/CODE><CODE>2000</CODE>', then reads 2000 and
                            // sets haveResult. Only code 2000 counts.
                            while(start_idx < length && start_idx != -1)
                            {
                                //<CODE>2000</CODE>
                                int start_of_code = strReceived.IndexOf("<CODE>");
                                start_idx = strReceived.IndexOf("</CODE>");

                                if(start_of_code >= 0 && start_idx >= 0)
                                {
                                    //success
                                    //<CODE>2000</CODE>
                                    string code = strReceived.Substring(start_of_code + "<CODE>".Length, start_idx - (start_of_code + "<CODE>".Length));
                                    if(code.Equals("2000"))
                                    {
                                        haveResult = true;
                                        break;
                                    }
                                }
                                
                                // With no closing tag left, start_idx is -1, the text stays whole
                                // and the loop exits on its condition.
                                strReceived = strReceived.Substring(start_idx + 1, length - (start_idx +1));
                                length = strReceived.Length;
                            }
                        }
                        else
                        {
                            DateTime current = DateTime.Now;
                            // An empty read that returned early is padded with a sleep up to the
                            // 30 s timeout, so each empty attempt lasts the full period.
                            if ((current - start).TotalMilliseconds < tcpParamsNew.Timeout)
                            {
                                try
                                {
                                    Thread.Sleep(Convert.ToInt32(tcpParamsNew.Timeout - (current - start).TotalMilliseconds));
                                }
                                catch (Exception e)
                                {
                                    WriteLog(target, string.Format("Caught exception: Reason: {0}", e.Message));
                                    sendSocket.Close();
                                    // A failing sleep is logged, the socket closed, and the
                                    // upgrade ends with the exception's message.
                                    return Finish(target, new UpgradeResult(OperationStatusInfo.Error, e.Message));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Other exceptions in an attempt are logged, and the loop goes on to the
                        // liveness check.
                        WriteLog(target, "WiseCore4FirmwareUpgrader caught exception.\n" + ex.Message, false);
                    }

                    if (haveResult)
                    {
                        break; // we have received an XML response, device is still alive
                    }
                    if (strErrMsg.Length > 0)
                    {
                        WriteLog(target, string.Format("Upgrade failed. Reason: {0}", strErrMsg));
                        sendSocket.Close();
                        return Finish(target, new UpgradeResult(OperationStatusInfo.Error, "Unknown error"));
                    }

                    if (isFinished == true)
                    {
                        break;
                    }

                    // A non-empty platform firmware answer over SNMP ends the wait even without a
                    // 2000 code, and verification follows with the 40 s pause.
                    if (isDeviceAlive(snmpParamsNew, target))
                    {
                        WriteLog(target, "Device is alive..proceed to VERIF", false);
                        break;
                    } 
                    else 
                    {
                        WriteLog(target, "Device not YET alive..continue checking.", false);
                    }
                }
                sendSocket.Close();
            }
            else
            {
                isNoReboot = true;
            }
            // Verification needs boolCmdOk still true and isFinished false; otherwise the result
            // is 'No Response'.
            if (boolCmdOk && !isFinished)
            {
                WriteLog(target, "Verifying results", 80);
                //wait to certify device is back from reboot
                try
                {
                    // The pause is 5 s for the three families that skipped the TCP wait and 40 s
                    // otherwise, before versions are read back.
                    Thread.Sleep(isNoReboot ? 5000 : 40000);                    
                }
                catch (Exception exc)
                {
                    WriteLog(target, string.Format("Caught exception: Reason: {0}", exc.Message));
                }

                // Starts as Success; each failing check overwrites result and message, so the last
                // failure is returned.
                upgradeResult = new UpgradeResult(OperationStatusInfo.Success, string.Empty);

                //check if device kept his firmware
                int nLangaugeOffset = -1, nCassetteOffset = 0;
                // nCassetteOffset is the version index for every category, not only cassettes, and
                // nLangaugeOffset remembers the first Optional Language slot so later ones rewind
                // to it. For System, OL, OL, Engine with S1, 'L1;L2', E1, System reads 0, both OL
                // read 1, and Engine reads 2.
                for (int i = 0; i < firmwareTypes.Length; i++)
                {
                    if (firmwareTypes[i].Equals("Optional Cassette"))
                    {
                        // Cassette versions go to CheckOptionalCassettesVersion, which updates
                        // upgradeResult directly; no Firmware.Results entry is written here for
                        // them.
                        CheckOptionalCassettesVersion(target, versions[nCassetteOffset], ref upgradeResult, i);
                        ++nCassetteOffset;
                        continue;
                    }


                    // This match is case-sensitive. A later language rewinds the offset to the
                    // shared slot, and the increment at the end of the pass moves past it again.
                    if (firmwareTypes[i].Equals("Optional Language") && nLangaugeOffset == -1)
                        nLangaugeOffset = nCassetteOffset;
                    else if (firmwareTypes[i].Equals("Optional Language") && nLangaugeOffset >= 0)
                        nCassetteOffset = nLangaugeOffset;
                    // versions must hold an entry at every offset this loop reaches.
                    UpgradeResult checkResult = CheckResult(target.SnmpParams, firmwareTypes[i], versions[nCassetteOffset], target);

                    WriteLog(target, string.Format("Adding to results: target.Address = {0}; firmwareTypes[i] = {1}; upgradeResult.Message = {2}", target.Address, firmwareTypes[i], checkResult.Message), false);

                    // The key includes address, type and category index, so repeated types get
                    // separate entries and a rerun overwrites rather than adds.
                    FirmwareResultKey key = new FirmwareResultKey(target.Address, firmwareTypes[i], i);
                    if (Firmware.Results.ContainsKey(key))
                    {
                        Firmware.Results[key] = checkResult;
                    }
                    else
                    {
                        Firmware.Results.Add(key, checkResult);
                    }

                    if (checkResult.Result != OperationStatusInfo.Success)
                    {
                        upgradeResult.Result = checkResult.Result;
                        upgradeResult.Message = checkResult.Message;
                        // 'No Response' stops the remaining checks; other failures are logged and
                        // checking goes on.
                        if ("No Response".Equals(checkResult.Message))
                        {
                            break;
                        }
                        WriteLog(target, String.Format("Upgrade failed. Reason: {0}; Cannot verify installed version.", firmwareTypes[i]), false);
                    }
                    ++nCassetteOffset;
                }

                return Finish(target, upgradeResult);
            }
            else
            {
                return Finish(target, new UpgradeResult(OperationStatusInfo.Error, "No Response"));
            }
        }

        /// <summary>
        /// Merges the optional languages.
        /// </summary>
        /// <param name="firm"></param>
        /// <returns></returns>
        private string mergeOptionalLanguages(Firmware firm)
        {
            // Contains is case-sensitive while the loop ignores case; without the exact spelling,
            // Version is returned unchanged.
            if (!firm.Category.Contains("Optional Language"))
                return firm.Version;

            string[] categories = firm.Category.Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries);
            // Version needs at least as many entries as Category, since each category index reads
            // versions[i].
            string[] versions = firm.Version.Split(new[] { ":" }, StringSplitOptions.RemoveEmptyEntries);

            string result = "";
            string newOpLang = "";

            int firstOpLang = -1;
            List<string> otherVersions = new List<string>();

            for (int i = 0; i < categories.Length; i++)
            {
                if (categories[i].Equals("Optional Language", StringComparison.OrdinalIgnoreCase))
                {
                    if (firstOpLang == -1)
                        firstOpLang = i;
                    // Language versions join with ';', e.g. 'L1;L2;'; the trailing ';' is cut
                    // wherever newOpLang is used.
                    newOpLang = newOpLang + versions[i] + ';';
                }
                else
                    otherVersions.Add(versions[i]);
            }
            // With only language categories, e.g. 'L1:L2', the result is just 'L1;L2'.
            if (otherVersions.Count == 0)
                return newOpLang.Substring(0, newOpLang.Length - 1);

            int index = 0;
            foreach (string str in otherVersions)
            {
                // firstOpLang is a category index and equals the number of non-language categories
                // before it, so the merged slot lands before the other version at that position:
                // S1, L1, L2, E1 for System, OL, OL, Engine gives 'S1:L1;L2:E1'.
                if (firstOpLang == index)
                    result = result + newOpLang.Substring(0, newOpLang.Length - 1) + ':';
                result = result + str + ':';
                index++;
            }

            // When the languages follow all other categories, e.g. System then OL, the slot is
            // appended after the loop, giving 'S1:L1'.
            if (index == firstOpLang)
                result = result + newOpLang.Substring(0, newOpLang.Length - 1) + ':';
            result = result.Substring(0, result.Length - 1);
            return result;
        }

        /// <summary>
        /// Determines whether if device is up after Upgrade (check if device resetted with snmp)
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private bool isDeviceUp(SnmpParams myParams, UpgradeTarget target)
        {
            string strTmp = DeviceCommunicatorFactory.GetDeviceAccessor().SnmpGetAbsoluteName(myParams);
            if (!string.IsNullOrEmpty(strTmp) && strTmp.Equals(target.ModelName))
            {
                return true;
            }
            return false;
        }

        private bool isDeviceAlive(SnmpParams myParams, UpgradeTarget target)
        {
            // Alive means the platform firmware query, made with the target's model name, returns
            // a non-empty string; null or empty gives false.
            string strTmp = DeviceCommunicatorFactory.GetDeviceAccessor().SnmpGetExtensionServicePlatformFirmware(target.ModelName, myParams);
            if (!string.IsNullOrEmpty(strTmp))
            {
                return true;
            }
            return false;
        }
    }
}
