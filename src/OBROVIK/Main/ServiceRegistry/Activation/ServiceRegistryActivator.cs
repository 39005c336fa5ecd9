using System;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;

using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Communication;
using OBROVIK.Utility.Ioc;

using OBROVIK.Utility.Common.Inject;
using OBROVIK.Main.ServiceRegistry.Services;
using OBROVIK.Main.ServiceRegistry.Services.Abstract;

namespace OBROVIK.Main.ServiceRegistry.Activation
{
    /// <summary>
    /// Activator for the ServiceRegistry component.
    /// Registers IServiceRegistry as a singleton for centralized service tracking.
    /// </summary>
    public class ServiceRegistryActivator : ServiceActivator
    {
        /// <summary>
        /// Ties this activator to the ServiceRegistry feature. IServiceRegistry is registered below
        /// as a singleton so that every consumer shares one registry. A scoped or transient
        /// registration would hand each scope or resolution its own instance, and services
        /// registered through one would not be visible through another.
        /// </summary>
        public override Feature ServiceFeature => Feature.ServiceRegistry;

        /// <summary>
        /// Register ServiceRegistry services in DI container.
        /// </summary>
        protected override void InitializeInternal(IServiceCollection services)
        {
            // Register ServiceRegistry as singleton
            services.AddSingleton<IServiceRegistry, Services.ServiceRegistry>();
        }

        /// <summary>
        /// Activation phase. Nothing needs to be done here.
        /// </summary>
        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
        }
        
        /// <summary>
        /// Cleanup during service shutdown. Nothing needs to be done here.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
