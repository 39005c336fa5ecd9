using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.FirmwareUpgrade.Controllers;
using OBROVIK.Worker.FirmwareUpgrade.Services.Abstract;

namespace OBROVIK.Service.FirmwareUpgrade.Controllers
{
    /// <summary>
    /// The firmware upgrade worker of the firmware upgrade service: the task manager notifies it
    /// (fwu-service/notify-operation-requested) of the firmware upgrade operations it hands out.
    /// </summary>
    [ApplicationRoute(typeof(FirmwareUpgradeServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(FwUpgradeWorkerController))]
    public class FwUpgradeWorkerController : FwUpgradeController<FwUpgradeWorkerController>
    {
        public FwUpgradeWorkerController(IRequestContainer requestContainer, IFwUpgradeService fwUpgradeService, ILogger<FwUpgradeWorkerController> logger)
            : base(requestContainer, fwUpgradeService, logger)
        {
        }
    }
}
