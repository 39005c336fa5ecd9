/*
 * Contract for a worker service extension that upgrades one device's firmware from a
 * FirmwareUpgradeInfo package and builds the operation's detailed result.
 */
using System;
using System.Threading.Tasks;
using OBROVIK.Service.Device.Filters.ExtenstionService.Abstract;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.FirmwareUpgrade.Services.Abstract
{
    public interface IFwUpgradeService : IWorkerServiceExtension
    {
        /// <summary>
        /// Progress is reported through the integer callback while the upgrade runs.
        /// </summary>
        Task<FirmwareUpgradeResultModel> UpgradeFirmware(string deviceId, FirmwareUpgradeInfo firmwareUpgradeInfo, Action<int> updateOperationProgress);

        OperationDetailedJSONResult GetOperationResult(string deviceId,
            FirmwareUpgradeResultModel resultModel, 
            OperationExecutionStatus status,
            FirmwareUpgradeInfo firmware,
            string result);
    }
}
