using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Values run from 0 (DeviceId) to 6 (Target) in declaration order. The misspelt IpAdress name is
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
        Device = DeviceId,
        DeviceGroup = View
    }
}
