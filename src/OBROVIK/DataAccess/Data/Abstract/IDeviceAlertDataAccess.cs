/*
 * Declares per-device alert storage. Alerts are merged from a MergeAlertResult or added unmerged
 * with a device status, and all active alerts can be moved to completed. Alerts can be read back
 * in several shapes, along with the last posting time and whether alerts need posting since a
 * given time.
 */
using OBROVIK.Utility.DomainModel.Device.Alerts;
using OBROVIK.Utility.DomainModel.Device.Enums;
using System;
using System.Collections.Generic;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IDeviceAlertDataAccess
    {
        bool MergeAlerts(string deviceId, MergeAlertResult alerts);

        /// <summary>
        /// Trasfer all active alerts for device to complete.
        /// </summary>
        void SetAllCompletedDeviceAlerts(string deviceId);
        
        /// <summary>
        /// maximumCompletedAlerts is 15 when a caller leaves it out.
        /// </summary>
        List<DeviceAlert> Get(string deviceId, int maximumCompletedAlerts = 15);

        IEnumerable<CurrentDeviceAlert> GetCurrentDeviceAlerts(string deviceId);

        IEnumerable<DeviceAlert> GetFullCurrentDeviceAlerts(string deviceId);

        bool AddUnmergedAlerts(string deviceId, IEnumerable<DeviceAlert> alerts, DeviceStatus deviceStatus);

        IEnumerable<CurrentDeviceAlertWithCounters> GetCurrentDeviceAlertsWithCounters(string deviceId);

        bool IsPostAlertsNeeded(string deviceId, DateTime lastPostingTime);

        DateTime? GetLastAlertPostingTimeOfCurrentDevice(string deviceId);
    }
}
