/*
 * Holds the Firebird SQL text for notification templates as string constants: paged and full
 * template lists, a count, and single-template reads, inserts, a delete, a rename and a name
 * lookup. A template is one DeviceNotificationTemplates row linked by its id to task, e-mail
 * recipient and target rows. A target row goes to the device table or the view table depending on
 * the template's template_trgt value. Inserting the template returns its new id, and the link
 * inserts then take that id as @id.
 */
namespace OBROVIK.DataAccess.Data.NotificationTemplates.Queries
{
    public static class QueriesFirebird
    {
        public const string SelectTemplatesPerPage = @"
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
        /// Uses the same task filter and counts as the paged query, but returns every row in
        /// create_time order and adds IsPredefined.
        /// </summary>
        public const string SelectTemplates = @"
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
        /// Counts templates that have at least one task. Its derived table holds only the template
        /// id, so each such template counts once, even when the row queries return it more than
        /// once.
        /// </summary>
        public const string SelectTemplatesCount = @"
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
        /// MINVALUE caps the task count at 1, so IsEnabled is 0 when the count is 0 and 1 for any
        /// count of 1 or more, for example 5 gives 1.
        /// </summary>
        public const string SelectTemplate = @"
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
        /// Returns one row per task linked to the template, with the task's own enabled flag and
        /// JSON definition. A template with no tasks returns no rows.
        /// </summary>
        public const string SelectTemplateTasks = @"
SELECT
    t.""task_id"" AS TaskId,
    t.""isEnable"" AS IsEnabled,
    t.""taskJsonDefinition"" AS Definition
FROM ""DeviceNotificationTemplateTasks"" AS dntt
INNER JOIN ""Tasks"" AS t
    ON t.""task_id"" = dntt.""task_id""
WHERE dntt.""device_notification_template_id"" = @id";

        /// <summary>
        /// Returns one row per stored recipient of the template and no rows when it has none.
        /// </summary>
        public const string SelectTemplateEmailRecipients = @"
SELECT ""recipient"" AS Recipient
FROM ""DeviceNotificationTmplEmail""
WHERE ""device_notification_template_id"" = @id";

        /// <summary>
        /// Use this query for templates with SourceType 0, matching the TargetsCount branch above.
        /// </summary>
        public const string SelectDeviceTemplateTargets = @"
SELECT ""device_id"" AS Target
FROM ""DeviceNotificationTmplTrg""
WHERE ""device_notification_template_id"" = @id";

        /// <summary>
        /// Use this query for templates with SourceType 1, matching the TargetsCount branch above.
        /// </summary>
        public const string SelectViewTemplateTargets = @"
SELECT ""view_id"" AS Target
FROM ""ViewNotificationTmplTrg""
WHERE ""device_notification_template_id"" = @id";

        /// <summary>
        /// Returns no row when no template has the given id.
        /// </summary>
        public const string SelectTemplateCreateTime = @"
SELECT ""create_time"" AS CreateTime
FROM ""DeviceNotificationTemplates""
WHERE ""device_notification_template_id"" = @id";

        /// <summary>
        /// RETURNING hands back the generated template id as a single value, so the caller gets the
        /// id for the link inserts from this statement. The caller supplies create_time, and the
        /// list queries sort on it.
        /// </summary>
        public const string InsertTemplateWithDate = @"
INSERT INTO ""DeviceNotificationTemplates"" (""name"", ""is_sent_to_inbox"", ""create_time"", ""template_trgt"", ""device_properties"")
VALUES (@name, @isSentToInbox, @createTime, @templateTrgt, @deviceProperties)
RETURNING ""device_notification_template_id"" ";

        public const string InsertTemplateEmailRecipient = @"
INSERT INTO ""DeviceNotificationTmplEmail"" (""device_notification_template_id"", ""recipient"")
VALUES (@id, @recipient)";

        /// <summary>
        /// Use this for templates whose template_trgt is 0, because the counts and target reads for
        /// that value look in this table.
        /// </summary>
        public const string InsertDeviceTemplateTarget = @"
INSERT INTO ""DeviceNotificationTmplTrg"" (""device_notification_template_id"", ""device_id"")
VALUES (@id, @deviceId)";

        /// <summary>
        /// Use this for templates whose template_trgt is 1, because the counts and target reads for
        /// that value look in this table.
        /// </summary>
        public const string InsertViewTemplateTarget = @"
INSERT INTO ""ViewNotificationTmplTrg"" (""device_notification_template_id"", ""view_id"")
VALUES (@id, @viewId)";

        /// <summary>
        /// Links one existing task to the template. The list and count queries only return
        /// templates that have at least one such link.
        /// </summary>
        public const string InsertTemplateTask = @"
INSERT INTO ""DeviceNotificationTemplateTasks"" (""device_notification_template_id"", ""task_id"")
VALUES (@id, @taskId)";

        /// <summary>
        /// This statement removes only the row in DeviceNotificationTemplates and touches none of
        /// the link tables itself.
        /// </summary>
        public const string DeleteTemplate = @"
DELETE FROM ""DeviceNotificationTemplates""
WHERE ""device_notification_template_id"" = @id";

        #region supportive queries

        public const string UpdateNotificationTemplateName = @"
            UPDATE ""DeviceNotificationTemplates""
                SET ""name"" = @templateName
                WHERE ""device_notification_template_id"" = @templateId";

        /// <summary>
        /// Returns the raw column names without aliases, so the caller maps
        /// device_notification_template_id and name directly.
        /// </summary>
        public const string SelectDeviceNotificationTemplateNames = @"
            SELECT ""device_notification_template_id"", ""name""
                FROM ""DeviceNotificationTemplates""
                WHERE ""device_notification_template_id"" IN (@templateIds)";

        #endregion
    }
}
