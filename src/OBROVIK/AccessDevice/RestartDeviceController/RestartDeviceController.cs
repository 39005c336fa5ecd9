/*
 * Chooses a restart controller for a device and later checks whether the device really restarted.
 * GetRestartDeviceController reads two device properties: a product id, stored as the SOAP
 * RestartDevice request version, and a generation name. A passing SOAP feature check yields the
 * SOAP controller, the SF and WC1 generations yield the SNMP controller, and any other device gets
 * null. CheckRestartResult polls sysUpTime through SnmpGetSysUpTime with half-second pauses for up
 * to three minutes. It decides from uptime drops, missed replies and uptime compared with the time
 * since the restart was requested.
 */
using System;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Soap;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.AccessDevice.RestartDeviceController
{
    public static class RestartDeviceController
    {
        private static Lazy<ILogger<IRestartDeviceController>> lazyLog = IoC.Instance().GetLazy<ILogger<IRestartDeviceController>>();
        private static ILogger<IRestartDeviceController> log
        {
            get
            {
                return lazyLog.Value;
            }
        }

        private const int RestartDeviceTimeout = 60;
        private const int RestartNetworkTimeout = 30;

        /// <summary>
        /// This threshold is in sysUpTime ticks; sysUpTime counts hundredths of a second, so 300 is
        /// three seconds.
        /// </summary>
        private const int RestartEpsSysTime = 300;

        /// <summary>
        /// 360 iterations with a 500 pause each come to 180,000, the same limit as
        /// CheckRestartTimeout.
        /// </summary>
        private const int CheckRestartIterationCount = 360;

        private const int CheckRestartDelay = 500;
        private const int CheckRestartTimeout = 180000;

        /// <summary>
        /// These ids are passed to the device controller's GetProperty: the first yields the
        /// generation name, the second the version string stored for the RestartDevice feature.
        /// </summary>
        private const int ModelNameGenerationProperty = 2105152;
        private const int PrdIdProperty = 2108159;

        /// <summary>
        /// Resolved from the MIB once, when the class is first used.
        /// </summary>
        private static readonly string SYS_UP_TIME = Mib.Instance.GetOid("sysUpTime");

        public static IRestartDeviceController GetRestartDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            log.LogDebug("GetRestartDeviceController(): Started");
            DeviceGeneration deviceGeneration = DeviceGeneration.Unknown;
            // Returns null before touching the device when either argument is missing.
            if (modelName == null || adaptorParams == null)
            {
                return null;
            }

            var device = DeviceController.DeviceController.GetController(modelName);

            // Runs before CheckSystemVersion below, which asks about the same RestartDevice
            // feature; the updated params are also what the chosen controller receives.
            adaptorParams.AdaptorSoapParams = SetRequestSections(device, adaptorParams.AdaptorSoapParams);

            RequestResult res = (RequestResult)device.GetProperty(ModelNameGenerationProperty);

            if (res != null && !res.isError() && res.VectorValue != null)
            {
                // Only the first vector element is read as the generation name.
                String modelGeneration = res.VectorValue[0].ToString();
                // A generation name that is not in DeviceGeneration leaves the generation as Unknown.
                DeviceGeneration parsedGeneration;
                if (Enum.TryParse(modelGeneration, out parsedGeneration))
                {
                    deviceGeneration = parsedGeneration;
                }
            }

            // SOAP support takes precedence: a device that passes the feature check gets the SOAP
            // controller even if its generation is SF or WC1.
            if (adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.RestartDevice))
            {
                return KmwsRestartDeviceController.GetController(modelName, adaptorParams);
            }
            else if (deviceGeneration == DeviceGeneration.SF || deviceGeneration == DeviceGeneration.WC1)
            {
                return new SnmpRestartDeviceController(modelName, adaptorParams);
            }

            // Every other generation, including Unknown, gets null, so callers must check the
            // result.
            return null;
        }

        public static bool CheckRestartResult(DateTime restartUtcTime, bool isNetworkRestart, SnmpParams snmpParams, string deviceId)
        {
            log.LogDebug(String.Format("CheckRestartResult(): Started; target : {0}", deviceId));


            // A short timeout and a single retry keep each poll of a rebooting device brief.
            snmpParams.Timeout = 2000;
            snmpParams.Retry = 1;

            // -1 means no valid reading yet; unexpectedReset records that some earlier poll got no
            // answer.
            long oldSysUpTime = -1;
            bool unexpectedReset = false;
            System.Diagnostics.Stopwatch stopWatch = System.Diagnostics.Stopwatch.StartNew();

            for (int i = 0; i < CheckRestartIterationCount; i++)
            {
                log.LogDebug(String.Format("CheckRestartResult(): Waiting device reboot...{0} iteration", i));

                string sysUpTime = SnmpGetSysUpTime(snmpParams);

                if (sysUpTime != null)
                {
                    long newSysUpTime;
                    // A reply that does not parse as a number skips every check, is not stored,
                    // and does not count as a missed poll.
                    if (long.TryParse(sysUpTime, out newSysUpTime))
                    {
                        // A first reading under 300 ticks means the device has just come up, so
                        // the restart counts as done.
                        if (newSysUpTime < RestartEpsSysTime && oldSysUpTime == -1)
                        {
                            log.LogDebug(String.Format("CheckRestartResult(): Waiting device reboot...Device was rebooted earlier. SysUpTime is {0} . Device [{1}] . Breaking...", newSysUpTime, deviceId));
                            return true;
                        }
                        // Uptime going down between two readings shows that a reboot happened in
                        // between.
                        if (newSysUpTime < oldSysUpTime)
                        {
                            log.LogDebug(String.Format("CheckRestartResult(): Waiting device reboot...Device's sysUpTime is {0} < {1}. Device [{2}] rebooted. Breaking...", newSysUpTime, oldSysUpTime, deviceId));
                            return true;
                        }
                        // A reply that follows an unanswered poll is taken as the device coming
                        // back from its restart.
                        if (unexpectedReset)
                        {
                            log.LogDebug(String.Format("CheckRestartResult(): Waiting device reboot...Handle restart progress. SysUpTime is {0} . Device [{1}] . Breaking...", newSysUpTime, deviceId));
                            return true;
                        }

                        long timeElapsedFromRestart = (long)((DateTime.UtcNow - restartUtcTime).TotalMilliseconds);

                        // Ticks times 10 gives milliseconds. For example, with the restart
                        // requested 90,000 ms ago and sysUpTime 5,000, the check is 50,000 <
                        // 90,000. The device therefore started after the request, and the method
                        // returns true.
                        if (newSysUpTime * 10 < timeElapsedFromRestart)
                        {
                            log.LogDebug(String.Format("CheckRestartResult(): SysUpTime={0}*10 < {1}  (restartUtcTime={2}). Device [{3}] . Breaking...", newSysUpTime, timeElapsedFromRestart, restartUtcTime, deviceId));
                            return true;
                        }
                        oldSysUpTime = newSysUpTime;
                    }
                    log.LogDebug(String.Format("CheckRestartResult(): Waiting device reboot...Device responded {0}. Waiting...", sysUpTime));
                }
                else
                {
                    // No answer is expected while the device reboots; this flag makes the next
                    // answer count as success.
                    unexpectedReset = true;
                }

                // The stopwatch enforces the three-minute limit as well, because SNMP timeouts can
                // stretch iterations well past the 500 pause.
                if (stopWatch.ElapsedMilliseconds > CheckRestartTimeout)
                {
                    log.LogDebug("CheckRestartResult(): Waiting device reboot...Device did not reboot during 3 minutes. Calculated with Stopwatch");
                    return false;
                }

                System.Threading.Thread.Sleep(CheckRestartDelay);
            }

            log.LogDebug("CheckRestartResult(): Waiting device reboot...Device did not reboot during 3 minutes. Breaking...");
            return false;
        }

        /// <summary>
        /// Works only when SOAP is enabled: it stores the first element of the product id property
        /// as the RestartDevice request version and returns the same params object.
        /// </summary>
        private static SoapParams SetRequestSections(IDeviceController controller, SoapParams soapParams)
        {
            if (soapParams.IsUseSoap)
            {
                RequestResult deviceVersionInfo = (RequestResult)controller.GetProperty(PrdIdProperty);

                if (deviceVersionInfo.VectorValue != null && deviceVersionInfo.VectorValue.Count > 0)
                {
                    soapParams.SetRequestVersion(SoapParams.FeatureList.RestartDevice, (string)deviceVersionInfo.VectorValue[0]);
                }
            }
            return soapParams;
        }

        private static ISnmpAdaptor GetSnmpAdaptor()
        {
            return AdaptorFactory.Instance.GetSnmpAdaptor();
        }

        /// <summary>
        /// Sends a GET-NEXT on the sysUpTime OID and returns the value's string form. It returns
        /// null when the adaptor gave no data or reported any status other than NoError, and
        /// CheckRestartResult treats that null as a missed reply.
        /// </summary>
        public static String SnmpGetSysUpTime(SnmpParams parameters)
        {
            SnmpTarget snmpTarget = new SnmpTarget(parameters.ToHashtable());

            SnmpData snmpData = GetSnmpAdaptor().SendGetNext(snmpTarget, SYS_UP_TIME);

            if (snmpData != null && snmpData.OpStatus == OperationStatus.NoError)
            {
                return snmpData.ToValue(0).ToString();
            }

            return null;
        }
    }
}
