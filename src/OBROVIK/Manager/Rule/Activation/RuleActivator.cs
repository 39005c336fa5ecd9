/*
 * Plugs rule management into the host. InitializeInternal registers the rule service, data access,
 * factories, scheduler, task manager client and localizer as singletons. ActivateInternal then
 * registers the service and asks the rule scheduler to schedule the rule job. Only when that call
 * returns a non-empty string does it create the three built-in rules, each scheduling its own
 * task. A rule whose creation throws is logged, and the loop moves on to the next rule.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.Scheduler.Environment;
using Microsoft.Extensions.Logging;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Rule;
using OBROVIK.DataAccess.Data.Common;
using OBROVIK.Manager.Rule.Factory;
using OBROVIK.Manager.Rule.Rules;
using OBROVIK.Manager.Rule.Scheduler;
using OBROVIK.Manager.Rule.Scheduler.Abstract;
using OBROVIK.Manager.Rule.Service;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Common.Email;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Manager.Rule.Activation
{
    public class RuleActivator : ServiceActivator
    {
        public override Feature ServiceFeature
        {
            get 
            {
                return Feature.RuleManagement;
            }
        }

        /// <summary>
        /// Every type is registered as a singleton, so one instance of each is shared for the life
        /// of the process.
        /// </summary>
        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddSingleton<IRuleService, RuleService>();
            services.AddSingleton<IRuleDataAccess, RuleDataAccess>();
            services.AddSingleton<IEventModelFactory, EventModelFactory>();
            services.AddSingleton<IEventHandlerFactory, EventHandlerFactory>();
            services.AddSingleton<IRuleScheduler, RuleScheduler>();
            services.AddClusteredScheduler();
            services.AddSingleton<ICommonDataAccess, CommonDataAccess>();
            services.AddSingleton<ITaskManagerClient, TaskManagerClient>();
            services.AddSingleton<ILocalizer, Localizer>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // Uses the same route name and service name that RuleManagerServiceDescriptor reports.
            RegisterService("rule-service", ServiceName.RuleManager);
            // The first activation on a database, the one that schedules the rule job, also
            // creates the tasks of the rules.
            if (string.IsNullOrEmpty(dependencyContainer.Get<IRuleScheduler>().ScheduleRuleJob()))
            {
                return;
            }

            // The rules are constructed while the array is built, before any try starts. An
            // exception from a BaseRule constructor, such as the localizer lookup failing, is
            // therefore not caught here and ends activation.
            foreach (var rule in new BaseRule[] { new EcoPrintRule(), new SleepTimerRule(), new EnhancedWSDRule() })
            {
                try
                {
                    // Create blocks until the task manager client has answered the schedule
                    // request.
                    rule.Create();
                }
                catch (Exception exception)
                {
                    // Logs and continues, so one failing rule does not stop the remaining rules
                    // from being created.
                    dependencyContainer.Get<ILogger<RuleActivator>>().LogError($"{rule.GetType().Name}.Create() failed: {exception}");
                }
            }
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
