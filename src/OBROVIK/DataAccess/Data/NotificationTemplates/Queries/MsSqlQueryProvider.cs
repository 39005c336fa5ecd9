/*
 * Supplies the SQL Server text for every query that QueryProvider declares, each as a property
 * returning a fixed string with named parameters such as @id, @min and @max. The listing queries
 * join templates to their tasks and keep only templates with at least one task. They add
 * per-template counts of email recipients and of targets. A new template is inserted first and its
 * generated id is returned. That id then serves as @id for the recipient, target and task inserts
 * and for the select-by-id queries that read those child tables back.
 */
using OBROVIK.DataAccess.DbController.Abstract;

namespace OBROVIK.DataAccess.Data.NotificationTemplates.Queries
{
    public class MsSqlQueryProvider : QueryProvider, IMsSqlQueryProviderType
    {
        public override string SelectTemplatesPerPage
        {
            get
            {
                // The LEFT JOIN followed by IS NOT NULL keeps only templates that have at least
                // one task. IsEnabled is read from the first task row of the template, so each
                // template gets one row.
                return @"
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
		(
			SELECT TOP 1 t.isEnable
			FROM DeviceNotificationTemplateTasks AS dntt
			INNER JOIN Tasks AS t
				ON t.task_id = dntt.task_id
			WHERE dntt.device_notification_template_id = dnt.device_notification_template_id
		) AS IsEnabled,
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
			dntt.device_notification_template_id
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
            }
        }

        /// <summary>
        /// Returns every template with at least one task, oldest first, and adds IsPredefined,
        /// which the paged query does not return. The DISTINCT subquery keeps isEnable, so a
        /// template whose tasks hold both isEnable values matches two subquery rows and appears
        /// twice. TargetsCount picks its table by template_trgt, as in the paged query.
        /// </summary>
        public override string SelectTemplates
        {
            get
            {
                return @"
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
            }
        }

        /// <summary>
        /// Counts the same set of templates that the paged query numbers. The DISTINCT subquery
        /// gives at most one join match per template, so a template with three tasks adds 1, not 3.
        /// </summary>
        public override string SelectTemplatesCount
        {
            get
            {
                return @"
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
            }
        }

        /// <summary>
        /// The IsEnabled subquery reads the first task row of the template. It also has no ORDER BY.
        /// </summary>
        public override string SelectTemplate
        {
            get
            {
                // Unlike the listing queries, this does not require a task, so IsEnabled is NULL
                // for a template without tasks. DeviceProperties may also be NULL, which
                // GetTemplate maps to a null array.
                return @"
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
            }
        }

        public override string SelectTemplateTasks
        {
            get
            {
                // One row per task linked to template @id; Definition is the task's JSON text,
                // which GetTasks parses.
                return @"
SELECT
	t.task_id AS TaskId,
	t.isEnable AS IsEnabled,
	t.taskJsonDefinition AS [Definition]
FROM DeviceNotificationTemplateTasks AS dntt
INNER JOIN Tasks AS t
	ON t.task_id = dntt.task_id
WHERE dntt.device_notification_template_id = @id";
            }
        }

        public override string SelectTemplateEmailRecipients
        {
            get
            {
                return @"
SELECT recipient AS Recipient
FROM DeviceNotificationTmplEmail
WHERE device_notification_template_id = @id";
            }
        }

        public override string SelectDeviceTemplateTargets
        {
            get
            {
                return @"
SELECT device_id AS Target
FROM DeviceNotificationTmplTrg
WHERE device_notification_template_id = @id";
            }
        }

        public override string SelectTemplateCreateTime
        {
            get
            {
                return @"
SELECT create_time AS CreateTime
FROM DeviceNotificationTemplates
WHERE device_notification_template_id = @id";
            }
        }

        public override string InsertTemplateWithDate
        {
            get
            {
                // Runs the insert and then returns the new identity as an int. The CONVERT is
                // needed because SCOPE_IDENTITY yields a decimal, and it sees only identities made
                // in this scope, not those from triggers. The caller reads that scalar and passes
                // it as @id to the child inserts, so this statement must run before them.
                return @"
INSERT INTO DeviceNotificationTemplates (name, is_sent_to_inbox, create_time, template_trgt, device_properties)
VALUES (@name, @isSentToInbox, @createTime, @templateTrgt, @deviceProperties);
SELECT CONVERT(int, SCOPE_IDENTITY())";
            }
        }

        public override string InsertTemplateEmailRecipient
        {
            get
            {
                return @"
INSERT INTO DeviceNotificationTmplEmail (device_notification_template_id, recipient)
VALUES (@id, @recipient)";
            }
        }

        public override string InsertDeviceTemplateTarget
        {
            get
            {
                return @"
INSERT INTO DeviceNotificationTmplTrg (device_notification_template_id, device_id)
VALUES (@id, @deviceId)";
            }
        }

        public override string InsertTemplateTask
        {
            get
            {
                return @"
INSERT INTO DeviceNotificationTemplateTasks (device_notification_template_id, task_id)
VALUES (@id, @taskId)";
            }
        }

        public override string DeleteTemplate
        {
            get
            {
                // Removes only the DeviceNotificationTemplates row with that id; this statement
                // names no child table.
                return @"
DELETE FROM DeviceNotificationTemplates
WHERE device_notification_template_id = @id";
            }
        }

        public override string InsertViewTemplateTarget
        {
            get
            {
                return @"
INSERT INTO ViewNotificationTmplTrg (device_notification_template_id, view_id)
VALUES (@id, @viewId)";
            }
        }

        public override string SelectViewTemplateTargets
        {
            get
            {
                // Double-quoted names are read as identifiers only while QUOTED_IDENTIFIER is ON;
                // view_id comes back as an int, which GetViewTargets turns into a string.
                return @"
SELECT ""view_id"" AS Target
FROM ""ViewNotificationTmplTrg""
WHERE ""device_notification_template_id"" = @id";
            }
        }

        public override string UpdateNotificationTemplateName
        {
            get
            {
                // Takes @templateName and @templateId rather than the @id name the other
                // statements share.
                return @"
            UPDATE [DeviceNotificationTemplates]
                SET [name] = @templateName
                WHERE [device_notification_template_id] = @templateId";
            }
        }

        public override string SelectDeviceNotificationTemplateNames
        {
            get
            {
                // Columns are not aliased, so readers must use device_notification_template_id and
                // name.
                return @"
            SELECT [device_notification_template_id], [name]
            FROM [DeviceNotificationTemplates]
            WHERE [device_notification_template_id] IN (@templateIds)";
            }
        }
    }
}
