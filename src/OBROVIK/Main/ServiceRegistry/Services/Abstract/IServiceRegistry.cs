using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System;
using System.Collections.Generic;

namespace OBROVIK.Main.ServiceRegistry.Services.Abstract
{
    /// <summary>
    /// Service Registry interface for centralized service visibility.
    /// Stores ServiceDefinition objects that complement DI Container capabilities.
    /// </summary>
    public interface IServiceRegistry
    {
        #region Query Methods

        /// <summary>
        /// Get all registered service definitions.
        /// </summary>
        IEnumerable<ServiceDefinition> GetServices();

        /// <summary>
        /// Get service definitions for a specific ServiceName category.
        /// </summary>
        IEnumerable<ServiceDefinition> GetServices(ServiceName serviceName);

        /// <summary>
        /// Get service definitions by URI name.
        /// </summary>
        IEnumerable<ServiceDefinition> GetServices(string uriName);

        /// <summary>
        /// Get a specific service definition (returns null if not found).
        /// </summary>
        ServiceDefinition? GetService(ServiceName serviceName);

        /// <summary>
        /// Get a specific service definition by URI name (returns null if not found).
        /// </summary>
        ServiceDefinition? GetService(string uriName);

        #endregion

        #region Event-Based Lookup

        /// <summary>
        /// Get services that subscribe to a specific event type.
        /// </summary>
        IEnumerable<ServiceDefinition> GetServices(ApplicationEventType eventType);

        /// <summary>
        /// Get services that can handle a specific operation type.
        /// </summary>
        IEnumerable<ServiceDefinition> GetServices(OperationType operationType);

        /// <summary>
        /// Get a service definition by operation type (returns null if not found).
        /// </summary>
        ServiceDefinition? GetService(OperationType operationType);

        #endregion

        #region Mutation Methods

        /// <summary>
        /// Register a single service definition.
        /// </summary>
        OperationResult RegisterService(ServiceDefinition serviceDefinition);

        /// <summary>
        /// Merge multiple service definitions.
        /// </summary>
        OperationResult MergeServices(IEnumerable<ServiceDefinition> serviceDefinitions);

        /// <summary>
        /// Remove a service by endpoint URI.
        /// </summary>
        OperationResult RemoveService(Uri enpoint);

        #endregion

        #region Cross-ENV Peer Status Updates

        /// <summary>
        /// Get all Master peer service endpoint URIs from the registry.
        /// </summary>
        List<Uri> GetMastersUris();

        #endregion

        /// <summary>
        /// Purge all dead services from the registry.
        /// </summary>
        IEnumerable<ServiceDefinition> PurgeDeadServices();
    }
}
