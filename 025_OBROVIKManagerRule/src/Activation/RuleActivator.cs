using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Rule;
using OBROVIK.Manager.Rule.Service;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Manager.Rule.Activation
{
    /// <summary>
    /// Wires up the rule manager feature and registers it with the service registry.
    /// </summary>
    public class RuleActivator : ServiceActivator
    {
        public override Feature ServiceFeature
        {
            get 
            {
                return Feature.RuleManagement;
            }
        }

        protected override void InitializeInternal(IServiceCollection services)
        {
            // Both are singletons, so one rule service and one data access instance serve every
            // request.
            services.AddSingleton<IRuleService, RuleService>();
            services.AddSingleton<IRuleDataAccess, RuleDataAccess>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Must match the UriName given by RuleManagerServiceDescriptor.
            RegisterService("rule-service", ServiceName.RuleManager);
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
