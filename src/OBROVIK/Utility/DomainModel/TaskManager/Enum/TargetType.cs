using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Values run from 0 (DeviceId) in declaration order. The misspelt IpAdress name is
    /// kept as it stands.
    /// </summary>
    public enum TargetType
    {
        DeviceId,
        IpAdress,
        View,
        File,
        Host,
        List,
        Network,
        Zone,
        ZoneGroup,
        /// <summary>
        /// A gateway's proxy for its USB devices.
        /// </summary>
        Target,
        /// <summary>
        /// A model name, the target of the main service's firmware package download.
        /// </summary>
        ModelName,
        Device = DeviceId,
        DeviceGroup = View,
        StaticView = View,
    }
}
