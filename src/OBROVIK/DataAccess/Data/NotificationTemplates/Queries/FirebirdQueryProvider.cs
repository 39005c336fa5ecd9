namespace OBROVIK.DataAccess.Data.NotificationTemplates.Queries
{
    using OBROVIK.DataAccess.DbController.Abstract;

    /// <summary>
    /// Provides queries for FireBird.
    /// </summary>
    public class FirebirdQueryProvider : QueryProvider, IFirebirdQueryProviderType
    {
        /// <summary>
        /// Select per page templates` statement.
        /// </summary>
        public override string SelectTemplatesPerPage => @"
SELECT FIRST (@max-@min+1) SKIP (@min-1)
    dnt.""device_notification_template_id"" AS Id,
    dnt.""name"" AS Name,
    dt.""isEnable"" AS IsEnabled,
    dnt.""template_trgt"" as SourceType,
    dnt.""is_sent_to_inbox"" AS IsSentToInbox,
    (
        SELECT COUNT(1)
        FROM ""DeviceNotificationTmplEmail""
        WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
    ) AS RecipientsCount,
    	CASE dnt.""template_trgt""
		WHEN 0 THEN (
						SELECT COUNT(1)
						FROM ""DeviceNotificationTmplTrg""
						WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
					)
		WHEN 1 THEN (
						SELECT COUNT(1)
						FROM ""ViewNotificationTmplTrg""
						WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
					)
		END AS TargetsCount
FROM ""DeviceNotificationTemplates"" AS dnt
LEFT JOIN
(
    SELECT DISTINCT
        dntt.""device_notification_template_id"",
        t.""isEnable""
    FROM ""DeviceNotificationTemplateTasks"" AS dntt
    INNER JOIN ""Tasks"" AS t
        ON t.""task_id"" = dntt.""task_id""
) AS dt ON dt.""device_notification_template_id"" = dnt.""device_notification_template_id""
WHERE dt.""device_notification_template_id"" IS NOT NULL
ORDER BY dnt.""create_time"", dnt.""device_notification_template_id""";

        /// <summary>
        /// Select templates` statement.
        /// </summary>
        public override string SelectTemplates => @"
SELECT
    dnt.""device_notification_template_id"" AS Id,
    dnt.""name"" AS Name,
    dt.""isEnable"" AS IsEnabled,
    dnt.""template_trgt"" as SourceType,
    dnt.""is_sent_to_inbox"" AS IsSentToInbox,
    dnt.""is_predifined"" AS IsPredefined,
    (
        SELECT COUNT(1)
        FROM ""DeviceNotificationTmplEmail""
        WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
    ) AS RecipientsCount,
    	CASE dnt.""template_trgt""
		WHEN 0 THEN (
						SELECT COUNT(1)
						FROM ""DeviceNotificationTmplTrg""
						WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
					)
		WHEN 1 THEN (
						SELECT COUNT(1)
						FROM ""ViewNotificationTmplTrg""
						WHERE ""device_notification_template_id"" = dnt.""device_notification_template_id""
					)
		END AS TargetsCount
FROM ""DeviceNotificationTemplates"" AS dnt
LEFT JOIN
    (
        SELECT DISTINCT
            dntt.""device_notification_template_id"",
            t.""isEnable""
        FROM ""DeviceNotificationTemplateTasks"" AS dntt
        INNER JOIN ""Tasks"" AS t
            ON t.""task_id"" = dntt.""task_id""
    ) AS dt
        ON dt.""device_notification_template_id"" = dnt.""device_notification_template_id""
WHERE dt.""device_notification_template_id"" IS NOT NULL
ORDER BY dnt.""create_time""";

        /// <summary>
        /// Count templates` statement.
        /// </summary>
        public override string SelectTemplatesCount => @"
SELECT COUNT(1) AS ""Count""
FROM ""DeviceNotificationTemplates"" AS dnt
LEFT JOIN
    (
        SELECT DISTINCT dntt.""device_notification_template_id""
        FROM ""DeviceNotificationTemplateTasks"" AS dntt
        INNER JOIN ""Tasks"" AS t
            ON t.""task_id"" = dntt.""task_id""
    ) AS dt
        ON dt.""device_notification_template_id"" = dnt.""device_notification_template_id""
WHERE dt.""device_notification_template_id"" IS NOT NULL";

        /// <summary>
        /// Select template` statement.
        /// </summary>
        public override string SelectTemplate => @"
SELECT
    dnt.""device_notification_template_id"" AS Id,
    dnt.""template_trgt"" as SourceType,
    dnt.""name"" AS Name,
    MINVALUE(1,
        (SELECT count(*)
        FROM ""DeviceNotificationTemplateTasks"" AS dntt
        INNER JOIN ""Tasks"" AS t
            ON t.""task_id"" = dntt.""task_id""
        WHERE dntt.""device_notification_template_id"" = dnt.""device_notification_template_id"")
    ) AS IsEnabled,
    dnt.""is_sent_to_inbox"" AS IsSentToInbox,
    dnt.""create_time"" AS CreateTime,
    dnt.""device_properties"" AS DeviceProperties
FROM ""DeviceNotificationTemplates"" AS dnt
WHERE dnt.""device_notification_template_id"" = @id";

        /// <summary>
        /// Select template` tasks` statement.
        /// </summary>
        public override string SelectTemplateTasks => @"
SELECT
    t.""task_id"" AS TaskId,
    t.""isEnable"" AS IsEnabled,
    t.""taskJsonDefinition"" AS Definition
FROM ""DeviceNotificationTemplateTasks"" AS dntt
INNER JOIN ""Tasks"" AS t
    ON t.""task_id"" = dntt.""task_id""
WHERE dntt.""device_notification_template_id"" = @id";

        /// <summary>
        /// Select template` email recipients` statement.
        /// </summary>
        public override string SelectTemplateEmailRecipients => @"
SELECT ""recipient"" AS Recipient
FROM ""DeviceNotificationTmplEmail""
WHERE ""device_notification_template_id"" = @id";

        /// <summary>
        /// Select template` device targets` statement.
        /// </summary>
        public override string SelectDeviceTemplateTargets => @"
SELECT ""device_id"" AS Target
FROM ""DeviceNotificationTmplTrg""
WHERE ""device_notification_template_id"" = @id";

        /// <summary>
        /// Select template` create time` statement.
        /// </summary>
        public override string SelectTemplateCreateTime => @"
SELECT ""create_time"" AS CreateTime
FROM ""DeviceNotificationTemplates""
WHERE ""device_notification_template_id"" = @id";

        /// <summary>
        /// Insert template` with date` statement.
        /// </summary>
        public override string InsertTemplateWithDate => @"
INSERT INTO ""DeviceNotificationTemplates"" (""name"", ""is_sent_to_inbox"", ""create_time"", ""template_trgt"", ""device_properties"")
VALUES (@name, @isSentToInbox, @createTime, @templateTrgt, @deviceProperties)
RETURNING ""device_notification_template_id"" ";

        /// <summary>
        /// Insert template email recipient` statement.
        /// </summary>
        public override string InsertTemplateEmailRecipient => @"
INSERT INTO ""DeviceNotificationTmplEmail"" (""device_notification_template_id"", ""recipient"")
VALUES (@id, @recipient)";

        /// <summary>
        /// Insert device template target.` statement.
        /// </summary>
        public override string InsertDeviceTemplateTarget => @"
INSERT INTO ""DeviceNotificationTmplTrg"" (""device_notification_template_id"", ""device_id"")
VALUES (@id, @deviceId)";

        /// <summary>
        /// Insert view template target.` statement.
        /// </summary>
        public override string InsertViewTemplateTarget => @"
INSERT INTO ""ViewNotificationTmplTrg"" (""device_notification_template_id"", ""view_id"")
VALUES (@id, @viewId)";

        /// <summary>
        /// Insert template task` statement.
        /// </summary>
        public override string InsertTemplateTask => @"
INSERT INTO ""DeviceNotificationTemplateTasks"" (""device_notification_template_id"", ""task_id"")
VALUES (@id, @taskId)";

        /// <summary>
        /// Delete template` statement.
        /// </summary>
        public override string DeleteTemplate => @"
DELETE FROM ""DeviceNotificationTemplates""
WHERE ""device_notification_template_id"" = @id";

        /// <summary>
        /// Select view template targets` statement.
        /// </summary>
        public override string SelectViewTemplateTargets => @"
SELECT ""view_id"" AS Target
FROM ""ViewNotificationTmplTrg""
WHERE ""device_notification_template_id"" = @id";

        /// <summary>
        /// Update notification template name` statement.
        /// </summary>
        public override string UpdateNotificationTemplateName => @"
            UPDATE ""DeviceNotificationTemplates""
                SET ""name"" = @templateName
                WHERE ""device_notification_template_id"" = @templateId";

        /// <summary>
        /// Select device notification template names> statement.
        /// </summary>
        public override string SelectDeviceNotificationTemplateNames => @"
            SELECT ""device_notification_template_id"", ""name""
                FROM ""DeviceNotificationTemplates""
                WHERE ""device_notification_template_id"" IN (@templateIds)";
    }
}
