using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.ImportExport.Models
{
    /// <summary>
    /// Per-export formatting context built once from the language code: the localizer and the two
    /// date format strings.
    /// </summary>
    public class FormatColumnParameters
    {
        /// <summary>
        /// Current localizer
        /// </summary>
        public ILanguageLocalizer Localizer { get; private set; }

        /// <summary>
        /// Date format string for the request culture
        /// </summary>
        public string DateFormat { get; private set; }

        /// <summary>
        /// Simple date format string for the request culture
        /// </summary>
        public string SimpleDateFormat { get; private set; }

        public FormatColumnParameters(string locale)
        {
            // The localizer and date formats are resolved at construction, so a change of locale
            // needs a new instance.
            var localizer = IoC.Instance().Get<ILocalizer>();
            Localizer = localizer.Get(locale);
            DateFormat = DateTimeUtil.GetDateFormat(locale);
            SimpleDateFormat = DateTimeUtil.GetDateFormatSimple(locale);
        }
    }
}
