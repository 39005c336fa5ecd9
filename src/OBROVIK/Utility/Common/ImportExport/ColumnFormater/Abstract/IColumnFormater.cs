 using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract
{
    /// <summary>
    /// Formats a single column value for export; the parameters decide the output format, so one
    /// implementation can serve many columns.
    /// </summary>
    public interface IColumnFormater
    {
        /// <summary>
        /// Gets a string representing a date with the given format
        /// </summary>
        /// <param name="parameters">Parameters</param>
        /// <param name="value">Value of a DateTime</param>
        /// <returns>A string representing a date</returns>
        string FormatValue(FormatColumnParameters parameters, object value);
    }
}
