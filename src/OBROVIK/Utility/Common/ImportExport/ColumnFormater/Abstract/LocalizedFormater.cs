/*
 * Ties both the export path (FormatTypedValue) and the import path (ConvertBack) to the localized
 * hooks of a subclass. The subclass gets its texts only through ReinitializeLocalizationString, so
 * that call has to come before formatting.
 */
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract
{
    /// <summary>
    /// Formats and reads back values through localized texts, which ReinitializeLocalizationString loads.
    /// </summary>
    public abstract class LocalizedFormater<T> : TypedColumnFormater<T>, IImportFormater
    {
        public override string FormatTypedValue(FormatColumnParameters parameters, T value)
        {
            return FormatValueThatHasLocalization(parameters, value);
        }

        /// <summary>
        /// The typed result is returned as object, so a value type such as TimeSpan is boxed.
        /// </summary>
        public object ConvertBack(FormatColumnParameters parameters, string value)
        {
            return ConvertTypedBackThatHasLocalization(parameters, value);
        }

        public abstract string FormatValueThatHasLocalization(FormatColumnParameters parameters, T value);

        public abstract T ConvertTypedBackThatHasLocalization(FormatColumnParameters parameters, string value);

        public abstract void ReinitializeLocalizationString(ILanguageLocalizer localizer);
    }
}
