namespace OBROVIK.DataAccess.Data.NotificationTemplates.Queries
{
	using OBROVIK.DataAccess.DbController.Abstract;

	/// <summary>
	/// Provides queries for FireBird or SqlServer.
	/// </summary>
	public abstract class QueryProvider : IQueryProviderType
	{
		/// <summary>
		/// Select per page templates` statement.
		/// </summary>
		public virtual string SelectTemplatesPerPage { get; } = null;

		/// <summary>
		/// Select templates` statement.
		/// </summary>
		public virtual string SelectTemplates { get; } = null;

		/// <summary>
		/// Count templates` statement.
		/// </summary>
		public virtual string SelectTemplatesCount { get; } = null;

		/// <summary>
		/// Select template` statement.
		/// </summary>
		public virtual string SelectTemplate { get; } = null;

		/// <summary>
		/// Select template` tasks` statement.
		/// </summary>
		public virtual string SelectTemplateTasks { get; } = null;

		/// <summary>
		/// Select template` email recipients` statement.
		/// </summary>
		public virtual string SelectTemplateEmailRecipients { get; } = null;

		/// <summary>
		/// Select template` device targets` statement.
		/// </summary>
		public virtual string SelectDeviceTemplateTargets { get; } = null;

		/// <summary>
		/// Select template` create time` statement.
		/// </summary>
		public virtual string SelectTemplateCreateTime { get; } = null;

		/// <summary>
		/// Insert template` statement.
		/// </summary>
		public virtual string InsertTemplate { get; } = null;

		/// <summary>
		/// Insert template` with date` statement.
		/// </summary>
		public virtual string InsertTemplateWithDate { get; } = null;

		/// <summary>
		/// Insert template email recipient` statement.
		/// </summary>
		public virtual string InsertTemplateEmailRecipient { get; } = null;

		/// <summary>
		/// Insert device template target.` statement.
		/// </summary>
		public virtual string InsertDeviceTemplateTarget { get; } = null;

		/// <summary>
		/// Insert view template target.` statement.
		/// </summary>
		public virtual string InsertViewTemplateTarget { get; } = null;

		/// <summary>
		/// Insert template task` statement.
		/// </summary>
		public virtual string InsertTemplateTask { get; } = null;

		/// <summary>
		/// Delete template` statement.
		/// </summary>
		public virtual string DeleteTemplate { get; } = null;

		/// <summary>
		/// Select view template targets` statement.
		/// </summary>
		public virtual string SelectViewTemplateTargets { get; } = null;

		/// <summary>
		/// Update notification template name` statement.
		/// </summary>
		public virtual string UpdateNotificationTemplateName { get; } = null;

		/// <summary>
		/// Select device notification template names> statement.
		/// </summary>
		public virtual string SelectDeviceNotificationTemplateNames { get; } = null;
	}
}
