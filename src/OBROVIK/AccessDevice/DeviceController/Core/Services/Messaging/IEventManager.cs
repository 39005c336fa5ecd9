/*
 * Event hub keyed by type string: handlers register and unregister per event type, events fire by
 * type either directly or through a separate asynchronous variant, notifications go out as
 * NotificationDetail, and OnApplicationExit takes the standard EventHandler signature so it can be
 * attached to a shutdown event.
 */
using System;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging
{
    public interface IEventManager
    {
        void AddHandler(string eventType, GlobalEventHandler handler);
        void RemoveHandler(string eventType, GlobalEventHandler handler);
        void FireEvent(string eventType, object sender, GlobalEventArgs e);
        void FireAsynchronizedEvent(string eventType, object sender, GlobalEventArgs e);
        void FireNotification(NotificationDetail ntf);
        void OnApplicationExit(object sender, EventArgs e);
    }
}
