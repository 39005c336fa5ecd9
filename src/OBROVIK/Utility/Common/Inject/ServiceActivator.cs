/*
 * Defines an abstract base for pluggable services, driven in the order Initialize, Activate,
 * Shutdown. Initialize checks and stores the service's own host URL and the registry host URL,
 * then runs the subclass's InitializeInternal against the service collection. Activate reads the
 * feature state provider from the container and skips a disabled feature before ActivateInternal
 * runs. Each of the three public steps catches any exception, prints it in red to the console and
 * logs it, so a failing subclass does not stop its caller. The RegisterService overloads post a
 * registration to the registry and need Initialize to have set both URLs first.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Utility.Common.Inject
{
    public abstract class ServiceActivator
    {
        private string _selfHostUrl;
        private string _registryHostUrl;

        /// <summary>
        /// One static logger is shared by every subclass and its category is ServiceActivator, so
        /// each message adds GetType().Name to tell the subclasses apart.
        /// </summary>
        static private Microsoft.Extensions.Logging.ILogger<ServiceActivator> logger = Logger.Create<ServiceActivator>();

        /// <summary>
        /// Only Initialize assigns these, through the private setters; until then both are null.
        /// </summary>
        protected string SelfHostURL { get { return _selfHostUrl; } private set { _selfHostUrl = value; } }
        protected string RegistryHostURL { get { return _registryHostUrl; } private set { _registryHostUrl = value; } }

        public void Initialize(IServiceCollection services, string selfHostURL, string registryHostURL)
        {
            if (services == null)
            {
                throw new ArgumentNullException("services");
            }
            if (String.IsNullOrWhiteSpace(selfHostURL))
            {
                throw new ArgumentException("selfHostURL");
            }
            if (String.IsNullOrWhiteSpace(registryHostURL))
            {
                throw new ArgumentException("registryHostURL");
            }

            // The URLs are stored before InitializeInternal runs, so a subclass can call
            // RegisterService from inside it.
            SelfHostURL = selfHostURL;
            RegistryHostURL = registryHostURL;

            try
            {
                InitializeInternal(services);
            }
            catch (Exception exception)
            {
                // The previous colour is saved and put back so that only this one line is printed
                // in red.
                var color = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("Exception has happened during the initialization " + GetType().Name + " - " + exception.Message);
                Console.ForegroundColor = color;
                // The exception is swallowed: Initialize returns normally and the stored URLs stay
                // set even when the subclass failed.
                logger.LogError("Initialize " + GetType().Name + " - " + exception.Message, exception);
            }
        }
        public void Activate(IDependencyInjection dependencyContainer)
        {
            try
            {
                var featureStateProvider = dependencyContainer.Get<IFeatureStateProvider>();
                // With no provider in the container there is no gating and activation goes ahead;
                // only a provider that reports ServiceFeature as disabled skips ActivateInternal.
                if (featureStateProvider != null && !featureStateProvider.IsFeatureEnabled(this.ServiceFeature))
                {
                    logger.LogInformation("Feature is not available in this configuration: " + GetType().Name);
                    return;
                }

                logger.LogInformation("Activating " + GetType().Name + " ...");
                ActivateInternal(dependencyContainer);
            }
            catch (Exception exception)
            {
                var color = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("Exception has happened during the activation " + GetType().Name + " - " + exception.Message);
                Console.ForegroundColor = color;
                logger.LogError("Activate " + GetType().Name + " - " + exception.Message, exception);
            }
        }
        public void Shutdown()
        {
            try
            {
                logger.LogInformation("Shutting down " + GetType().Name + " ...");
                ShutdownInternal();
            }
            catch (Exception exception)
            {
                var color = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.Red;
                Console.WriteLine("Exception has happened during the shutdown " + GetType().Name + " - " + exception.Message);
                Console.ForegroundColor = color;
                logger.LogError("Shutdown " + GetType().Name + " - " + exception.Message, exception);
            }
        }
        /// <summary>
        /// Read by Activate to decide whether this service runs in the current configuration.
        /// </summary>
        public abstract FeatureSupport.Feature ServiceFeature { get; }

        protected abstract void InitializeInternal(IServiceCollection services);
        protected abstract void ActivateInternal(IDependencyInjection dependencyContainer);
        protected abstract void ShutdownInternal();

        /// <summary>
        /// Unlike the lifecycle methods, failures here are logged and rethrown; when called from
        /// InitializeInternal they end up in Initialize's handler.
        /// </summary>
        protected void RegisterService(String serviceBaseRoute, ServiceName name, OperationType[] operationTypes,
            ApplicationEventType[] applicationEvents)
        {
            if (String.IsNullOrWhiteSpace(serviceBaseRoute))
            {
                throw new ArgumentOutOfRangeException("serviceBaseRoute", "ServiceBaseRoute could not be null or empty");
            }

            // Joins the host URL and the route; SelfHostURL must already be set by Initialize.
            string serviceEndpoint = CorrelateEndpointUrl(SelfHostURL, serviceBaseRoute);
            try
            {
                var serviceRequest = new ServiceRequest()
                {
                    ServiceEndpoint = serviceEndpoint,
                    ServiceName = name,
                    OperationTypes = operationTypes,
                    ExpectedEvents = applicationEvents,
                    UriName = serviceBaseRoute
                };

                // Result blocks until the post completes, and the response is discarded; a faulted
                // task surfaces here as an AggregateException.
                _ = PostHelper.PostRequest(ServiceRegistryRoutes.GetUrlForRegistration(RegistryHostURL), serviceRequest).Result;
            }
            catch (Exception exception)
            {
                logger.LogError($"RegisterService {name} - {exception.Message}", exception);
                throw;
            }
        }

        /// <summary>
        /// Each shorter overload passes null for the arrays it leaves out.
        /// </summary>
        protected void RegisterService(String serviceBaseRoute, ServiceName name,
            ApplicationEventType[] applicationEvents)
        {
            RegisterService(serviceBaseRoute, name, null, applicationEvents);
        }

        protected void RegisterService(String serviceBaseRoute, ServiceName name,
            OperationType[] types)
        {
            RegisterService(serviceBaseRoute, name, types, null);
        }

        protected void RegisterService(String serviceBaseRoute, ServiceName name)
        {
            RegisterService(serviceBaseRoute, name, null, null);
        }

        private static string CorrelateEndpointUrl(string selfHost, string serviceBaseRoute)
        {
            return selfHost[selfHost.Length - 1] == '/' ? $"{selfHost}{serviceBaseRoute}" : $"{selfHost}/{serviceBaseRoute}";
        }
    }
}
