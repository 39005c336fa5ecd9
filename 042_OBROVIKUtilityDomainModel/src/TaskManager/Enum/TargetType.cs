using System;
using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.TaskManager.Enum
{
    /// <summary>
    /// Values run from 0 (DeviceId) to 5 (List) in declaration order. The misspelt IpAdress name is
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
        Device = DeviceId,
        DeviceGroup = View
    }
}
