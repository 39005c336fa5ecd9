/*
 * Holds the notification template SQL as compile-time constants in one static class; these are the
 * same statements that MsSqlQueryProvider returns through properties. The listing queries keep
 * only templates that have at least one task and add recipient and target counts. TargetsCount
 * reads device targets when template_trgt is 0 and view targets when it is 1. In
 * SelectTemplatesPerPage, @min and @max are inclusive row numbers starting at 1 in create_time
 * order, so 1 and 10 give the ten oldest qualifying templates. Inserting a template returns its
 * new id for the child inserts that follow, through SCOPE_IDENTITY and other SQL Server syntax.
 */
namespace OBROVIK.DataAccess.Data.NotificationTemplates.Queries
{
    /// <summary>
    /// Because the members are const, their text is copied into each calling assembly at compile
    /// time, so an edit here reaches callers only after they are rebuilt. Two constants differ from
    /// MsSqlQueryProvider. SelectTemplatesPerPage takes IsEnabled from a DISTINCT join on template
    /// id and isEnable instead of a TOP 1 subquery, so a template whose tasks hold both isEnable
    /// values gets two row numbers and takes two places in a page. The task query is named
    /// SelectDeviceTemplateTasks rather than SelectTemplateTasks.
    /// </summary>
    public static class Queries
    {

        //
        // Summary:
        //     SQL Output Channels which templates to retrieve by page taking into account min and max range.
        public const string SelectTemplatesPerPage =
	    @"
SELECT *
FROM
(
	SELECT
		ROW_NUMBER()
			OVER
			(
				ORDER BY dnt.create_time ASC
			) AS RowNumber,
		dnt.device_notification_template_id AS Id,
		dnt.name AS Name,
		dt.isEnable AS IsEnabled,
        dnt.template_trgt as SourceType,
		dnt.is_sent_to_inbox AS IsSentToInbox,
		(
			SELECT COUNT(1)
			FROM DeviceNotificationTmplEmail
			WHERE device_notification_template_id = dnt.device_notification_template_id
		) AS RecipientsCount,
	    CASE dnt.template_trgt
		    WHEN 0 THEN (
						    SELECT COUNT(1)
						    FROM DeviceNotificationTmplTrg
						    WHERE device_notification_template_id = dnt.device_notification_template_id
					    )
		    WHEN 1 THEN (
						    SELECT COUNT(1)
						    FROM ViewNotificationTmplTrg
						    WHERE device_notification_template_id = dnt.device_notification_template_id
					    )
		END AS TargetsCount
	FROM DeviceNotificationTemplates AS dnt
	LEFT JOIN
	(
		SELECT DISTINCT
			dntt.device_notification_template_id,
			t.isEnable
		FROM DeviceNotificationTemplateTasks AS dntt
		INNER JOIN Tasks AS t
			ON t.task_id = dntt.task_id
	) AS dt
		ON dt.device_notification_template_id = dnt.device_notification_template_id
	WHERE dt.device_notification_template_id IS NOT NULL
) AS r
WHERE
	r.RowNumber >= @min AND
	r.RowNumber <= @max
ORDER BY r.RowNumber";

        //
        // Summary:
        //     Query to select templates.
        public const string SelectTemplates =
	   @"
SELECT
	dnt.device_notification_template_id AS Id,
	dnt.name AS Name,
	dt.isEnable AS IsEnabled,
    dnt.template_trgt as SourceType,
	dnt.is_sent_to_inbox AS IsSentToInbox,
    dnt.is_predifined AS IsPredefined,
	(
		SELECT COUNT(1)
		FROM DeviceNotificationTmplEmail
		WHERE device_notification_template_id = dnt.device_notification_template_id
	) AS RecipientsCount,
		CASE dnt.template_trgt
		WHEN 0 THEN (
						SELECT COUNT(1)
						FROM DeviceNotificationTmplTrg
						WHERE device_notification_template_id = dnt.device_notification_template_id
					)
		WHEN 1 THEN (
						SELECT COUNT(1)
						FROM ViewNotificationTmplTrg
						WHERE device_notification_template_id = dnt.device_notification_template_id
					)
		END AS TargetsCount
FROM DeviceNotificationTemplates AS dnt
LEFT JOIN
	(
		SELECT DISTINCT
			dntt.device_notification_template_id,
			t.isEnable
		FROM DeviceNotificationTemplateTasks AS dntt
		INNER JOIN Tasks AS t
			ON t.task_id = dntt.task_id
	) AS dt
		ON dt.device_notification_template_id = dnt.device_notification_template_id
WHERE dt.device_notification_template_id IS NOT NULL
ORDER BY dnt.create_time";

