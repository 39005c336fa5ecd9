/*
 * Builds the Quartz configuration for one scheduler. It copies the caller's settings, then forces
 * in the connection string, an instance name equal to the scheduler type's name, and a fresh
 * random instance id.
 */
using System;
using System.Collections.Specialized;
using OBROVIK.Utility.Scheduler.Environment;

namespace OBROVIK.Utility.Scheduler.Quartz
{
    internal class QuartzSettingsProvider
    {
        public static NameValueCollection GetQuartzSettings(ClusteredSchedulerType type, string connectionString, NameValueCollection settings)
        {
            // Copying leaves the caller's collection unchanged, which matters because the factory
            // passes one collection to every scheduler type.
            var quartzSettings = new NameValueCollection(settings);

            var connectionStringKeyName = "quartz.dataSource.default.connectionString";
            var schedulerInstanceNameKeyName = "quartz.scheduler.instanceName";
            var schedulerInstanceIdKeyName = "quartz.scheduler.instanceId";

            // Empty settings are rejected even though three keys would be added, so the caller
            // must supply at least one entry.
            if (string.IsNullOrWhiteSpace(connectionString) || quartzSettings.Count == 0)
            {
                throw new InvalidOperationException("quartzSettings or connectionString is not specified.");
            }

            // Both branches leave one value under the key, replacing any supplied connection
            // string.
            if (!quartzSettings.AllKeys.Contains(connectionStringKeyName))
            {
                quartzSettings.Add(connectionStringKeyName, connectionString);
            }
            else
            {
                quartzSettings[connectionStringKeyName] = connectionString;
            }

            quartzSettings[schedulerInstanceNameKeyName] = type.ToString();
            // A new GUID on each call gives each scheduler a distinct instance id, even for the
            // same type name.
            quartzSettings[schedulerInstanceIdKeyName] = Guid.NewGuid().ToString();

            return quartzSettings;
        }
    }
}
