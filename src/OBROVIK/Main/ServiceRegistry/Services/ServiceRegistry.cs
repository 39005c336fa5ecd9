/*
 * Holds the registered service definitions in a list that every method reads and writes only under
 * lockObj. Lookups copy their matches out under the lock, so callers enumerate a snapshot that
 * later registrations cannot change, and single-result lookups take the first match in list order.
 * RegisterService and MergeServices key each definition by its endpoint. PurgeDeadServices probes
 * the check-alive route of every host through one shared HttpClient outside the lock, then removes
 * the services of the hosts that failed.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Main.ServiceRegistry.Services.Abstract;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

namespace OBROVIK.Main.ServiceRegistry.Services
{
    /// <summary>
    /// Keeps the registered service definitions in memory behind one lock; a service is known by its
    /// endpoint, so registering the same endpoint again replaces the old definition.
    /// </summary>
    public class ServiceRegistry : IServiceRegistry
    {
        /// <summary>
        /// Route that every host answers while it is alive.
        /// </summary>
        private const string CheckAliveRoute = "service-registry/check-alive";

        private static readonly ILogger<ServiceRegistry> Logger = Utility.Common.Log.Logger.Create<ServiceRegistry>();

        /// <summary>
        /// Shared by all probes. The 5-second timeout bounds each request, and hosts are probed one
        /// after another, so a purge that finds three silent hosts can wait about 15 seconds.
        /// </summary>
        private static readonly HttpClient AliveClient = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };

        private readonly object lockObj = new object();

        /// <summary>
        /// AddOrReplace removes and then appends, so a re-registered service moves to the end and
        /// loses its place for the FirstOrDefault lookups.
        /// </summary>
        private readonly List<ServiceDefinition> services = new List<ServiceDefinition>();

        public IEnumerable<ServiceDefinition> GetServices()
        {
            return Find(s => true);
        }

        public IEnumerable<ServiceDefinition> GetServices(ServiceName serviceName)
        {
            return Find(s => s.ServiceName == serviceName);
        }

        public IEnumerable<ServiceDefinition> GetServices(string uriName)
        {
            // Case-insensitive, so "Task-Service" finds a service registered as "task-service".
            return Find(s => string.Equals(s.UriName, uriName, StringComparison.OrdinalIgnoreCase));
        }

        public ServiceDefinition? GetService(ServiceName serviceName)
        {
            // With several services of one name, this is the one registered earliest and not
            // re-registered since.
            return GetServices(serviceName).FirstOrDefault();
        }

        public ServiceDefinition? GetService(string uriName)
        {
            return GetServices(uriName).FirstOrDefault();
        }

        public IEnumerable<ServiceDefinition> GetServices(ApplicationEventType eventType)
        {
            return Find(s => s.ExpectedEvents != null && s.ExpectedEvents.Contains(eventType));
        }

        public IEnumerable<ServiceDefinition> GetServices(OperationType operationType)
        {
            return Find(s => s.OperationTypes != null && s.OperationTypes.Contains(operationType));
        }

        public ServiceDefinition? GetService(OperationType operationType)
        {
            return GetServices(operationType).FirstOrDefault();
        }

        public OperationResult RegisterService(ServiceDefinition serviceDefinition)
        {
            if (serviceDefinition == null)
            {
                return new OperationResult("The service definition is missing.");
            }

            if (serviceDefinition.ServiceEndpoint == null)
            {
                return new OperationResult($"The service {serviceDefinition.ServiceName} has no endpoint.");
            }

            lock (lockObj)
            {
                // Removal and append happen under one lock, so no reader sees the endpoint missing
                // in between.
                AddOrReplace(serviceDefinition);
            }

            Logger.LogDebug($"Registered service: {serviceDefinition}");
            return new OperationResult();
        }

        public OperationResult MergeServices(IEnumerable<ServiceDefinition> serviceDefinitions)
        {
            if (serviceDefinitions == null)
            {
                return new OperationResult("No service definitions to merge.");
            }

            // Null entries and entries without an endpoint are dropped without an error. The input
            // is enumerated once, before the lock is taken. If two entries share an endpoint, the
            // later one wins.
            var valid = serviceDefinitions.Where(s => s != null && s.ServiceEndpoint != null).ToList();
            lock (lockObj)
            {
                foreach (var serviceDefinition in valid)
                {
                    AddOrReplace(serviceDefinition);
                }
            }

            Logger.LogDebug($"Merged {valid.Count} services.");
            return new OperationResult();
        }

        public OperationResult RemoveService(Uri enpoint)
        {
            if (enpoint == null)
            {
                return new OperationResult("The endpoint is missing.");
            }

            int removed;
            lock (lockObj)
            {
                // Uri's == compares the addresses by value, not by reference.
                removed = services.RemoveAll(s => s.ServiceEndpoint == enpoint);
            }

            return removed > 0
                ? new OperationResult()
                : new OperationResult($"No service is registered at {enpoint}.");
        }

        public List<Uri> GetMastersUris()
        {
            lock (lockObj)
            {
                // Several services behind one master give one entry, and services without a master
                // add none.
                return services.Where(s => s.MasterAddress != null).Select(s => s.MasterAddress).Distinct().ToList();
            }
        }

        /// <summary>
        /// Asks each host once whether it is alive and removes every service of a host that does not
        /// answer; returns the removed services.
        /// </summary>
        public IEnumerable<ServiceDefinition> PurgeDeadServices()
        {
            var hosts = GetServices().Select(s => s.ServiceEndpoint.GetLeftPart(UriPartial.Authority)).Distinct().ToList();
            var deadHosts = hosts.Where(host => !IsAlive(host)).ToList();
            if (deadHosts.Count == 0)
            {
                return new List<ServiceDefinition>();
            }

            List<ServiceDefinition> dead;
            lock (lockObj)
            {
                // Matched against the current list rather than the snapshot, so a service
                // registered on a dead host during the probes is removed too.
                dead = services.Where(s => deadHosts.Contains(s.ServiceEndpoint.GetLeftPart(UriPartial.Authority))).ToList();
                services.RemoveAll(s => dead.Contains(s));
            }

            foreach (var service in dead)
            {
                Logger.LogInformation($"Purged dead service: {service}");
            }

            return dead;
        }

        private static bool IsAlive(string host)
        {
            try
            {
                using (var response = AliveClient.GetAsync($"{host}/{CheckAliveRoute}").Result)
                {
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception ex)
            {
                // A timeout, a refused connection or any other failure counts as dead instead of
                // aborting the purge.
                Logger.LogDebug($"Host {host} does not answer: {ex.Message}");
                return false;
            }
        }

        private List<ServiceDefinition> Find(Func<ServiceDefinition, bool> predicate)
        {
            lock (lockObj)
            {
                // ToList runs inside the lock, so the predicate never sees the list while a writer
                // changes it.
                return services.Where(predicate).ToList();
            }
        }

        private void AddOrReplace(ServiceDefinition serviceDefinition)
        {
            // Callers must hold lockObj.
            services.RemoveAll(s => s.ServiceEndpoint == serviceDefinition.ServiceEndpoint);
            services.Add(serviceDefinition);
        }
    }
}
