/*
 * Asks the registry client for the polling manager's endpoint, builds the scheduling route on it
 * and posts the request as JSON through PostHelper. The response body is then read as the new task
 * id.
 */
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using System;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Clients
{
    /// <summary>
    /// _registryClient comes from BaseManagerClient.
    /// </summary>
    public class PollingManagerClient : BaseManagerClient, IPollingManagerClient
    {
        public PollingManagerClient(IRegistryClient registryClient) : base(registryClient)
        {
        }

        /// <summary>
        /// The polling manager answers with the id of the task it scheduled, a bare integer.
        /// </summary>
        public async Task<int> ScheduleTask(ScheduleTaskRequest request)
        {
            // The endpoint is looked up again on every call and is not cached here.
            var service = await _registryClient.GetService(ServiceName.PollingManager).ConfigureAwait(false);
            var url = PollingRoutes.TaskRouteHelper(service.ServiceEndpoint.ToString(), PollingRoutes.SchedulePollingTask);

            // The status code is not checked first. A body that is not an integer, an empty one
            // included, makes Convert.ToInt32 throw FormatException.
            return Convert.ToInt32(await (await PostHelper.PostRequest(url, request).ConfigureAwait(false)).Content.ReadAsStringAsync().ConfigureAwait(false));
        }
    }
}
