/*
 * Adds PDF table columns for a report entry type, one per public instance property, with headers
 * localized for the given locale. AddPdfColumns stores the filtered property list in a field that
 * RenderGrid then reads, so it must run first on each call. DeviceId never becomes a column. When
 * the type has Rank, that column goes first and the others follow from order 2.
 */
using System;
using System.Linq;
using System.Reflection;
using PdfRpt.FluentInterface;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Worker.Export.Helpers.Reports
{
    public class PdfGridColumnBuilder
    {
        private const string rankProperty = "Rank";
        private const string deviceIdProperty = "DeviceId";

        private Lazy<ILocalizer> lazyLocalizer = IoC.Instance().GetLazy<ILocalizer>();
        private PropertyInfo[] modelProperties;
        private string _locale;

        public PdfGridColumnBuilder(string locale)
        {
            _locale = locale;
        }

        public void AddPdfColumns(MainTableColumnsBuilder builder, Type instanseType)
        {
            PropertyInfo[] properties = instanseType.GetProperties(BindingFlags.Public | BindingFlags.Instance);

            // Example: properties Rank, DeviceId, Model and Serial leave Model and Serial here;
            // Rank is then added separately as order 1, followed by Model as 2 and Serial as 3.
            modelProperties = properties.Where(x => x.Name != deviceIdProperty && x.Name != rankProperty).ToArray();

            bool containRankProperty = properties.Any(x => x.Name == rankProperty);
            if (containRankProperty)
            {
                RenderGridWithRank(builder);
                return;
            }

            RenderGrid(builder);
        }

        private void RenderGrid(MainTableColumnsBuilder builder, ILanguageLocalizer localizer = null, int startColumnIndex = 1)
        {
            // RenderGridWithRank passes in the localizer it already fetched; a direct call fetches
            // one for the stored locale.
            localizer = localizer ?? lazyLocalizer.Value.Get(_locale);

            foreach (PropertyInfo modelProperty in modelProperties)
            {
                builder.AddColumn(column =>
                {
                    column.PropertyName(modelProperty.Name);
                    column.IsVisible(true);
                    // The header text is looked up by a resource key derived from the property
                    // name, rather than showing the raw name.
                    column.HeaderCell(localizer.Localize(ReportFormatHelper.GetResourceKey(modelProperty.Name)));
                    column.Order(startColumnIndex);
                    column.Width(1f);
                });
                startColumnIndex++;
            }
        }

        private void RenderGridWithRank(MainTableColumnsBuilder builder)
        {
            ILanguageLocalizer localizer = lazyLocalizer.Value.Get(_locale);

            builder.AddColumn(column =>
            {
                column.PropertyName(rankProperty);
                column.IsVisible(true);
                column.HeaderCell(localizer.Localize(ReportFormatHelper.GetResourceKey(rankProperty)));
                column.Order(1);
                column.Width(1f);
            });

            RenderGrid(builder, localizer, 2);
        }
    }
}
