/*
 * Upgrades an IB-2 device's firmware in three phases. It checks the device status over SNMP, puts
 * the firmware image into the device's flash folder over FTP, then polls the NIC version over SNMP
 * until it matches the firmware version or the retry limit is reached. Each return goes through
 * the base class's Finish with an UpgradeResult, and WriteLog reports progress at 10, 20, 40 and
 * 80 percent. An exception before or during the upload is only logged, so the method skips
 * verification and returns a default result after the fixed wait.
 */
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.DeviceCommunicator;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Threading;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders
{
    internal class IB2XFirmwareUpgrader : FirmwareUpgrader
    {
        public IB2XFirmwareUpgrader(Firmware firmware, bool forceIPv4) : base(firmware, forceIPv4) { }
        /// <summary>
        /// Same as the other constructor with forceIPv4 set to false.
        /// </summary>
        public IB2XFirmwareUpgrader(Firmware firmware) : base(firmware, false) { }

        public override UpgradeResult Upgrade(UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            UpgradeResult ret = new UpgradeResult();

            if (target == null) throw new ArgumentNullException("target");

            WriteLog(target, "Firmware upgrade started.");

            bool isFTPSucceed = false;
            try
            {
                WriteLog(target, "Authenticated", 10);

                string uploadFailMessage;
                // A false status with a null message does not stop the upgrade. Only a non-null
                // message ends it with ProcessingIB2XStopCanNotProceed.
                if (!IsStatusUpgradable(target.SnmpParams, out uploadFailMessage))
                {
                    if (uploadFailMessage != null)
                    {
                        return Finish(target, new UpgradeResult(OperationStatusInfo.ProcessingIB2XStopCanNotProceed,
                            string.Format("Device status error ({0})", uploadFailMessage)));
                    }
                }
                WriteLog(target, "Device is ready", 20);

                //Step 1: Upload the firmware to the device via ftp
                WriteLog(target, "Waiting while firmware is written", 40);

                IDeviceCommunicator accessor = DeviceCommunicatorFactory.GetDeviceAccessor();
                target.FtpParams.Timeout = 30000; // Timeout setting for put file with FTP session.

                WriteLog(target, "Transfering firmware file...", false);
                int writeFileResult = accessor.FtpPutFile(target.FtpParams, Firmware.RawData, "flash/" + Firmware.FirmwareFileInfoName);

                // FtpPutFile returns 0 on success. A result of 2 maps to an authentication
                // failure, and any other nonzero value maps to FailInternal.
                if (writeFileResult != 0) //fail FTP
                {
                    if (writeFileResult == 2) //by incorrect authentication
                    {
                        return Finish(target, new UpgradeResult(OperationStatusInfo.NotAvailableBothAuthFail, "Authentication failed"));
                    }

                    return Finish(target, new UpgradeResult(OperationStatusInfo.FailInternal, "Unknown Error"));
                }
                // This flag is reached only after a clean upload, and it is the only thing that
                // lets the verification loop run.
                isFTPSucceed = true;
            }
            catch (Exception ex)
            {
                WriteLog(target, "Caught exception: Reason: " + ex.Message, false);
            }

            // This message is logged even when the upload threw, because the catch above does not
            // return.
            WriteLog(target, "FTP transfer of the firmware file completed. Waiting while device is upgrading...", false);

            //Step 2: Wait for the device to upgrades its firmware
            try
            {
                Thread.Sleep(15 * 1000);
            }
            catch (Exception ex)
            {
                WriteLog(target, "Caught exception: Reason: " + ex.Message, false);
            }
            

            WriteLog(target, "Verifying results", 80);

            int waitCount = 0;
            // Each pass sleeps 5 s and then queries the device. waitCount counts queries that
            // returned no version, and the loop gives up once it exceeds 60. That allows 61
            // queries, about 15 s + 61 × 5 s = 320 s plus query time, before FailWithoutResponse.
            while (isFTPSucceed)
            {
                //Step 3: Verify if the firmware is downloaded and saved (getting the firmware version)
                try
                {
                    Thread.Sleep(5 * 1000);
                }
                catch (Exception ex)
                {
                    WriteLog(target, string.Format("Caught exception: Reason: {0}", ex.Message));
                }

                string nicVersion = null;
                try
                {
                    WriteLog(target, "Getting new NIC version (Attempt N" + (waitCount + 1) + ")...", false);
                    nicVersion = DeviceCommunicatorFactory.GetDeviceAccessor().SnmpGetNICVersion(target.SnmpParams);
                    WriteLog(target, "New NIC version is: " + (nicVersion ?? "<null>"), false);

                }
                catch (Exception ex)
                {
                    WriteLog(target, "Caught exception: Reason: " + ex.Message, false);
                }
                // The first non-null version string ends the loop whether it matches or not. A
                // mismatch is not retried.
                if (nicVersion != null)
                {
                    
                    // These two steps keep the text after the first "Ver " that follows "IB-2".
                    // For example, "X IB-2 Ver 1.2A" becomes "IB-2 Ver 1.2A" and then "1.2A".
                    string ver = nicVersion.Substring(nicVersion.IndexOf("IB-2"));
                    ver = ver.Substring(ver.IndexOf("Ver ") + 4, ver.Length - (ver.IndexOf("Ver ") + 4));

                    // The comparison ignores case, so "1.2a" matches a Firmware.Version of "1.2A".
                    if (ver.ToUpper().Equals(Firmware.Version.ToUpper()))
                    {
                        //Step 4: Log success message
                        return Finish(target, new UpgradeResult(OperationStatusInfo.SuccessWithoutLegacy, string.Empty));
                    }
                    return Finish(target, new UpgradeResult(OperationStatusInfo.FailInternal, "Unknown Error"));
                }

                waitCount++;
                if (waitCount > 60)
                {
                    return Finish(target, new UpgradeResult(OperationStatusInfo.FailWithoutResponse, "No Response"));
                }
            }
            // This line is reached only when the upload path threw, and it returns the
            // UpgradeResult built with its default constructor at the start.
            return Finish(target, ret);
        }
    }
}
