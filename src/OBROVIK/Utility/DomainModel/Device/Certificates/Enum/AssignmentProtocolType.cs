using System;

namespace OBROVIK.Utility.DomainModel.Device.Certificates.Enum
{
    /// <summary>
    /// Protocols a device certificate can be assigned to. Each flag is 1 shifted by the device's
    /// own protocol number.
    /// </summary>
    [Flags]
    public enum AssignmentProtocolType
    {
        None = 1 << 0,
        IPSec = 1 << 1,
        ThinPrint = 1 << 2,
        WiFi = 1 << 3,
        DsmScan = 1 << 4,
        EsclSsl = 1 << 5,
        UsbConnection = 1 << 6
    }
}
