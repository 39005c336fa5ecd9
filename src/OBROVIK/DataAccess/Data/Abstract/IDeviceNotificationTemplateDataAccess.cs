/*
 * Declares storage for device notification templates: listing them with or without a page filter,
 * counting, fetching, adding and deleting by int id, and reading a template's tasks and creation
 * time. Template names can be read and written in bulk as dictionaries keyed by template id.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Notifications.Service;
using OBROVIK.Utility.DomainModel.Notifications.Service.Device;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IDeviceNotificationTemplateDataAccess
    {
        IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates(NotificationPageFilter filter);
        /// <summary>
        /// Unfiltered overload of GetTemplates; the one above applies a NotificationPageFilter.
        /// </summary>
        IReadOnlyCollection<DeviceNotificationTemplateListItem> GetTemplates();

        int GetTemplatesCount();

        DeviceNotificationTemplate GetTemplate(int id);

        /// <summary>
        /// Returns an int, the same type the other members use as the template id.
        /// </summary>
        int AddTemplate(DeviceNotificationTemplate template);

        void DeleteTemplates(IReadOnlyCollection<int> ids);

        IReadOnlyCollection<DeviceNotificationTask> GetTasks(int id);
        global::System.DateTime GetCreateTime(int id);
        void UpdateNotificationTemplateNames(IDictionary<int, string> notificationTemplateNames);
        IDictionary<int, string> GetDeviceNotificationTemplateNames(IEnumerable<int> templateIds);
    }
}
