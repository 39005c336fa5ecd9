/*
 * Upgrades a device's firmware through a SOAP update service, then waits for a reboot and checks
 * the installed versions. Upgrade pairs the colon-separated firmware categories and versions,
 * checks the device status, and calls SendUpgradeCommand, which submits the request and polls the
 * download status by its id. A reboot is then detected by polling SNMP sysUpTime until the value
 * drops or the device stops answering. After that, EstablishConnection reconnects, and each pair
 * is checked: Optional Cassette entries go to CheckOptionalCassettesVersion, and the rest are
 * stored in Firmware.Results.
 */
using System;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.HttpServer;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Threading;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    internal sealed class WiseCore3Alphard2FirmwareUpgrader : WiseCore3FirmwareUpgrader
    {
        public WiseCore3Alphard2FirmwareUpgrader(Firmware firmware)
            : this(firmware, false)
        {

        }

        public WiseCore3Alphard2FirmwareUpgrader(Firmware firmware, bool forceIPv4)
            : base(firmware, forceIPv4)
        {
        }

        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            WriteLog(target, "Firmware upgrade started.");

            var firmwareTypes    = Firmware.Category.Split(new[] { ':' }, StringSplitOptions.RemoveEmptyEntries );
            var firmwareVersions = Firmware.Version.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries );
            // count keeps only complete category/version pairs, so any extra entries on either
            // side are ignored.
            var count            = Math.Min(firmwareTypes.Length, firmwareVersions.Length);

            for (int i = 0; i < count; i++)
            {
                WriteLog(target, firmwareTypes[i] + " : " + firmwareVersions[i], false);
            }
            ObtainPreUpgradeVersions(firmwareTypes, target);
            string message = String.Empty;
            IDeviceCommunicator communicator = DeviceCommunicatorFactory.GetDeviceAccessor();

            bool isSuccess;

            try
            {
                WriteLog(target, "Authenticated", 10);
                Thread.Sleep(800);
                string status;
                // Only a failed status check that comes with a status text aborts; a null status
                // lets the upgrade go on.
                if (!IsStatusUpgradable(target.SnmpParams, out status) && status != null)
                {
                    var result = new UpgradeResult(OperationStatusInfo.CONNECTION_ERROR, String.Format("Device status error ({0})", status));
                    return Finish(target, result);
                }

                WriteLog(target, "Device is ready", 20);
                Thread.Sleep(800);

                //  Command preparation
                //  Send command to initiate upgrade
                SoapFirmwareUpdateParams firmwareUpdateParams;
                try
                {
                    string firmwareFileInfoName = Firmware.FirmwareFileInfoName;
                    string serverUrl = serverAgentInfo.ServerUrl;
                    string filePath = serverAgentInfo.FilePath;
                    string[] ipAndPort = serverUrl.Split(new[] {':'}, StringSplitOptions.RemoveEmptyEntries);
                    firmwareUpdateParams = SoapFirmwareUpdateParams.Create(ipAndPort[0], Int32.Parse(ipAndPort[1]), filePath, firmwareFileInfoName);
                }
                catch (HttpServerException hse)
                {
                    WriteLog(target, string.Format("Upgrade failed. Reason: {0}", hse.Message));
                    var result = new UpgradeResult(OperationStatusInfo.IP_LINK_DOWN, "Unknown error");

                    return Finish(target, result);
                }

                // Returns false when the request is rejected or the download fails, and may fill
                // in message. The progress entries below are written either way; the result is
                // acted on after the try block.
                isSuccess = SendUpgradeCommand(target, firmwareUpdateParams, ref message);

                WriteLog(target, "Initiating upgrade", 30);
                Thread.Sleep(800);
                WriteLog(target, "Waiting while firmware is written", 40);
            }
            catch (Exception ex)
            {
                WriteLog(target, string.Format("Upgrade failed. Reason: {0}", ex.Message));
                return Finish(target, CreateErrorResult(ex));
            }

            if (!isSuccess)
            {
                if (message.Length == 0)
                {
                    message = "Unknown Error";
                }

                return Finish(target, new UpgradeResult(OperationStatusInfo.IP_LINK_DOWN, message));
            }

            // Wait for the device to reboot
            var sysParams = new SnmpParams(target.SnmpParams.ToHashtable());
            sysParams.Timeout = 2000;
            sysParams.Retry = 1;
            // Starting at -1 means the first reading only sets the baseline. A later reading lower
            // than the one before, such as 1200 after 500000, means the counter restarted and the
            // device rebooted.
            long oldSysUpTime = -1;
            int iteration = 0;
            long sleepTime = 500;

            for (; ; )
            {
                WriteLog(target, string.Format("Waiting device reboot...{0} iteration", iteration), false);
                // A null answer is taken as the device going down and ends the wait. An answer
                // that does not parse as an integer is left out of the comparison but still counts
                // toward the iteration limit.
                string responsedSysUpTime = communicator.SnmpGetSysUpTime(sysParams);

                if (responsedSysUpTime != null)
                {
                    long oid_sysUpTime;
                    if (Int64.TryParse(responsedSysUpTime, out oid_sysUpTime))
                    {
                        if (oid_sysUpTime < oldSysUpTime)
                        {
                            WriteLog(target,
                                     string.Format(
                                         "Waiting device reboot...Device's sysUpTime is {0} < {1}. Device rebooted. Breaking...",
                                         oid_sysUpTime, oldSysUpTime), false);
                            break;
                        }
                        oldSysUpTime = oid_sysUpTime;
                    }

                    //  For these models the loop is ended within 30 minutes,
                    //  otherwise the loop will be ended within 3 minites.
                    //
                    if (WiseCore3FirmwareUpgrader.isCassiopea(target) || WiseCore3FirmwareUpgrader.isDolphinNet(target) ||
                        WiseCore3FirmwareUpgrader.is5thPlus(target))
                    {
                        //  considering a sleeping time, loop counting should reach to 3600
                        //  (3600 *0.5 = 1800 sec = 30 min).
                        //
                        if (iteration > 3600)
                        {
                            WriteLog(target,
                                     "Waiting device reboot...Device did not reboot during 30 minutes. Breaking...",
                                     false);
                            break;
                        }
                    }
                    else
                    {
                        if (iteration > 360)
                        {
                            WriteLog(target,
                                     "Waiting device reboot...Device did not reboot during 3 minutes. Breaking...",
                                     false);
                            break;
                        }
                    }

                    WriteLog(target,
                             string.Format("Waiting device reboot...Device responded {0}. Waiting...",
                                           responsedSysUpTime), false);

                    // Each pass lasts this 500 ms sleep plus the time of the SNMP query.
                    Thread.Sleep((int)sleepTime);
                }
                else
                {
                    WriteLog(target,
                             "Waiting device reboot...Device do not respond via SNMP. Proceeding...",
                             false);
                    break;
                }

                iteration++;
            }
            //  After the device reboot, we have to establish a connection with the device.
            //
            if (isSuccess && !this.isFinished)
            {
                WriteLog(target, string.Format("Establishing connection with {0}", target.ModelName), false);

                DateTime startTime = DateTime.Now;

                // The connection outcome and how long it took are only logged; verification runs
                // whether or not the connection was established.
                string isEstablished = EstablishConnection(target, communicator) ? string.Empty : " NOT";

                TimeSpan span = ( DateTime.Now - startTime );

                WriteLog(target, string.Format("Connection with {0} is{1} established. Time span={2}", target.ModelName, isEstablished, span ), false);

                WriteLog(target, "Verifying results", 80);

                //  Total listver check
                //
                UpgradeResult finalResult = new UpgradeResult(OperationStatusInfo.SUCCESS, String.Empty);

                // Optional Cassette entries update finalResult by reference inside
                // CheckOptionalCassettesVersion. Other types go through CheckResult and are stored
                // under (address, type, index), replacing any earlier entry. Each failure
                // overwrites finalResult's status and message, and a "No Response" failure stops
                // the checks of the remaining pairs.
                for (int j = 0; j < count; j++)
                {
                    if( firmwareTypes[j].Equals("Optional Cassette"))
                    {
                        CheckOptionalCassettesVersion( target, firmwareVersions[j], ref finalResult, j);
                    }
                    else
                    {
                        var upgradeResult = CheckResult(target.SnmpParams, firmwareTypes[j], firmwareVersions[j], target);

                        WriteLog(target, string.Format("Adding to results: target.Address = {0}; firmwareTypes[i] = {1}; upgradeResult.Message = {2}", target.Address, firmwareTypes[j], upgradeResult.Message), false);

                        FirmwareResultKey firmwareResultKey = new FirmwareResultKey(target.Address, firmwareTypes[j], j);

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

                            WriteLog(target, string.Format("Upgrade failed. Reason: {0}Cannot verify installed version.", firmwareTypes[j]), false);
                        }
                    }
                }

                return Finish(target, finalResult);
            }

            return Finish(target, new UpgradeResult(OperationStatusInfo.IP_LINK_DOWN, "No Response"));
        }

        /// <summary>
        /// Sends the SOAP update request and, if it is accepted, polls the download status by the
        /// returned id once a second, up to 60 times. Any non-success poll result fails the send,
        /// and STORING_ERROR also sets strErrMsg; COMPLETE ends polling with success. If 60 polls
        /// pass without either, the method still returns true.
        /// </summary>
        private bool SendUpgradeCommand(UpgradeTarget target,                                         //[IN] target device
                                        SoapFirmwareUpdateParams firmwareUpdateParams,  //[IN] SOAP upgrade command parameters
                                        ref string strErrMsg)
        {
            WriteLog(target, string.Format("Sending command to device. Command: {0}", firmwareUpdateParams), false);
            
            // A new SOAP communicator built from target.SoapParams, separate from the
            // IDeviceCommunicator that Upgrade uses for SNMP.
            SoapFirmwareUpdateCommunicator communicator = new SoapFirmwareUpdateCommunicator(target.SoapParams);
            FirmwareUpdateResult firmwareUpdateResult = communicator.SendUpdateRequest(firmwareUpdateParams);
            bool isSuccess = RESULT_CODE_TYPE.SUCCESS == firmwareUpdateResult.Result;
            
            if (isSuccess)
            {
                for (int i = 0; i < 60; i++)
                {
                    System.Threading.Thread.Sleep(TimeSpan.FromSeconds(1));
                    WriteLog(target, string.Format("Waiting device completes preparation...{0} iteration", i), false);
                    DownloadStatusResult downloadStatusResult = communicator.CheckDownloadStatus(firmwareUpdateResult.Id);
                    if (downloadStatusResult.Result != RESULT_CODE_TYPE.SUCCESS)
                    {
                        WriteLog(target,
                                 string.Format("Skipping to check download status. Download result {0}", 
                                               downloadStatusResult.Result), false);

                        if (downloadStatusResult.Result == RESULT_CODE_TYPE.STORING_ERROR)
                        {
                            strErrMsg = "Storing firmware error on device";
                        }
                        isSuccess = false;
                        break;
                    }
                    if (downloadStatusResult.Status == STATUS_TYPE.COMPLETE)
                    {
                        WriteLog(target, string.Format("Preparation is completed successfuly. Download result {0}", 
                                                         downloadStatusResult.Result), false);
                        break;
                    }                   
                }
                
            }
            return isSuccess;
        }
    }
}
