/*
 * Declares the asynchronous contract for firmware upgrades. Each upload or task call targets
 * either a view by id or an explicit collection of device ids. A package is uploaded and validated
 * first, then an upgrade task is created, or an existing one is edited or resubmitted by its
 * taskId. HandleTaskFinish is the one synchronous member and takes an ApplicationEvent.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using OBROVIK.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.FirmwareUpgrade;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Service.FirmwareUpgrade.Services
{
    /// <summary>
    /// The firmware upgrade service the controller calls: package upload and validation, upgrade tasks and
    /// their clean-up when they finish.
    /// </summary>
    public interface IFirmwareUpgradeService
    {
        Task<PackageValidationResult> UploadPackageForView(IFormFile package, int viewId);
        Task<PackageValidationResult> UploadPackageForDevices(IFormFile package, IReadOnlyCollection<string> deviceIds);
        Task<int> CreateFirmwareUpgradeTaskAsync(IReadOnlyCollection<string> deviceIds, FirmwareUpgradeRequest taskModel, string createdBy);
        /// <summary>
        /// Only the view-based overloads take upgradeConflictedDevices; the device-list overloads
        /// offer no such choice.
        /// </summary>
        Task<int> CreateFirmwareUpgradeTaskAsync(int viewId, bool upgradeConflictedDevices, FirmwareUpgradeRequest taskModel, string createdBy);
        /// <summary>
        /// Takes the same arguments as the matching create overload, plus the taskId of the task to
        /// change.
        /// </summary>
        Task<int> EditOrResubmitFirmwareUpgradeTaskAsync(int taskId, IReadOnlyCollection<string> deviceIds, FirmwareUpgradeRequest taskModel, string createdBy);
        Task<int> EditOrResubmitFirmwareUpgradeTaskAsync(int taskId, int viewId, bool upgradeConflictedDevices, FirmwareUpgradeRequest taskModel, string createdBy);
        Task<PackageValidationResult> ValidateUploadedPackage(UploadedPackageValidationModel uploadedPackageValidationModel);
        Task<IEnumerable<Operation>> GetFirmwareUpgradeOperationDefinition(FirmwareUpgradeConfigurationInfo firmwareUpgradeConfigurationInfo);
        void HandleTaskFinish(ApplicationEvent applicationEvent);
    }
}
