/*
 * Sends application events and device property changes to the rule manager service, and returns
 * that service's address. Each method first asks the registry client held by the base class for
 * the rule manager's service definition, so the endpoint is looked up again on every call. The
 * reporting methods then build a route from that endpoint and post the request through PostHelper.
 */
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.RuleManager;
using OBROVIK.Utility.DomainModel.Service;
using System;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Clients
{
    public class RuleManagerClient : BaseManagerClient, IRuleManagerClient
    {
        public RuleManagerClient
            (IRegistryClient registryClient) : base(registryClient)
        { 
        }

        public async Task ReportEvent(ApplicationEvent request)
        {
            var serviceDefinition = await _registryClient.GetService(ServiceName.RuleManager).ConfigureAwait(false);
           
            // No device is involved here, so null goes where the other methods pass a route value.
            await PostHelper.PostRequest(RuleRoutes.TaskRouteHelper(serviceDefinition.ServiceEndpoint.ToString(), "events/report", null), request).ConfigureAwait(false);
        }

        public async Task ReportPropertyChanged(string deviceId,  PropertyEvent request)
        {
            var serviceDefinition = await _registryClient.GetService(ServiceName.RuleManager).ConfigureAwait(false);

            // The route template and deviceId are passed separately; TaskRouteHelper receives both
            // to build the final path.
            await PostHelper.PostRequest(RuleRoutes.TaskRouteHelper(serviceDefinition.ServiceEndpoint.ToString(), "properties/report-changed/{deviceId}", deviceId), request).ConfigureAwait(false);
        }

        public async Task ReportAccountCounterPropertyChanged(string deviceId, AccountCounterPropertyEvent request)
        {
            var serviceDefinition = await _registryClient.GetService(ServiceName.RuleManager).ConfigureAwait(false);

            await PostHelper.PostRequest(RuleRoutes.TaskRouteHelper(serviceDefinition.ServiceEndpoint.ToString(), "properties/report-account-counter-changed/{deviceId}", deviceId), request).ConfigureAwait(false);
        }

        /// <summary>
        /// Returns the endpoint without sending any request to the rule manager.
        /// </summary>
        public async Task<Uri> GetServiceEndpoint()
        {
            var serviceDefinition = await _registryClient.GetService(ServiceName.RuleManager).ConfigureAwait(false);

            return serviceDefinition.ServiceEndpoint;
        }
    }
}
