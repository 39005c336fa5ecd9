/*
 * Base for built-in rules that become scheduled tasks. Each rule supplies its task request and its
 * operations through the two abstract methods. Create joins the operations to the request and
 * schedules the task through the task manager client, waiting for the result. The localizer for
 * the current culture is resolved once, when the rule is constructed.
 */
using System.Collections.Generic;
using System.Globalization;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Manager.Rule.Rules
{
    public abstract class BaseRule
    {
        protected ILanguageLocalizer _localizer;

        protected BaseRule()
        {
            var localizer = IoC.Instance().Get<ILocalizer>();
            _localizer = localizer.Get(CultureInfo.CurrentCulture.Name);
        }

        public void Create()
        {
            var scheduleTaskRequest = GetTaskRequst();
            scheduleTaskRequest.Operations = GetOperations();

            var taskManagerClient = IoC.Instance().Get<ITaskManagerClient>();
            var result = taskManagerClient.ScheduleTask(scheduleTaskRequest).Result;
        }

        protected abstract List<Operation> GetOperations();
        protected abstract ScheduleTaskRequest GetTaskRequst();
    }
}
