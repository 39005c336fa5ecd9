/*
 * Builds a typed application event model from an event type and its JSON body. Each event type
 * maps to the model class its JSON is deserialized into, with Json.NET filling that class's
 * properties. The result is returned as the ApplicationEventModel base type, and the event type
 * passed in is written onto it before return. The interface method and the static method give the
 * same result.
 */
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.DomainModel.Maintenance;
using System;

namespace OBROVIK.Manager.Rule.Factory
{
    public class EventModelFactory : IEventModelFactory
    {
        /// <summary>
        /// Explicit interface implementation that forwards to the static method, so callers holding
        /// IEventModelFactory and static callers share one mapping.
        /// </summary>
        ApplicationEventModel IEventModelFactory.CreateApplicationEventModel(ApplicationEventType eventType, string jsonModel)
        {
            return CreateApplicationEventModel(eventType, jsonModel);
        }

        public static ApplicationEventModel CreateApplicationEventModel(ApplicationEventType eventType, string jsonModel)
        {
            ApplicationEventModel m = null;
            // The class chosen by each case decides which JSON properties are read. Properties not
            // on that class are ignored under Json.NET's default settings.
            switch (eventType)
            {
                case ApplicationEventType.OBROVIKStarted:
                    m = JsonConvert.DeserializeObject<OBROVIKStartedEventModel>(jsonModel);
                    break;

                case ApplicationEventType.UserSessionBegin:
                    m = JsonConvert.DeserializeObject<UserSessionBeginEventModel>(jsonModel);
                    break;

                case ApplicationEventType.DevicesDiscovered:
                    m = JsonConvert.DeserializeObject<DevicesDiscoveredEventModel>(jsonModel);
                    break;

                case ApplicationEventType.PersisTaskFinished:
                    m = JsonConvert.DeserializeObject<PersisTaskFinishedEventModel>(jsonModel);
                    break;

                case ApplicationEventType.TempTaskFinished:
                    m = JsonConvert.DeserializeObject<TempTaskFinishedEventModel>(jsonModel);
                    break;

                case ApplicationEventType.PersisTaskStarted:
                    m = JsonConvert.DeserializeObject<PersisTaskStartedEventModel>(jsonModel);
                    break;

                case ApplicationEventType.TempTaskStarted:
                    m = JsonConvert.DeserializeObject<TempTaskStartedEventModel>(jsonModel);
                    break;

                case ApplicationEventType.Maintenance:
                    m = JsonConvert.DeserializeObject<MaintenanceEventModel>(jsonModel);
                    break;

                case ApplicationEventType.DevicesDeleted:
                    m = JsonConvert.DeserializeObject<DevicesDeletedEventModel>(jsonModel);
                    break;

                case ApplicationEventType.GWDevicesDiscovered:
                    m = JsonConvert.DeserializeObject<GWDevicesDiscoveredEventModel>(jsonModel);
                    break;

                case ApplicationEventType.GWReset:
                    m = JsonConvert.DeserializeObject<GWResetEventModel>(jsonModel);
                    break;

                case ApplicationEventType.GWPollingCompleted:
                    m = JsonConvert.DeserializeObject<GWPollingCompletedEventModel>(jsonModel);
                    break;

                case ApplicationEventType.GWManualRegisterd:
                    m = JsonConvert.DeserializeObject<GWManualRegisterdEventModel>(jsonModel);
                    break;

                // The two certificate event types share one model class, so they are told apart
                // only by the EventType set at the end.
                case ApplicationEventType.CertificateWillExpire:
                case ApplicationEventType.CertificatePurged:
                    m = JsonConvert.DeserializeObject<CertificateEventModel>(jsonModel);
                    break;

                // These two types are read into the base model class itself, so only its
                // properties are filled.
                case ApplicationEventType.SystemStatusTimerEvent:
                case ApplicationEventType.CreateSystemStatus:
                    m = JsonConvert.DeserializeObject<ApplicationEventModel>(jsonModel);
                    break;
                case ApplicationEventType.GWMaintenanceRestart:
                    m = JsonConvert.DeserializeObject<GWMaintenanceRestartEventModel>(jsonModel);
                    break;
                case ApplicationEventType.ReservedTaskStatusChanged:
                    m = JsonConvert.DeserializeObject<ReservedTaskStatusChangedEventModel>(jsonModel);
                    break;
                // An unlisted type throws before any deserialization, so a new
                // ApplicationEventType needs its own case here.
                default:
                    throw new Exception($"No Application Event Model Found For Type {eventType}");
            }

            // The type argument overwrites any EventType read from the JSON, so a body naming
            // another type still ends up with eventType.
            m.EventType = eventType;
            return m;
        }
    }
}
