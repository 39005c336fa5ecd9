/*
 * Turns the results of a read, keyed by property id, into the device's current alerts. The alert
 * vector is read first, and without it there is nothing to return. Otherwise each of its rows
 * becomes one DeviceAlert stamped with the up time, which is read once for the whole set, and the
 * count is logged.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.DeviceController.Extensions;
using OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Abstract;
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Alerts.Enum;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace OBROVIK.Service.DeviceSettingsCore.DeviceSettingsExtractors.Alerts
{
    /// <summary>
    /// Reads the alerts active on the device (alert values, 5803: per alert its code, severity
    /// level, description, group and group index) with the device's up time (5017). Returns null
    /// when the alert values cannot be read.
    /// </summary>
    public class AlertsExtractor : ParallelPropertiesExtractor<DeviceAlertsInfo>
    {
        private const int AlertValues = 5803;
        private const int SysUpTime = 5017;

        /// <summary>
        /// One static set is shared by every instance and returned as-is by PropertiesToExtract, so
        /// callers must not change it.
        /// </summary>
        private static readonly HashSet<int> propertiesToExtract = new HashSet<int> { AlertValues, SysUpTime };

        /// <summary>
        /// The logger is resolved from the IoC container on first use, not at construction.
        /// </summary>
        private readonly Lazy<ILogger<AlertsExtractor>> lazyLogger = OBROVIK.Utility.Ioc.IoC.Instance().GetLazy<ILogger<AlertsExtractor>>();

        private ILogger<AlertsExtractor> logger
        {
            get { return lazyLogger.Value; }
        }

        public override HashSet<int> PropertiesToExtract
        {
            get { return propertiesToExtract; }
        }

        public AlertsExtractor(string ip, IDeviceController controller)
            : base(controller, ip)
        {
        }

        public override DeviceAlertsInfo ExtractProperties(ConcurrentDictionary<int, RequestResult> result)
        {
            var rows = controller.GetVectorValue(result, AlertValues, logger);
            if (rows == null)
            {
                return null;
            }

            // Up time is read once and copied onto each alert, so all alerts from one read carry
            // the same value, which may be null.
            var info = new DeviceAlertsInfo { SysUpTime = controller.GetIntegerProperty(result, SysUpTime) };
            // Each row must be an object[] whose items 0, 1, 3 and 4 are boxed ints and whose item
            // 2 is a string. Unboxing any other numeric type with these casts throws
            // InvalidCastException.
            foreach (object[] row in rows)
            {
                info.Alerts.Add(new DeviceAlert
                {
                    Code = (AlertCode)(int)row[0],
                    SeverityLevel = (AlertSeverityLevel)(int)row[1],
                    Description = (string)row[2],
                    Group = (AlertGroup)(int)row[3],
                    GroupIndex = (int)row[4],
                    SysUpTime = info.SysUpTime
                });
            }

            logger.LogDebug("ExtractProperties: {0} alerts. Ip = {1}", info.Alerts.Count, ip);
            return info;
        }
    }
}
