using Microsoft.Extensions.DependencyInjection;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.DataAccess.Data.Common;
using OBROVIK.DataAccess.Data.Task;
using OBROVIK.Manager.Task.Scheduler.Abstract;
using OBROVIK.Manager.Task.Service;
using OBROVIK.Manager.Task.Service.Abstract;
using OBROVIK.Utility.Common.Inject;
using OBROVIK.Utility.Communication.Clients;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Scheduler.Environment;
using OBROVIK.Utility.Scheduler.Environment.Abstract;

namespace OBROVIK.Manager.Task.Activation
{
    /// <summary>
    /// Starts the task manager: its service under "task-service", the Quartz schedulers its jobs run on (the
    /// profile's quartz settings), the recurring cleanup of old tasks, and the loops that fail
    /// timed-out operations and notify the workers again of refused ones. Tasks left active by the last run are closed.
    /// </summary>
    public class TaskManagerActivator : ServiceActivator
    {
        public override Feature ServiceFeature => Feature.TaskManagement;

        protected override void InitializeInternal(IServiceCollection services)
        {
            services.AddClusteredScheduler();
            services.AddSingleton<ITaskScheduler, Scheduler.TaskScheduler>();
            services.AddSingleton<ITaskValuesConverter, TaskValuesConverter>();
            services.AddSingleton<ITaskService, TaskService>();
            services.AddSingleton<ITaskDataAccess, TaskDataAccess>();
            services.AddSingleton<ICommonDataAccess, CommonDataAccess>();
            services.AddSingleton<IRuleManagerClient, RuleManagerClient>();
        }

        protected override void ActivateInternal(IDependencyInjection dependencyContainer)
        {
            // The same name as TaskManagerServiceDescriptor.UriName, the route of TaskManagerController.
            RegisterService("task-service", ServiceName.TaskManager);

            dependencyContainer.Get<IClusteredScheduler>().Start();
            new Thread(TaskService.RunOperationMonitorLoop) { IsBackground = true }.Start();
            new Thread(TaskService.RunRefusedOperationsLoop) { IsBackground = true }.Start();
            dependencyContainer.Get<ITaskService>().RemoveActiveTasksToComplete();
            dependencyContainer.Get<ITaskScheduler>().CreateCleanupJob();
        }

        protected override void ShutdownInternal()
        {
        }
    }
}
