/*
 * Queries a service registry over HTTP for service definitions, by operation type, service name,
 * application event type or URI name, and asks the registry to merge another registry into it or
 * to purge dead services. Each method builds its route from the registry host URL through
 * ServiceRegistryRoutes and sends it with PostHelper. Each method logs and rethrows any failure.
 * Single-service lookups by ServiceName or by URI name are cached in two concurrent dictionaries
 * and retried up to three times, 200 ms apart. Every other call goes to the registry each time.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.Ioc.Log;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OBROVIK.Utility.Communication.Clients;

public class RegistryClient : IRegistryClient
{
    public string RegistryHostURL => _registryHostURL;
    /// <summary>
    /// The only constructor always overwrites this default. The field is protected, so derived
    /// types can also read or replace it.
    /// </summary>
    protected string _registryHostURL = "http://localhost:9595";

    /// <summary>
    /// The logger is static, so all instances share one logger, created when the type is first
    /// used.
    /// </summary>
    private static ILogger _logger = Logger.LoggerFactory.CreateLogger("RegistryClient");

    /// <summary>
    /// Filled only by GetService(string), and nothing in the class removes entries. A registration
    /// that changes after it is cached stays stale for the life of this instance. String keys use
    /// the default case-sensitive comparison.
    /// </summary>
    private readonly ConcurrentDictionary<String, ServiceDefinition> _uriServices = new();
    /// <summary>
    /// Filled only by GetService(ServiceName) and never cleared, with the same staleness as the
    /// URI-name cache.
    /// </summary>
    private readonly ConcurrentDictionary<ServiceName, ServiceDefinition> _services = new();

    public RegistryClient(string registryHostURL)
    {
        // Empty and whitespace-only URLs are rejected too, yet they still raise
        // ArgumentNullException.
        if (string.IsNullOrWhiteSpace(registryHostURL))
        {
            throw new ArgumentNullException(nameof(registryHostURL));
        }

        _registryHostURL = registryHostURL;
    }

    /// <summary>
    /// This lookup has no caching and no retry. The enum travels as its ToString text under the
    /// "operationType" query key, on the same route that the ServiceName lookup uses with a
    /// "serviceName" key.
    /// </summary>
    public async Task<ServiceDefinition> GetService(OperationType operationType)
    {
        try
        {
            var response = await PostHelper
              .GetRequestParams<ServiceDefinition>(
                  ServiceRegistryRoutes.GetServiceURI(_registryHostURL),
                  new Dictionary<string, string>
                  {
                        {"operationType", operationType.ToString()}
                  })
              .ConfigureAwait(false);

            return response;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"GetService: Exception occured for OperationType: {operationType}");
            // A bare throw keeps the original stack trace, so callers still see the failure after
            // it has been logged.
            throw;
        }
    }

    /// <summary>
    /// Returns every definition the registry matches for the operation type, fetched fresh on each
    /// call.
    /// </summary>
    public async Task<IEnumerable<ServiceDefinition>> GetServices(OperationType operationType)
    {
        try
        {
            var response = await PostHelper
                .GetRequestParams<IEnumerable<ServiceDefinition>>(
                    ServiceRegistryRoutes.GetServicesByOperationTypeUrl(_registryHostURL),
                    new Dictionary<string, string>
                    {
                        {"operationType", operationType.ToString()}
                    })
                .ConfigureAwait(false);

            return response;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"GetServices: Exception occured for OperationType: {operationType}");
            throw;
        }
    }

    public async Task<ServiceDefinition> GetService(ServiceName serviceName)
    {
        // Holds the attempts remaining, counting down 3, 2, 1. The value 3 therefore marks the
        // first attempt.
        int retryCount = 3;

        // A cache hit returns without any network call or delay.
        if (_services.TryGetValue(serviceName, out ServiceDefinition? serviceDefinition))
        {
            return serviceDefinition;
        }

        while (true)
        {
            // The pause comes only before the second and third attempts, so a first-try success
            // costs no delay.
            if (retryCount != 3)
            {
                await Task.Delay(200).ConfigureAwait(false);
            }

            try
            {
                var serviceDef = await PostHelper
                        .GetRequestParams<ServiceDefinition>(
                           ServiceRegistryRoutes.GetServiceURI(_registryHostURL),
                            new Dictionary<string, string>
                            {
                                { "serviceName", serviceName.ToString() }
                            })
                        .ConfigureAwait(false);

                // A null response counts as not found. It is logged, not cached, and leads to
                // another attempt.
                if (serviceDef == null)
                {
                    _logger.LogError($"GetService by ServiceName: {serviceName.ToString()} was not found. ( {retryCount} attempt)");
                }
                else
                {
                    // If a concurrent caller has already cached this name, TryAdd keeps that
                    // entry, and this call still returns its own result.
                    _services.TryAdd(serviceName, serviceDef);
                    return serviceDef;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"GetService by ServiceName: {serviceName.ToString()} ({retryCount} attempt)");
                // Exceptions on the first two attempts are logged and swallowed. Only a failure on
                // the last attempt reaches the caller.
                if (retryCount == 1)
                {
                    throw;
                }
            }

            // Trace with three null responses: retryCount goes 3→2, then 2→1, then 1→0, so the
            // method returns null after three requests and two 200 ms pauses.
            if (--retryCount <= 0)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Lists all definitions for the name through the plural route. Unlike the single lookup, it
    /// neither caches nor retries.
    /// </summary>
    public async Task<IEnumerable<ServiceDefinition>> GetServices(ServiceName serviceName)
    {
        try
        {
            var response = await PostHelper
                .GetRequestParams<IEnumerable<ServiceDefinition>>(
                    ServiceRegistryRoutes.GetServicesURI(_registryHostURL),
                    new Dictionary<string, string>
                    {
                        {"serviceName", serviceName.ToString()}
                    })
                .ConfigureAwait(false);

            return response;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"GetService by ServiceName: " + serviceName.ToString());
            throw;
        }
    }

    /// <summary>
    /// Posts the remote registry URL as the body to this host's merge route. It returns the string
    /// form of whatever PostRequest gives back.
    /// </summary>
    public async Task<string> MergeServicesInto(string remoteServiceRegistryUrl)
    {
        try
        {
            var response = await PostHelper.PostRequest(
                ServiceRegistryRoutes.GetCreateMergeRouteUrl(_registryHostURL),
                remoteServiceRegistryUrl)
                .ConfigureAwait(false);

            return response.ToString();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"MergeServicesInto: Remote Service Registry Url: {remoteServiceRegistryUrl}");
            throw;
        }
    }

    /// <summary>
    /// Sends the event type's ToString text under the "eventType" key. The result is not cached.
    /// </summary>
    public async Task<IEnumerable<ServiceDefinition>> GetServices(ApplicationEventType applicationEventType)
    {
        try
        {
            var response = await PostHelper
                .GetRequestParams<IEnumerable<ServiceDefinition>>(
                    ServiceRegistryRoutes.GetServicesByEventTypeUrl(_registryHostURL),
                    new Dictionary<string, string>
                    {
                        {"eventType", applicationEventType.ToString()}
                    })
                .ConfigureAwait(false);

            return response;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"GetService by ApplicationEventType: {applicationEventType.ToString() }");
            throw;
        }
    }

    /// <summary>
    /// Mirrors GetService(ServiceName): three attempts, a 200 ms pause between them, a null result
    /// after three not-found replies, and a rethrow only on the last failed attempt. The difference
    /// is that the raw string is sent as "uriName" and results are cached in _uriServices.
    /// </summary>
    public async Task<ServiceDefinition> GetService(string UriServiceName)
    {
        int retryCount = 3;

        if (_uriServices.TryGetValue(UriServiceName, out ServiceDefinition? serviceDefinition))
        {
            return serviceDefinition;
        }

        while (true)
        {
            if (retryCount != 3)
            {
                await Task.Delay(200).ConfigureAwait(false);
            }

            try
            {
                var serviceDef = await PostHelper
                        .GetRequestParams<ServiceDefinition>(
                           ServiceRegistryRoutes.GetServiceByUriNameUrl(_registryHostURL),
                            new Dictionary<string, string>
                            {
                                {"uriName", UriServiceName}
                            })
                        .ConfigureAwait(false);

                if (serviceDef == null)
                {
                    _logger.LogError($"GetService by Uri: {UriServiceName} was not found. ( {retryCount} attempt)");
                }
                else
                {
                    _uriServices.TryAdd(UriServiceName, serviceDef);
                    return serviceDef;
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, $"GetService by Uri: {UriServiceName} ({retryCount} attempt)");
                if (retryCount == 1)
                {
                    throw;
                }
            }

            if (--retryCount <= 0)
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Posts to the purge route with no body and discards the reply. Completion only means the
    /// request did not throw.
    /// </summary>
    public async Task PurgeDeadServices()
    {
        try
        {
            await PostHelper.PostRequest(ServiceRegistryRoutes.PurgeDeadServicesRouteUrl(_registryHostURL))
                .ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, $"PurgeDeadServices: Exception occured...");
            throw;
        }
    }
}
