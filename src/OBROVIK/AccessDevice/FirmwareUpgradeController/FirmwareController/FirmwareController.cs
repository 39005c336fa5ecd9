using Microsoft.Extensions.Logging;
using OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController.Upgraders;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;

namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    /// <summary>
    /// This class represents the firmware upgrader. It is the entry point for the 
    /// firmware upgrade process.
    /// It uses FirmwareUpgrader to upgrade the printer.
    /// </summary>
    public class FirmwareController : IFirmwareController
    {
        /// <summary>
        /// The logger is resolved on first use rather than when the controller is constructed.
        /// </summary>
        private readonly Lazy<ILogger<FirmwareController>> _lazyLogger = IoC.Instance().GetLazy<ILogger<FirmwareController>>();
        public UpgradeResult Upgrade(Firmware firmware, UpgradeTarget target, ServerAgentInfo serverAgentInfo)
        {
            if (target == null)
                throw new ArgumentNullException("target");

            // The returned firmware upgrade class will contain logic specific to the device model 
            //  and firmware type of  what is obtained from the method call below.
            var upr = FirmwareUpgrader.Create(firmware, target.ModelName, false);

            if (upr != null)
            {
                // The upgrader's progress is re-raised through this controller's ProgressReport
                // event.
                upr.ProgressReport += upgrader_ProgressReport;
                return upr.Upgrade(target, serverAgentInfo);
            }
            else
            {
                _lazyLogger.Value.LogError(String.Format("Upgrader is not implemented for device: {0}, firmware type: {1}", target.Address, firmware.Type));
                return new UpgradeResult(OperationStatusInfo.Failed, "Unknown error");
            }
        }

        public Firmware GetFirmware(UpgradeSource source)
        {
            // HTTP locations throw NotSupportedException here, because HttpFirmwareSource cannot
            // read firmware.
            return FirmwareSource.Create(source).ObtainFirmware();
        }

        public delegate void ProgressEventHandler(Firmware firmware, UpgradeTarget target, UpgradeProgress message);

        public event ProgressEventHandler ProgressReport;

        private void upgrader_ProgressReport(Firmware firmware, UpgradeTarget target, UpgradeProgress progress)
        {
            ProgressReport?.Invoke(firmware, target, progress);
        }
    }
}
