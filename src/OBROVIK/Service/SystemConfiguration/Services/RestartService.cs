/*
 * Sends one POST to the registry host's restart endpoint, asking it to restart the other masters
 * as well, and fails the call when the response is not a success.
 */
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using System.Threading.Tasks;

namespace OBROVIK.Service.SystemConfiguration.Services
{
    /// <summary>
    /// Asks the registry host to restart itself, its processes and the other masters.
    /// </summary>
    public class RestartService : IRestartService
    {
        private readonly IRegistryClient _registryClient;

        public RestartService(IRegistryClient registryClient)
        {
            _registryClient = registryClient;
        }

        public async Task RestartHosts()
        {
            // TrimEnd('/') keeps a base URL that ends in '/' from producing two slashes before
            // service-registry.
            var response = await PostHelper.PostRequest($"{_registryClient.RegistryHostURL.TrimEnd('/')}/service-registry/restart?restartOtherMasters=true");
            response.EnsureSuccessStatusCode();
        }
    }
}
