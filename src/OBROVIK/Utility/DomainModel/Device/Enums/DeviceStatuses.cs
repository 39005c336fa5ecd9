using System.Collections.Generic;

namespace OBROVIK.Utility.DomainModel.Device.Enums
{
    /// <summary>
    /// Groups and display names of device statuses.
    /// </summary>
    public static class DeviceStatuses
    {
        /// <summary>
        /// The statuses that the "any error" status filter stands for.
        /// </summary>
        public static readonly IEnumerable<DeviceStatus> ErrorDeviceStatuses = new[]
        {
            DeviceStatus.PaperJam,
            DeviceStatus.CoverOpen,
            DeviceStatus.AddToner,
            DeviceStatus.AddPaper,
            DeviceStatus.Offline,
            DeviceStatus.NeedsAttention
        };

        private static readonly Dictionary<DeviceStatus, string> Names = new Dictionary<DeviceStatus, string>
        {
            { DeviceStatus.PaperJam, "Paper Jam" },
            { DeviceStatus.CoverOpen, "Cover Open" },
            { DeviceStatus.AddToner, "Add Toner" },
            { DeviceStatus.AddPaper, "Add Paper" },
            { DeviceStatus.NeedsAttention, "Needs Attention" },
            { DeviceStatus.LowToner, "Low Toner" },
            { DeviceStatus.LowPaper, "Low Paper" },
            { DeviceStatus.CallForService, "Call For Service" },
            { DeviceStatus.NotConnected, "Not Connected" },
            { DeviceStatus.DeepSleep, "Deep Sleep" },
            { DeviceStatus.AnyError, "Any Error" },
            { DeviceStatus.OfflineManually, "Offline Manually" }
        };

        /// <summary>
        /// Display name of a status; one-word statuses keep their enum name.
        /// </summary>
        public static string Map(DeviceStatus status)
        {
            return Names.TryGetValue(status, out var name) ? name : status.ToString();
        }

        /// <summary>
        /// Status of a display name or enum name; a name that is neither gives NeedsAttention.
        /// </summary>
        public static DeviceStatus Map(string name)
        {
            foreach (var pair in Names)
            {
                if (pair.Value == name)
                {
                    return pair.Key;
                }
            }
            return System.Enum.TryParse(name, true, out DeviceStatus status) ? status : DeviceStatus.NeedsAttention;
        }
    }
}
