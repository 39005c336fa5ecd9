/*
 * Declares the device data the Main service reads: all devices, devices by identifier, or
 * identifiers and discovery dates by IP address. It also declares bulk deletion of discovery tasks
 * and devices.
 */
using System;
using System.Collections.Generic;
using CALBETIA.Service.Main.Models;

namespace CALBETIA.Service.Main.Assets.DataAccess.Abstract
{
    public interface ICalbetiaMainDataAccess
    {
        IEnumerable<DeviceInformation> GetDeviceInformation();

        IEnumerable<DeviceInformation> GetDeviceInformation(IEnumerable<string> deviceIds);

        IEnumerable<string> GetDeviceIds(List<string> ipAddresses);

        void DeleteDiscoveryTasks();

        void DeleteDevices();

        IEnumerable<DateTime> GetDeviceDiscoveredOnDates(List<string> ipAddresses);
    }
}
