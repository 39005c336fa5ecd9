/*
 * Declares registry lookups that return one service definition or a collection of them, keyed by
 * operation type, service name, a URI service name string or application event type, plus
 * asynchronous merge and purge calls.
 */
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Clients.Abstract
{
    public interface IRegistryClient
    {
        /// <summary>
        /// The only synchronous member, exposing the registry host address as a plain string.
        /// </summary>
        string RegistryHostURL { get; }
        Task<ServiceDefinition> GetService(OperationType operationType);
        Task<ServiceDefinition> GetService(ServiceName serviceName);
        Task<ServiceDefinition> GetService(string UriServiceName);
        Task<IEnumerable<ServiceDefinition>> GetServices(OperationType operationType);
        Task<IEnumerable<ServiceDefinition>> GetServices(ApplicationEventType applicationEventType);
        Task<IEnumerable<ServiceDefinition>> GetServices(ServiceName serviceName);
        Task<string> MergeServicesInto(string remoteServiceRegistryUrl);
        Task PurgeDeadServices();
    }
}
