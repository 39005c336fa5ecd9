using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Options;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.Scheduler.Environment.Abstract;

namespace OBROVIK.Utility.Scheduler.Environment
{
    /// <summary>
    /// The one clustered scheduler of a process, over the database and the Quartz settings of the
    /// host's AppSettings; the activators that schedule jobs each add it, the first one counts.
    /// </summary>
    public static class ClusteredSchedulerRegistration
    {
        public static IServiceCollection AddClusteredScheduler(this IServiceCollection services)
        {
            services.TryAddSingleton<IClusteredScheduler>(provider =>
            {
                var settings = provider.GetRequiredService<IOptions<AppSettings>>().Value;
                return new ClusteredScheduler(settings.ConnectionString, settings.QuartzSettings);
            });
            return services;
        }
    }
}
