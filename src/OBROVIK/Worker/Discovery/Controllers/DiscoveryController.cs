using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace OBROVIK.Worker.Discovery.Controllers
{
    /// <summary>
    /// The discovery worker under the route the task manager notifies of discoveries
    /// (discovery-worker/notify-operation-requested), as the settings and view services carry their workers.
    /// </summary>
    [Route("discovery-worker")]
    public class DiscoveryController : DiscoveryWorkerController<DiscoveryController>
    {
        public DiscoveryController(IRequestContainer requestContainer, ILogger<DiscoveryController> logger)
            : base(requestContainer, logger)
        {
        }
    }
}
