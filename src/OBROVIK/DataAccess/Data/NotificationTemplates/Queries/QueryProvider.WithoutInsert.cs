using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.NotificationTemplates.Queries
{    
    /// <summary>
    /// This is the set of query texts that each database dialect supplies for notification
    /// templates. Results are read by column aliases such as Id, Name, Target and CreateTime, so
    /// the aliases must stay identical in every implementation.
    /// </summary>
    public abstract class QueryProvider : IQueryProviderType
    {
        //
        // Summary:
        //     SQL Output Channels which templates to retrieve by page taking into account min and max range.
        public abstract string SelectTemplatesPerPage { get; }

        //
        // Summary:
        //     Query to select templates.
        public abstract string SelectTemplates { get; }

        //
        // Summary:
        //     Query to select templates count.
        public abstract string SelectTemplatesCount { get; }

        //
        // Summary:
        //     Query to select template.
        public abstract string SelectTemplate { get; }
        
        //
        // Summary:
        //     Query to select template tasks.
        public abstract string SelectTemplateTasks { get; }

        //
        // Summary:
        //     Query to select template email recipients.
        public abstract string SelectTemplateEmailRecipients { get; }

        //
        // Summary:
        //     Query to select device templeate targets.
        public abstract string SelectDeviceTemplateTargets { get; }

        //
        // Summary:
        //     Query to select view template targets.
        public abstract string SelectViewTemplateTargets { get; }

        //
        // Summary:
        //     Query to select template create time.
        public abstract string SelectTemplateCreateTime { get; }

        //
        // Summary:
        //     SQL Template to insert notification template with current create time.
        public abstract string InsertTemplateWithDate { get; }

        //
        // Summary:
        //     SQL Template to insert notification template email recipient.
        public abstract string InsertTemplateEmailRecipient { get; }

        //
        // Summary:
        //     SQL Template to insert template device target.
        public abstract string InsertDeviceTemplateTarget { get; }

        //
        // Summary:
        //     SQL Template to insert template view target.
        public abstract string InsertViewTemplateTarget { get; }

        //
        // Summary:
        //     SQL Template to insert template task.
        public abstract string InsertTemplateTask { get; }

        //
        // Summary:
        //     SQL Template to delete template.
        public abstract string DeleteTemplate { get; }
        public abstract string UpdateNotificationTemplateName { get; }
        /// <summary>
        /// Returns the raw column names device_notification_template_id and name, not the Id and
        /// Name aliases the converters expect.
        /// </summary>
        public abstract string SelectDeviceNotificationTemplateNames { get; }
    }
}
