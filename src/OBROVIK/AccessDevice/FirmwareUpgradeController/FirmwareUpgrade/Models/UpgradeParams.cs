/*
 * Immutable bundle of the target device, the firmware and the server agent info, set once in the
 * constructor and only read afterward.
 */
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareUpgrade.Models
{
    internal class UpgradeParams
    {
        /// <summary>
        /// References are stored as given, with no null checks.
        /// </summary>
        public UpgradeParams(FirmwareUpgradeModel device, FirmwareController.Firmware firmware, ServerAgentInfo serverAgentInfo)
        {
            Device            = device;
            Firmware          = firmware;
            ServerAgentInfo   = serverAgentInfo;
        }

        public FirmwareUpgradeModel  Device                 { get; }
        public FirmwareController.Firmware Firmware         { get; }
        public ServerAgentInfo ServerAgentInfo              { get; }
    }
}
