/*
 * The class only fixes its route (through the descriptor type) and an exception filter by
 * attribute, and passes the injected request container, logger, worker service and audit log
 * manager unchanged to its generic base, where any actions live.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using OBROVIK.Worker.GatewayDeviceRegistration.Services.Abstract;

namespace OBROVIK.Worker.GatewayDeviceRegistration.Controllers
{
    /// <summary>
    /// The routes of the gateway device registration worker, which the task manager notifies of its operations.
    /// </summary>
    [ApplicationRoute(typeof(GatewayDeviceRegistrationServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(GatewayDeviceRegistrationController))]
    public class GatewayDeviceRegistrationController : GatewayDeviceRegistrationWorkerController<GatewayDeviceRegistrationController>
    {
        public GatewayDeviceRegistrationController(IRequestContainer requestContainer, ILogger<GatewayDeviceRegistrationController> logger,
            IGatewayDeviceRegistrationWorkerService service, IAuditLogManager auditLogManager)
            : base(requestContainer, logger, service, auditLogManager)
        {
        }
    }
}
