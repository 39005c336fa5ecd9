/*
 * Satisfies IDeviceNotificationTemplateDataAccess without any storage. Reads return empty
 * collections, zero or a blank template, and writes do nothing, so nothing that is added can be
 * read back.
 */
using System;
using System.Collections.Generic;
using OBROVIK.DataAccess.Data.Abstract;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.Device;

namespace OBROVIK.DataAccess.Data.NotificationTemplates
{
    public class FakeDeviceNotificationTemplateDataAccess : IDeviceNotificationTemplateDataAccess
    {
        public int AddTemplate(DeviceNotificationTemplate template)
        {
            // Always returns 0 whatever the template, so callers cannot tell added templates apart
            // by id.
            return 0;
        }

        public void DeleteTemplates(IReadOnlyCollection<int> ids)
        { }

        public DateTime GetCreateTime(int id)
        {
            // Returns the current UTC time at each call rather than a stored value, so two calls
            // for the same id differ.
            return DateTime.UtcNow;
        }

        public IDictionary<int, string> GetDeviceNotificationTemplateNames(IEnumerable<int> templateIds)
        {
            return new Dictionary<int, string>();
        }

        public IReadOnlyCollection<DeviceNotificationTask> GetTasks(int id)
        {
            return global::System.Array.Empty<DeviceNotificationTask>();
        }

        public DeviceNotificationTemplate GetTemplate(int id)
        {
            // Returns a new default instance for any id and never null, so a missing id is not
            // signalled.
            return new DeviceNotificationTemplate();
        }

        public IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates(NotificationPageFilter filter)
        {
            return global::System.Array.Empty<DeviceNotificationTemplateListItem>();
        }

        public IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates()
        {
            return global::System.Array.Empty<DeviceNotificationTemplateListItem>();
        }

        public int GetTemplatesCount()
        {
            return 0;
        }

        public void UpdateNotificationTemplateNames(IDictionary<int, string> notificationTemplateNames)
        {}
    }
}
