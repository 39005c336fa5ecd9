using System;

namespace OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking
{
    /// <summary>
    /// Alert flags of a device, combined with OR into one value. Offline, NotConnected and
    /// NeedsAttention are the status flags (1024, 2048 and 4096, as StatusConverter reads them).
    /// </summary>
    [Flags]
    public enum TrackedDeviceAlert
    {
        None = 0,
        PaperJam = 1,
        CoverOpen = 2,
        TonerLow = 4,
        TonerEmpty = 8,
        PaperLow = 16,
        NoPaper = 32,
        CallForService = 64,
        TimeForMaintance = 128,
        WasteTonerBoxAlmostFull = 256,
        WasteTonerBoxFull = 512,
        Offline = 1024,
        NotConnected = 2048,
        NeedsAttention = 4096
    }
}
