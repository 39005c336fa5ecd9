/*
 * Declares the data operations behind smart discovery: reading device addresses and the
 * disconnected-device count, adding or updating a per-task device-count entry, and reading job
 * results filtered by an optional timestamp.
 */
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.SmartDiscovery.Models;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface ISmartDiscoveryDataAccess
    {
        IEnumerable<DeviceIpInfo> GetDeviceIps();
        int GetDisconnectedDeviceCount();
        IEnumerable<int> GetUnresolvedTaskIds();
        void AddSmartDiscoveryEntry(int taskId, int deviceCount);
        void UpdateSmartDisoveryEntry(int taskId, int deviceCount);
        IEnumerable<SmartDiscoveryJobInfo> GetSmartDiscoveryResults(DateTime? timestamp);
    }
}
