/*
 * Carries an event type plus a name-to-value bag, read and written through the indexer.
 */
using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Core.Services.Messaging
{
    /// <summary>
    /// Event data: the event type and named values.
    /// </summary>
    public class GlobalEventArgs : EventArgs
    {
        private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public GlobalEventArgs(string eventType)
        {
            EventType = eventType;
        }

        public string EventType { get; private set; }

        public object this[string key]
        {
            get
            {
                object value;
                // A missing key reads as null, the same as a key stored with null.
                return properties.TryGetValue(key, out value) ? value : null;
            }
            // Setting an existing key overwrites its value. A null key throws.
            set { properties[key] = value; }
        }

        public Dictionary<string, object> GetProperties()
        {
            // Returns the live dictionary, not a copy, so changes through it show in the indexer.
            return properties;
        }
    }
}
