using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Polling;
using OBROVIK.Manager.Polling.Scheduler;
using OBROVIK.Manager.Polling.Scheduler.Abstract;
using OBROVIK.Manager.Polling.Service;
using OBROVIK.Manager.Polling.Service.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Manager.Polling.Activation
{
    public class PollingActivator : ServiceActivator
    {
        public override Feature ServiceFeature { get { return Feature.Polling; } }

        protected override void InitializeInternal(IServiceCollection services)
        {
            // All three are singletons, so scheduler, service and data access state is shared
            // across requests and job runs.
            services.AddSingleton<IPollingScheduler, PollingScheduler>();
            services.AddSingleton<IPollingService, PollingService>();
            services.AddSingleton<IPollingDataAccess, PollingDataAccess>();
        }

        /// <summary>
        /// There is nothing to release on shutdown.
        /// </summary>
        protected override void ShutdownInternal()
        {
        }
    }
}
