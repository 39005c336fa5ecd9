/*
 * Registers the process controller feature's services as singletons, ProcessFactory for
 * IProcessController and Watchdog for IWatchdog; activation and shutdown do nothing.
 */
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Main.ProcessController.Activation;

public class ProcessControllerActivator : ServiceActivator
{
    public override Feature ServiceFeature => Feature.ProcessController;

    protected override void InitializeInternal(IServiceCollection services)
    {
        services.AddSingleton<IProcessController, ProcessFactory>();
        // Because both are singletons, Watchdog gets the same ProcessFactory instance through its
        // constructor.
        services.AddSingleton<IWatchdog, Watchdog>();
    }

    protected override void ActivateInternal(IDependencyInjection dependencyContainer)
    {
    }

    protected override void ShutdownInternal()
    {
    }
}
