/*
 * Builds the typed model for an event type from the JSON text the event carries.
 */
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace OBROVIK.Manager.Rule.Factory
{
    public interface IEventModelFactory
    {
        ApplicationEventModel CreateApplicationEventModel(ApplicationEventType eventType, string jsonModel);
    }
}
