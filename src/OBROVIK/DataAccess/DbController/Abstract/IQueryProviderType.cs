namespace OBROVIK.DataAccess.DbController.Abstract
{
    /// <summary>
    /// Marks the dialect-neutral query text set of a data access area; DatabaseFactory.CreateQueryProvider returns it.
    /// </summary>
    public interface IQueryProviderType
    {
    }
}
