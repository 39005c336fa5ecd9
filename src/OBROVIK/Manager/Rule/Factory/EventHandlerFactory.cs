/*
 * Maps event kinds to handler objects: application events get one handler class per
 * ApplicationEventType, and tracked device property changes get a PropertyChangedEventHandler
 * subtype chosen by TrackedProperty. The factory keeps no state, and every call builds a new
 * handler. TonerLevelChangedEventHandler, declared here too, runs the base property-changed
 * handling twice, so one cartridge level change is also processed as a ColorMismatch change.
 */
using System;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Manager.Rule.EventHandler;
using OBROVIK.Manager.Rule.EventHandler.Abstract;
using OBROVIK.Manager.Rule.EventHandler.PropertyChangedEventHandlers;
using OBROVIK.Manager.Rule.EventHandler.ApplicationEventHandlers;
using OBROVIK.Manager.Rule.Model;
using OBROVIK.Manager.Rule.Service.Abstract;


namespace OBROVIK.Manager.Rule.Factory
{
    /// <summary>
    /// Returned by CreatePropertyChangedEventHandler for the four cartridge level properties C, K,
    /// M and Y.
    /// </summary>
    public class TonerLevelChangedEventHandler : PropertyChangedEventHandler
    {
        public override void HandleEvent(PropertyChangedModel model, IRuleService ruleService)
        {
            // Runs first so the change is handled under its original property, for example
            // CartridgeLevelK, before that property is replaced.
            base.HandleEvent(model, ruleService);

            // Overwrites Property on the caller's model but keeps DeviceId, OldValue, NewValue and
            // Timestamp, so the second base call sees the same values under ColorMismatch. The
            // caller's model is left with Property set to ColorMismatch.
            model.Property = TrackedProperty.ColorMismatch;

            base.HandleEvent(model, ruleService);
        }
    }
    public class EventHandlerFactory : IEventHandlerFactory
    {
        /// <summary>
        /// Explicit interface member that forwards to the static method, so callers through
        /// IEventHandlerFactory and static callers get the same mapping.
        /// </summary>
        IEventHandler<ApplicationEventModel> IEventHandlerFactory.CreateApplicationEventHandler(ApplicationEventType eventType)
        {
            return CreateApplicationEventHandler(eventType);
        }

        public static IEventHandler<ApplicationEventModel> CreateApplicationEventHandler(ApplicationEventType eventType)
        {
            // Each call returns a new handler instance; nothing is cached or shared between
            // events.
            switch (eventType)
            {
                case ApplicationEventType.ApplicationStarted:
                    return new OBROVIKStartedHandler();
                case ApplicationEventType.UserSessionBegin:
                    return new UserSessionBeginHandler();
                case ApplicationEventType.DevicesDiscovered:
                    return new DevicesDiscoveredHandler();
                case ApplicationEventType.TaskPersistentFinished:
                    return new PersisTaskFinishedHandler();
                case ApplicationEventType.TaskTemporaryFinished:
                    return new TempTaskFinishedHandler();
                case ApplicationEventType.TaskPersistentBegins:
                    return new PersisTaskStartedHandler();
                case ApplicationEventType.TaskTemporaryBegins:
                    return new TempTaskStartedHandler();
                case ApplicationEventType.MaintenanceStart:                    
                    return new MaintenanceStartHandler();
                case ApplicationEventType.DevicesDeleted:
                    return new DevicesDeletedHandler();
                case ApplicationEventType.GatewayServicesDiscovered:
                    return new GWDevicesDiscoveredHanlder();
                case ApplicationEventType.GWReset:
                    return new GWResetHandler();
                case ApplicationEventType.GatewayPollingCompleted:
                    return new GWPollingCompletedHandler();
                case ApplicationEventType.GWManualRegistered:
                    return new GWManualRegisteredHandler();
                case ApplicationEventType.ScepCertificateExpired:
                    return new SCEPCertificateExpiredHandler();
                case ApplicationEventType.ScepCertificateDeleted:
                    return new SCEPCertificateDeletedHandler();
                case ApplicationEventType.ScepCACertificateExpired:
                    return new SCEPCACertificateExpiredHandler();
                case ApplicationEventType.GWMaintenanceRestart:
                    return new GWMaintenanceRestartHandler();
                case ApplicationEventType.DeviceOfflineStatusChanged:
                    return new GWDeviceOfflineStatusChangedHandler();
                case ApplicationEventType.ReservedTaskStatusChanged:
                    return new ReservedTaskStatusChangedHandler();
                default:
                    // Unlike CreatePropertyChangedEventHandler, an unmapped application event type
                    // is an error, raised as a plain Exception that names the type.
                    throw new Exception(string.Format("No Application Event Handler Found For Type {0}", eventType));
            }
        }

        /// <summary>
        /// Several tracked properties share one handler type; for example, PredictedDate and
        /// DeviceReadingType both yield TonerPredictionEventHandler.
        /// </summary>
        public static PropertyChangedEventHandler CreatePropertyChangedEventHandler(TrackedProperty eventType)
        {
            switch (eventType)
            {
                case TrackedProperty.Alerts:
                    return new AlertChangedEventHandler();
                case TrackedProperty.PredictedDate:                
                case TrackedProperty.ProjectedErrorDays:                
                case TrackedProperty.CartridgeLevelPrediction:
                case TrackedProperty.DeviceNumberOfPagesToChange:
                case TrackedProperty.DeviceReadingType:
                    return new TonerPredictionEventHandler();

                case TrackedProperty.CartridgeLevelC:                
                case TrackedProperty.CartridgeLevelK:                
                case TrackedProperty.CartridgeLevelM:                
                case TrackedProperty.CartridgeLevelY:
                    return new TonerLevelChangedEventHandler();

                case TrackedProperty.UnSrinkedAlerts:
                    return new UnshrinkedAlertChangedEventHandler();

                default:
                    // A property without its own case, such as DeviceName, gets the base handler
                    // instead of an exception.
                    return new PropertyChangedEventHandler();
            }
        }
    }
}
