using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Rule.Model;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace OBROVIK.Manager.Rule.Service.Abstract
{
    /// <summary>
    /// Runs event handlers and supplies the trigger settings and registered services they need.
    /// </summary>
    public interface IRuleService
    {
        void NotifyEvent(ApplicationEventModel model, IEventHandler<ApplicationEventModel> handler);

        List<TriggerSettingData> GetTriggerSettingForApplicationEvent(int eventTypeId);

        IEnumerable<ServiceDefinition> GetServices(ApplicationEventType type);
    }
}
