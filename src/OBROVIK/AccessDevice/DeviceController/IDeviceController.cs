using System;
using System.Collections.Generic;
using System.Collections;
using OBROVIK.Utility.DomainModel.Device.Enums;

namespace OBROVIK.AccessDevice.DeviceController
{
    /// <summary>
    ///  DeviceController.IDeviceController
    /// </summary>
    public interface IDeviceController
    {
        /// <summary>
        /// GetProperty
        /// </summary>
        Object GetProperty(int propID, Hashtable additionalParams);

        /// <summary>
        /// SetProperty
        /// </summary>
        Object SetProperty(int propID, Object val, Hashtable additionalParams);

        /// <summary>
        /// GetProperty
        /// </summary>
        Object GetProperty(int propID);

        /// <summary>
        /// SetProperty
        /// </summary>
        Object SetProperty(int propID, Object val);

        /// <summary>
        /// ClearCache
        /// </summary>
        void ClearCache();

        /// <summary>
        /// SetProperties
        /// </summary>
        List<Object> SetProperties(Dictionary<int, Object> props);

        /// <summary>
        /// SetProperties
        /// </summary>
        List<Object> SetProperties(Dictionary<int, Object> props, Dictionary<int, Hashtable> additionalParams);

        /// <summary>
        /// WakeUp
        /// </summary>
        void WakeUp();

        /// <summary>
        /// GetDeviceStatus
        /// </summary>
        DeviceStatus GetDeviceStatus();

        string IpAddress { get; }
    }

    /// <summary>
    /// Adds a MultiSetMode flag that callers can both read and set; a plain IDeviceController has
    /// no such flag.
    /// </summary>
    public interface IMultiSetStatefulDeviceController : IDeviceController
    {
        bool MultiSetMode {get;set;}

    }
}
