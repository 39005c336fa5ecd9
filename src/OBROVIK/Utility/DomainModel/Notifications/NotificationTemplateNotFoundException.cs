/*
 * An exception type with only a parameterless constructor, so it carries no custom message.
 */
using System;

namespace OBROVIK.Utility.DomainModel.Notifications
{
    public class NotificationTemplateNotFoundException : Exception
    {
        public NotificationTemplateNotFoundException()
        {
        }

    }
}
