using System;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    // Description:Describes the status of device.
    [Flags]
    public enum FmaDeviceStatus
    {
        /// <summary>
        /// 0 &lt;&lt; 1 evaluates to 0, so Unknown is the empty set: HasFlag(Unknown) is true for
        /// every value, so test it with equality instead.
        /// </summary>
        Unknown = 0 << 1, //The status of the resource is unknown.
        /// <summary>
        /// Each member holds one distinct bit, so conditions combine with |; for example LowPaper |
        /// DoorOpen is 1 + 16 = 17.
        /// </summary>
        LowPaper = 1 << 0, //A paper tray or source is getting low. (e.g. bit 0 set to 1)
        NoPaper = 1 << 1, //The sheet source/tray is empty. (e.g. bit 1 set to 1)
        LowToner = 1 << 2, //A toner supply is getting low. (e.g. bit 2 set to 1)
        NoToner = 1 << 3, //A toner supply is completely depleted. (e.g. bit 3 set to 1)
        DoorOpen = 1 << 4, //A door is open. (e.g. bit 4 set to 1)
        Jammed = 1 << 5, //A paper jam occurred. (e.g. bit 5 set to 1)
        Offline = 1 << 6, //The resource is offline. (e.g. bit 6 set to 1)
        ServiceRequested = 1 << 7, //An sheet source needs to be filled or removed. (e.g. bit 7 set to 1)
        InputTrayMissing = 1 << 8, //An input tray is missing. (e.g. bit 8 set to 1)
        OutputTrayMissing = 1 << 9, //An output receptacle is missing. (e.g. bit 9 set to 1)
        MarkerSupplyMissing = 1 << 10, //A marker supply is missing. (e.g. bit 10 set to 1)
        OutputNearFull = 1 << 11, //An output is getting full. (e.g. bit 11 set to 1)
        OutputFull = 1 << 12, //An output is full. (e.g. bit 12 set to 1)
        InputTrayEmpty = 1 << 13, //An input tray is empty. (e.g. bit 13 set to 1)
        /// <summary>
        /// The highest bit is 14, so every combination fits below 32768.
        /// </summary>
        OverduePreventMaintenence = 1 << 14, //Preventive maintenence is overdue. (e.g. bit 14 set to 1)
    }
}