        //
        // Summary:
        //     Query to select templates count.
        public const string SelectTemplatesCount =
	    @"
SELECT COUNT(1) AS [Count]
FROM DeviceNotificationTemplates AS dnt
LEFT JOIN
	(
		SELECT DISTINCT dntt.device_notification_template_id
		FROM DeviceNotificationTemplateTasks AS dntt
		INNER JOIN Tasks AS t
			ON t.task_id = dntt.task_id
	) AS dt
		ON dt.device_notification_template_id = dnt.device_notification_template_id
WHERE dt.device_notification_template_id IS NOT NULL";

        //
        // Summary:
        //     Query to select template.
        public const string SelectTemplate =
	    @"
SELECT
	dnt.device_notification_template_id AS Id,
    dnt.template_trgt as SourceType,
	dnt.name AS Name,
	(
		SELECT TOP 1 t.isEnable
		FROM DeviceNotificationTemplateTasks AS dntt
		INNER JOIN Tasks AS t
			ON t.task_id = dntt.task_id
		WHERE dntt.device_notification_template_id = dnt.device_notification_template_id
	) AS IsEnabled,
    dnt.is_sent_to_inbox AS IsSentToInbox,
    dnt.create_time AS CreateTime,
    dnt.device_properties AS DeviceProperties
FROM DeviceNotificationTemplates AS dnt
WHERE dnt.device_notification_template_id = @id";

        //
        // Summary:
        //     Query to select template tasks.
        public const string SelectDeviceTemplateTasks =
	    @"
SELECT
	t.task_id AS TaskId,
	t.isEnable AS IsEnabled,
	t.taskJsonDefinition AS [Definition]
FROM DeviceNotificationTemplateTasks AS dntt
INNER JOIN Tasks AS t
	ON t.task_id = dntt.task_id
WHERE dntt.device_notification_template_id = @id";

        //
        // Summary:
        //     Query to select template email recipients.
        public const string SelectTemplateEmailRecipients =
	    @"
SELECT recipient AS Recipient
FROM DeviceNotificationTmplEmail
WHERE device_notification_template_id = @id";

        //
        // Summary:
        //     Query to select device templeate targets.
        public const string SelectDeviceTemplateTargets =
	    @"
SELECT device_id AS Target
FROM DeviceNotificationTmplTrg
WHERE device_notification_template_id = @id";



        //
        // Summary:
        //     Query to select view template targets.
        public const string SelectViewTemplateTargets =
	     @"
SELECT ""view_id"" AS Target
FROM ""ViewNotificationTmplTrg""
WHERE ""device_notification_template_id"" = @id";

        //
        // Summary:
        //     Query to select template create time.
        public const string SelectTemplateCreateTime =
	    @"
SELECT create_time AS CreateTime
FROM DeviceNotificationTemplates
WHERE device_notification_template_id = @id";

        //
        // Summary:
        //     SQL Template to insert notification template with current create time.
        public const string InsertTemplateWithDate =
	 @"
INSERT INTO DeviceNotificationTemplates (name, is_sent_to_inbox, create_time, template_trgt, device_properties)
VALUES (@name, @isSentToInbox, @createTime, @templateTrgt, @deviceProperties);
SELECT CONVERT(int, SCOPE_IDENTITY())";

        //
        // Summary:
        //     SQL Template to insert notification template email recipient.
        public const string InsertTemplateEmailRecipient =
	    @"
INSERT INTO DeviceNotificationTmplEmail (device_notification_template_id, recipient)
VALUES (@id, @recipient)";

        //
        // Summary:
        //     SQL Template to insert template device target.
        public const string InsertDeviceTemplateTarget =
	    @"
INSERT INTO DeviceNotificationTmplTrg (device_notification_template_id, device_id)
VALUES (@id, @deviceId)";

        //
        // Summary:
        //     SQL Template to insert template view target.
        public const string InsertViewTemplateTarget =
	   @"
INSERT INTO ViewNotificationTmplTrg (device_notification_template_id, view_id)
VALUES (@id, @viewId)";

        //
        // Summary:
        //     SQL Template to insert template task.
        public const string InsertTemplateTask =
	    @"
INSERT INTO DeviceNotificationTemplateTasks (device_notification_template_id, task_id)
VALUES (@id, @taskId)";

        //
        // Summary:
        //     SQL Template to delete template.
        public const string DeleteTemplate =
	    @"
DELETE FROM DeviceNotificationTemplates
WHERE device_notification_template_id = @id";








        public const string UpdateNotificationTemplateName =
        @"
            UPDATE [DeviceNotificationTemplates]
                SET [name] = @templateName
                WHERE [device_notification_template_id] = @templateId";

        public const string SelectDeviceNotificationTemplateNames =
        @"
            SELECT [device_notification_template_id], [name]
            FROM [DeviceNotificationTemplates]
            WHERE [device_notification_template_id] IN (@templateIds)";
    }
}
