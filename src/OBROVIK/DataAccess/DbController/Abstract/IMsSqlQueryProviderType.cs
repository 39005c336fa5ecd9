namespace OBROVIK.DataAccess.DbController.Abstract
{
    /// <summary>
    /// Marks a query provider that holds SQL Server query texts.
    /// </summary>
    public interface IMsSqlQueryProviderType
    {
    }
}
