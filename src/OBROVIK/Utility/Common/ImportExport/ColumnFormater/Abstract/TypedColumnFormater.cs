using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract
{
    /// <summary>
    /// Formats the values of one type; values of other types give an empty string.
    /// </summary>
    public abstract class TypedColumnFormater<T> : IColumnFormater
    {
        public string FormatValue(FormatColumnParameters parameters, object value)
        {
            return value is T typedValue ? FormatTypedValue(parameters, typedValue) : string.Empty;
        }

        public abstract string FormatTypedValue(FormatColumnParameters parameters, T value);
    }
}
