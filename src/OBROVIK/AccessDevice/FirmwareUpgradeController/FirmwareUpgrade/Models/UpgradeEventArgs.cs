/*
 * Event data for one firmware upgrade step on a device, carrying the firmware, device identity,
 * target, progress and outcome. The constructors stamp the time and fill identity; Result, Message
 * and Percentage are set afterward by whoever raises the event.
 */
using System;

using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models
{
    public class UpgradeEventArgs : EventArgs
    {
        public UpgradeEventArgs(FirmwareController.Firmware firmware, string id, string name, string address)
        {
            // Local clock time at construction, not when the event is handled.
            Time = DateTime.Now;
            Firmware = firmware;
            // Nulls become empty strings, so ToString and consumers never see null identity
            // fields.
            ID = id ?? string.Empty;
            Name = name ?? string.Empty;
            Address = address ?? string.Empty;
        }

        /// <summary>
        /// Chains to the four-argument constructor, then sets Target, which otherwise keeps its
        /// default value.
        /// </summary>
        public UpgradeEventArgs(FirmwareController.Firmware firmware, string id, string name, string address, UpgradeTarget target)
            : this(firmware, id, name, address)
        {
            Target = target;
        }

        public UpgradeTarget Target { get; set; }
        public FirmwareController.Firmware Firmware { get; set; }
        public UpgradeResult Result { get; set; }
        public DateTime Time { get; set; }
        public string Message { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string ID { get; set; }
        public int Percentage { get; set; }

        public override string ToString()
        {
            return $"[{Address}] [{ID}] [{Name}] [{Percentage}%] [{Message}] [{Target}] [{Result}]";
        }
    }
}
