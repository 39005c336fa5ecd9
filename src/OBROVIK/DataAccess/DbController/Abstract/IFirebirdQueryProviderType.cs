namespace OBROVIK.DataAccess.DbController.Abstract
{
    /// <summary>
    /// Marks a query provider that holds Firebird query texts.
    /// </summary>
    public interface IFirebirdQueryProviderType
    {
    }
}
