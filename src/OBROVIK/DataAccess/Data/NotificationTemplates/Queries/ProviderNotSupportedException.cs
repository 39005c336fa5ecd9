namespace OBROVIK.DataAccess.Data.NotificationTemplates.Queries
{
    using OBROVIK.DataAccess.DbController.Exceptions;

    /// <summary>
    /// For not supported databases.
    /// </summary>
    public class ProviderNotSupportedException : DatabaseNotSupportedException
    {
    }
}
