/*
 * Declares a single import step that takes ParseInfo and returns an ImportResult.
 */
using OBROVIK.Utility.DomainModel.ImportKna;

namespace OBROVIK.DataAccess.Data.Abstract
{
    public interface IImportKnaDataAccess
    {
        ImportResult Import(ParseInfo result);
    }
}
