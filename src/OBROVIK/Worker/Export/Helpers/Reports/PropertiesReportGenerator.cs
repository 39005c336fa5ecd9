/*
 * Supplies device property report entries and, before export, rewrites them in place into display
 * form. Capability flags become localized Yes or No, colour support becomes a colour or
 * black-and-white label, and total memory is divided by 1024.
 */
using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Reports;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Worker.Export.Helpers.Reports
{
    internal class PropertiesReportGenerator : ReportGenerator<PropertiesReport>
    {
        /// <summary>
        /// Static, so every instance shares one lazily resolved localizer service, while each call
        /// still picks the language by its locale.
        /// </summary>
        private static Lazy<ILocalizer> lazyLocalizer = IoC.Instance().GetLazy<ILocalizer>();

        public PropertiesReportGenerator(IEnumerable<string> deviceIds) : base(deviceIds) {}

        protected override IEnumerable<PropertiesReport> GetEntriesFromDb(string dateFormat, DateTime? startTime, DateTime? endTime)
        {
            return reportsDataAccess.GetDevicePropertiesReportProperties(deviceIds, dateFormat, startTime, endTime);
        }

        protected override void ConvertEntriesBeforeExport(IEnumerable<PropertiesReport> entries, string locale)
        {
            ILanguageLocalizer localizer = lazyLocalizer.Value.Get(locale);
            foreach(PropertiesReport property in entries)
            {
                property.IsSupportDuplex = ConvertTrueFalseToYesNo(localizer, property.IsSupportDuplex);
                property.IsSupportHddSsd = ConvertTrueFalseToYesNo(localizer, property.IsSupportHddSsd);
                property.IsSupportPunch = ConvertTrueFalseToYesNo(localizer, property.IsSupportPunch);
                property.IsSupportStaple = ConvertTrueFalseToYesNo(localizer, property.IsSupportStaple);
                // The entries are changed in place, so converting the same objects twice would
                // divide the memory twice.
                property.TotalMemory = property.TotalMemory / 1024;
                property.IsColor = IsTrueString(property.IsColor) ? localizer.Localize("str_lbl_color") : localizer.Localize("str_lbl_black-white");
            }
        }

        private string ConvertTrueFalseToYesNo(ILanguageLocalizer localizer, string value)
        {
            if(IsTrueString(value))
                return localizer.Localize("str_lbl_Yes");

            return localizer.Localize("str_lbl_No");
        }

        private bool IsTrueString(string value)
        {
            // Exact, case-sensitive match with bool.TrueString ("True"); null, "true" and any
            // other text count as false and so give No or the black-and-white label.
            return value != null && bool.TrueString.Equals(value);
        }
    }
}
