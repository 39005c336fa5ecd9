/*
 * Contract for restarting the hosts; the returned task completes asynchronously.
 */
using System.Threading.Tasks;

namespace OBROVIK.Service.SystemConfiguration.Services.Abstract
{
    public interface IRestartService
    {
        Task RestartHosts();
    }
}
