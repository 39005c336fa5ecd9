using System.Collections.Generic;
using System.Threading.Tasks;
using OBROVIK.Utility.FileStorage.Models;
using CALBETIA.Service.Main.Models;

namespace CALBETIA.Service.Main.Services.Abstract
{
    /// <summary>
    /// Drs Firmware Upgrade service interface.
    /// </summary>
    public interface IDrsFirmwareUpgradeService
    {
        /// <summary>
        /// Performs a Drs firmware upgrade.
        /// </summary>
        /// <param name="deviceIds">Device identifiers.</param>
        /// <returns>The identifier of the task.</returns>
        Task<int> UpgradeFirmware(IReadOnlyCollection<string> deviceIds);

        /// <summary>
        /// Creates a task that downloads the firmware for a model.
        /// </summary>
        /// <param name="modelName">The model name.</param>
        /// <returns>Created task identifier.</returns>
        Task<int> CreateDownloadFirmwareTask(string modelName);

        /// <summary>
        /// Gets the unique file identifier.
        /// </summary>
        /// <param name="taskId">The task identifier.</param>
        /// <returns>File unique identifier.</returns>
        Task<string> GetUniqueFileIdentifier(int taskId);

        /// <summary>
        /// Handles a downloaded firmware package.
        /// </summary>
        /// <param name="downloadParams">The download parameters.</param>
        /// <returns>File store result.</returns>
        Task<StoreFileResult> DownloadFirmwarePackageHandler(FirmwareDownloadParams downloadParams);
    }
}
