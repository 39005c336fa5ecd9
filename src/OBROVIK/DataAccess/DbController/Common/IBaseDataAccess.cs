namespace OBROVIK.DataAccess.DbController.Common
{
    /// <summary>
    /// Common contract of the data-access classes built on <see cref="BaseDataAccess"/>.
    /// </summary>
    public interface IBaseDataAccess
    {
    }
}
