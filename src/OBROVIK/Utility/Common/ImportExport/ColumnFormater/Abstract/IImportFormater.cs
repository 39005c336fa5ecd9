 using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract
{
    public interface IImportFormater
    {
        /// <summary>
        /// Gets a string representing a date with the given format
        /// </summary>
        /// <param name="parameters">Parameters</param>
        /// <param name="value">Value from excel</param>
        /// <returns>A value representing a date</returns>
        object ConvertBack(FormatColumnParameters parameters, string value);
    }
}
