/*
 * Restarts a device or its network interface by writing a value to a reset OID over SNMP through
 * the adaptor from AdaptorFactory. Each call builds a fresh SnmpTarget from the stored SNMP
 * parameters. The two methods differ in OID, value and timeout, and only RestartDevice logs
 * failures.
 */
using System;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.AccessDevice.DeviceController.Core.Adaptors.Snmp;

namespace OBROVIK.AccessDevice.RestartDeviceController
{
    public class SnmpRestartDeviceController : IRestartDeviceController
    {
        private const string KM_RESET = "1.3.6.1.4.1.1347.40.1.1.1.6.1";
        private const string GENERAL_RESET = "1.3.6.1.2.1.43.5.1.1.3.1";

        /// <summary>
        /// Applied only to the device reset; RestartNetwork keeps the target's default timeout.
        /// </summary>
        private const int RESET_DEVICE_TIMEOUT = 60000;

        private AdaptorParams _adaptorParams;

        private static Lazy<ILogger<SnmpRestartDeviceController>> lazyLog = IoC.Instance().GetLazy<ILogger<SnmpRestartDeviceController>>();
        private static ILogger<SnmpRestartDeviceController> log
        {
            get
            {
                return lazyLog.Value;
            }
        }

        /// <summary>
        /// Does the same as the public constructor, which accepts modelName but does not store it.
        /// </summary>
        internal static IRestartDeviceController GetController(string modelName, AdaptorParams adaptorParams)
        {
            return new SnmpRestartDeviceController(modelName, adaptorParams);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SnmpRestartDeviceController(string modelName, AdaptorParams adaptorParams)
        {
            _adaptorParams = adaptorParams;
            log.LogDebug("Constructor of SnmpRestartDeviceController called.");
        }

        public void RestartDevice()
        {
            log.LogDebug("SNMPRestartDeviceController.RestartDevice(): Started");
            try
            {
                // The adaptor is cast to the concrete SnmpAdaptor for SendSet; an adaptor of
                // another type makes the cast throw, and the catch logs and rethrows that
                // exception.
                SnmpAdaptor snmpAdaptor = (SnmpAdaptor)AdaptorFactory.Instance.GetSnmpAdaptor();
                SnmpTarget snmpTarget = new SnmpTarget(_adaptorParams.AdaptorSnmpParams.ToHashtable());

                snmpTarget.Timeout = RESET_DEVICE_TIMEOUT;

                // The result of SendSet is not inspected, so only an exception marks failure, and
                // Finished is logged otherwise.
                snmpAdaptor.SendSet(snmpTarget, GENERAL_RESET, new SnmpValue(2, 4));
                log.LogDebug("SNMPRestartDeviceController.RestartDevice(): Finished");
            }
            catch (Exception e)
            {
                log.LogError("SNMPRestartDeviceController.RestartDevice(): Exception caught:", e);
                throw e;
            }
        }

        /// <summary>
        /// No logging or catch wraps this method, so its exceptions reach the caller directly.
        /// </summary>
        public void RestartNetwork()
        {
            SnmpAdaptor snmpAdaptor = (SnmpAdaptor)AdaptorFactory.Instance.GetSnmpAdaptor();
            SnmpTarget snmpTarget = new SnmpTarget(_adaptorParams.AdaptorSnmpParams.ToHashtable());

            snmpAdaptor.SendSet(snmpTarget, KM_RESET, new SnmpValue(2, 2));
        }
    }
}
