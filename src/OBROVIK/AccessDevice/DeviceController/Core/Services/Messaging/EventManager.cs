/*
 * Routes events by type string to the handlers registered for that type, under one lock. FireEvent
 * copies the handler list inside the lock and calls the handlers outside it, on the calling
 * thread. FireAsynchronizedEvent and FireNotification run that same path on a thread-pool task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging
{
    /// <summary>
    /// Keeps the handlers per event type and calls them when the event is fired.
    /// </summary>
    public class EventManager : IEventManager
    {
        private readonly Dictionary<string, List<GlobalEventHandler>> handlers = new Dictionary<string, List<GlobalEventHandler>>();
        private readonly object syncRoot = new object();

        public void AddHandler(string eventType, GlobalEventHandler handler)
        {
            lock (syncRoot)
            {
                List<GlobalEventHandler> list;
                // The list is created on the first handler for a type. The same handler added
                // twice is kept twice and called twice.
                if (!handlers.TryGetValue(eventType, out list))
                    handlers[eventType] = list = new List<GlobalEventHandler>();
                list.Add(handler);
            }
        }

        public void RemoveHandler(string eventType, GlobalEventHandler handler)
        {
            lock (syncRoot)
            {
                List<GlobalEventHandler> list;
                // An unknown type or an unregistered handler is ignored. Remove takes out only one
                // occurrence.
                if (handlers.TryGetValue(eventType, out list))
                    list.Remove(handler);
            }
        }

        public void FireEvent(string eventType, object sender, GlobalEventArgs e)
        {
            GlobalEventHandler[] current;
            lock (syncRoot)
            {
                List<GlobalEventHandler> list;
                if (!handlers.TryGetValue(eventType, out list))
                    return;
                // The copy lets handlers add or remove handlers during a fire without changing
                // this round. A throwing handler stops the handlers after it and propagates to the
                // caller.
                current = list.ToArray();
            }
            foreach (GlobalEventHandler handler in current)
                handler(sender, e);
        }

        public void FireAsynchronizedEvent(string eventType, object sender, GlobalEventArgs e)
        {
            // The caller does not wait, and a handler exception stays in the task instead of
            // reaching the caller.
            Task.Run(() => FireEvent(eventType, sender, e));
        }

        public void FireNotification(NotificationDetail ntf)
        {
            FireAsynchronizedEvent(ntf.EventType, ntf.Sender, ntf.Args);
        }

        public void OnApplicationExit(object sender, EventArgs e)
        {
            lock (syncRoot)
            {
                // This drops every handler. Handlers added afterwards are stored and called as
                // usual.
                handlers.Clear();
            }
        }
    }
}
