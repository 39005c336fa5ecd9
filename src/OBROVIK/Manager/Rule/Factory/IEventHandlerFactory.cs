/*
 * Maps an application event type to its handler; the controller pairs that handler with the model
 * built for the same type.
 */
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.Factory
{
    public interface IEventHandlerFactory
    {
        IEventHandler<ApplicationEventModel> CreateApplicationEventHandler(ApplicationEventType eventType);
    }
}
