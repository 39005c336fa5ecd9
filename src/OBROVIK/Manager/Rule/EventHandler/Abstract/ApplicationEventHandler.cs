/*
 * Base for application event handlers. HandleEvent first checks that the model is of the type the
 * derived handler expects, then acts on two abstract flags. One flag starts the tasks set to
 * trigger on the event type; the other posts the event to each service registered for that type.
 * Task triggering looks up trigger settings by the event type's integer value and runs each task
 * through the task manager client. The service notice serializes the model back to JSON and posts
 * it to one service at a time.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using OBROVIK.Manager.Rule.Service.Abstract;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.WorkerDependentBase;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Manager.Rule.EventHandler.Abstract
{
    /// <summary>
    /// T is the model type the handler is called with; TExpected is the narrower type it actually
    /// works on.
    /// </summary>
    public abstract class ApplicationEventHandler<T, TExpected> : IEventHandler<T> where T : ApplicationEventModel where TExpected : T
    {
        protected abstract bool IsTriggerTaskNeeded { get; }

        protected abstract bool IsServiceNoticeNeeded { get; }

        public void HandleEvent(T model, IRuleService ruleService)
        {
            try
            {
                // The cast only checks the type and its result is discarded. A model of the wrong
                // type ends the call before any task or notice runs.
                var expected = (TExpected)model;
            }
            catch (Exception)
            {
                throw new InvalidCastException(string.Format("Cannot cast type <{0}> to <{1}>", typeof(TExpected), typeof(T)));
            }

            // Tasks are triggered before services are notified, so an exception while triggering
            // skips the notices.
            if (this.IsTriggerTaskNeeded)
            {
                HandleTriggerTasks((TExpected)model, ruleService);
            }

            if (this.IsServiceNoticeNeeded)
            {
                HandleServicesNotice((TExpected)model, ruleService);
            }
        }

        /// <summary>
        /// Wraps the JSON in the same ApplicationEvent shape that the controller's ReportEvent
        /// endpoint accepts.
        /// </summary>
        protected ApplicationEvent CreateApplicationEvent(ApplicationEventType eventType, string jsonModel)
        {
            return new ApplicationEvent()
            {
                EventType = eventType,
                EventArgs = new ApplicationEventArgs()
                {
                    Value = jsonModel
                }
            };
        }

        protected virtual void HandleServicesNotice(TExpected model, IRuleService service)
        {
            try
            {
                var list = service.GetServices(model.EventType);
                var request = CreateApplicationEvent(model.EventType, JsonConvert.SerializeObject(model));
                foreach (var serviceDefinition in list)
                {
                    // Each post is waited on with Result, so services are reached in order and an
                    // exception from one post stops the rest.
                    var result = PostHelper.PostRequest(EventDependentRoutes.GetNotifyEventHappenedRoute(serviceDefinition.ServiceEndpoint.ToString()), request).Result;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        protected void HandleTriggerTasks(TExpected model, IRuleService service) 
        {
            var settings = service.GetTriggerSettingForApplicationEvent((int)model.EventType);
            var taskManagerClinet = IoC.Instance().Get<ITaskManagerClient>();
            List<OperationTarget> operationTargets = null;
            operationTargets = GetOperationTargets(model);
            foreach (var setting in settings)
            {
                // Every triggered task receives the same target list, computed once above.
                taskManagerClinet.ExecuteTriggeredTask(setting.taskId, operationTargets);
            }
            return;
        }
          
        /// <summary>
        /// Returns null unless overridden, so by default triggered tasks get null targets.
        /// </summary>
        protected virtual List<OperationTarget> GetOperationTargets(TExpected model)
        {
            return null;
        }

    }
}
