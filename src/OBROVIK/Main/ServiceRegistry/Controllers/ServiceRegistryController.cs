/*
 * HTTP front of the service registry. Each action checks its input and passes the work to
 * IServiceRegistry. Single-service lookups return 404 when the registry returns null, and registry
 * operations return 200 or 400 according to SuccessResult. List queries return the collection
 * directly. CreateAndMerge posts this registry's services to another registry's merge route, where
 * the Merge action receives them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Main.ServiceRegistry.Services.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Main.ServiceRegistry.Controllers
{
    /// <summary>
    /// The registry's routes: services register and unregister here, and look each other up by name,
    /// address name, operation or event.
    /// </summary>
    [Route(ServiceRegistryRoutes.Type)]
    [ApiExplorerSettings(IgnoreApi = true)]
    public class ServiceRegistryController : ControllerBase
    {
        private readonly IServiceRegistry serviceRegistry;

        public ServiceRegistryController(IServiceRegistry serviceRegistry)
        {
            this.serviceRegistry = serviceRegistry;
        }

        /// <summary>
        /// The registering service's master is the host that answers here.
        /// </summary>
        [HttpPost]
        [Route(ServiceRegistryRoutes.GetRegisterRoute)]
        public IActionResult Register([FromBody] ServiceRequest serviceRequest)
        {
            var masterAddress = new Uri($"{Request.Scheme}://{Request.Host}");
            // A missing body or a failed conversion returns 400, with the request's text in the
            // message.
            if (serviceRequest == null || !serviceRequest.TryConvert(masterAddress, out var serviceDefinition))
            {
                return BadRequest(new OperationResult($"The service request is not valid: {serviceRequest}"));
            }

            return Result(serviceRegistry.RegisterService(serviceDefinition));
        }

        [HttpPost]
        [Route(ServiceRegistryRoutes.GetUnregisterRoute)]
        public IActionResult Unregister([FromBody] UnregisterServiceRequest request)
        {
            // The endpoint must be an absolute URI; a relative value such as "/svc" is rejected
            // with 400.
            if (request == null || !Uri.TryCreate(request.Endpoint, UriKind.Absolute, out var endpoint))
            {
                return BadRequest(new OperationResult("The endpoint is not valid."));
            }

            return Result(serviceRegistry.RemoveService(endpoint));
        }

        [HttpPost]
        [Route(ServiceRegistryRoutes.GetMergeRoute)]
        public IActionResult Merge([FromBody] MergeServiceRequest request)
        {
            // A null request or null list is rejected before conversion; a failed conversion is
            // also rejected with the same message.
            if (request?.MergeServices == null || !request.TryConvert(out var services))
            {
                return BadRequest(new OperationResult("No services to merge."));
            }

            return Result(serviceRegistry.MergeServices(services));
        }

        /// <summary>
        /// Sends the services registered here to the registry at the given address, to be merged there.
        /// </summary>
        [HttpPost]
        [Route(ServiceRegistryRoutes.GetCreateMergeRoute)]
        public async Task<IActionResult> CreateAndMerge([FromBody] string remoteServiceRegistryUrl)
        {
            if (string.IsNullOrWhiteSpace(remoteServiceRegistryUrl))
            {
                return BadRequest(new OperationResult("The remote registry address is missing."));
            }

            // Sends a snapshot of every service held here at call time, whichever host registered
            // it.
            var request = new MergeServiceRequest { MergeServices = serviceRegistry.GetServices() };
            using (var response = await PostHelper.PostRequest(ServiceRegistryRoutes.GetURIForMerge(remoteServiceRegistryUrl), request))
            {
                // The remote registry's status code and body are passed back unchanged; the
                // response is disposed only after its body has been read.
                return StatusCode((int)response.StatusCode, await response.Content.ReadAsStringAsync());
            }
        }

        [HttpGet]
        [Route(ServiceRegistryRoutes.GetServiceRoute)]
        public IActionResult GetService(ServiceName? serviceName, OperationType? operationType)
        {
            // When both query values are given, serviceName takes precedence and operationType is
            // ignored.
            if (serviceName.HasValue)
            {
                return Found(serviceRegistry.GetService(serviceName.Value));
            }

            if (operationType.HasValue)
            {
                return Found(serviceRegistry.GetService(operationType.Value));
            }

            // Neither value given returns 400 rather than an empty result.
            return BadRequest(new OperationResult("Give serviceName or operationType."));
        }

        [HttpGet]
        [Route(ServiceRegistryRoutes.GetServiceByUriName)]
        public IActionResult GetServiceByUriName(string uriName)
        {
            return Found(serviceRegistry.GetService(uriName));
        }

        [HttpGet]
        [Route(ServiceRegistryRoutes.GetServiceByOperationType)]
        public IActionResult GetServiceByOperationType(OperationType operationType)
        {
            return Found(serviceRegistry.GetService(operationType));
        }

        /// <summary>
        /// All services, or those of one service name.
        /// </summary>
        [HttpGet]
        [Route(ServiceRegistryRoutes.GetServicesRoute)]
        public IEnumerable<ServiceDefinition> GetServices(ServiceName? serviceName)
        {
            // Without a service name this returns every registered service.
            return serviceName.HasValue ? serviceRegistry.GetServices(serviceName.Value) : serviceRegistry.GetServices();
        }

        /// <summary>
        /// Reaches the same lookup as GetServicesByOperationType, with the operation type taken
        /// from the path instead.
        /// </summary>
        [HttpGet]
        [Route(ServiceRegistryRoutes.GetServicesRoute + "/{operationType}")]
        public IEnumerable<ServiceDefinition> GetServicesWithParam(OperationType operationType)
        {
            return serviceRegistry.GetServices(operationType);
        }

        [HttpGet]
        [Route(ServiceRegistryRoutes.GetServicesByOperationType)]
        public IEnumerable<ServiceDefinition> GetServicesByOperationType(OperationType operationType)
        {
            return serviceRegistry.GetServices(operationType);
        }

        [HttpGet]
        [Route(ServiceRegistryRoutes.GetServicesByEventType)]
        public IEnumerable<ServiceDefinition> GetServicesByEventType(ApplicationEventType eventType)
        {
            return serviceRegistry.GetServices(eventType);
        }

        /// <summary>
        /// Answers the services removed because their hosts did not answer.
        /// </summary>
        [HttpPost]
        [Route(ServiceRegistryRoutes.PurgeDeadServicesRoute)]
        public IEnumerable<ServiceDefinition> PurgeDeadServices()
        {
            // ToList runs the purge's result to completion inside the action and returns it as a
            // fixed list.
            return serviceRegistry.PurgeDeadServices().ToList();
        }

        private IActionResult Found(ServiceDefinition serviceDefinition)
        {
            // A null definition becomes 404 with no body.
            return serviceDefinition == null ? (IActionResult)NotFound() : Ok(serviceDefinition);
        }

        private IActionResult Result(OperationResult result)
        {
            // A failed registry operation returns 400 and still carries the OperationResult as its
            // body.
            return result.SuccessResult ? (IActionResult)Ok(result) : BadRequest(result);
        }
    }
}
