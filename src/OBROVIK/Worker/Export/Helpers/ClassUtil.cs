/*
 * Turns a device list view into an export model for a client's locale: a header of column names,
 * then one row of text cells per device. Each row's cells come from the device's property map in
 * the same column order as the header, so they line up. The culture comes from the client locale,
 * or the current culture if the locale is not recognised. It is used for the application name and
 * the yes/no text of boolean columns, while status numbers become status names.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Device.Enums;
using OBROVIK.Utility.DomainModel.DeviceList;
using OBROVIK.Utility.Resources;
using OBROVIK.Worker.Export.Helpers.Converters;
using OBROVIK.Worker.Export.Helpers.ExportWorkers;

namespace OBROVIK.Worker.Export.Helpers
{
    public sealed class ClassUtil
    {
        public static readonly ExportFormatConverter ExportFormatConverter =
            new ExportFormatConverter();

        private readonly IResourceManager _resourceManager;

        public ClassUtil(IResourceManager resourceManager)
        {
            // Fails at construction, because Convert and LocalizeValue both read resource strings
            // through this manager.
            if (resourceManager == null) throw new ArgumentNullException(nameof(resourceManager));
            _resourceManager = resourceManager;
        }

        public ExportModel Convert(string viewName, IEnumerable<ColumnsTypes> columns,
            IEnumerable<DeviceRow> rows, string clientLocale)
        {
            var userCulture = GetCulture(clientLocale);
            var exportModel = new ExportModel
            {
                Name = viewName,
                ApplicationName = _resourceManager.GetString(StringKey.str_Export_Row_Application, userCulture)
            };
            var header = new List<string>();
            exportModel.Header = header;
            foreach (var column in columns)
            {
                var key = LocalizeHeader(column, userCulture);
                header.Add(key);
            }

            var bodyRows = new List<List<string>>();
            exportModel.Data = bodyRows;

            foreach (var row in rows)
            {
                var listRow = new List<string>();
                foreach (var column in columns)
                {
                    PropertyValue value;
                    // A device with no entry for a column gets null, and LocalizeValue returns
                    // null for it in every column, because a null status does not parse and a null
                    // boolean gives null.
                    var stringValue = row.Properties.TryGetValue(column, out value) ? value.Value : null;
                    var localizedValue = LocalizeValue(column, stringValue, userCulture);
                    listRow.Add(localizedValue);
                }

                bodyRows.Add(listRow);
            }

            return exportModel;
        }

        private static CultureInfo GetCulture(string clientLocale)
        {
            try
            {
                return new CultureInfo(clientLocale);
            }
            catch (CultureNotFoundException)
            {
                // An unknown locale name does not fail the export; a name that matches no culture
                // yields the thread's current culture instead.
                return CultureInfo.CurrentCulture;
            }
        }

        /// <summary>
        /// No column has a resource key of its own, so the header is the column's name.
        /// </summary>
        private string LocalizeHeader(ColumnsTypes columnType, CultureInfo userCulture)
        {
            return columnType.ToString();
        }

        /// <summary>
        /// A status stored as its number is shown by its name; status text that does not parse as
        /// a DeviceStatus falls through and is returned unchanged.
        /// </summary>
        private string LocalizeValue(ColumnsTypes columnType, string value, CultureInfo userCulture)
        {
            DeviceStatus status;
            // TryParse accepts a name or a number, and IsDefined then rejects numbers that have no
            // member, so such a number is returned unchanged as text by the last line.
            if (columnType == ColumnsTypes.Status && Enum.TryParse(value, out status) &&
                Enum.IsDefined(typeof(DeviceStatus), status))
            {
                return status.ToString();
            }
            if (ColumnIdToDbNameConverter.BooleanColumns.Contains(columnType))
            {
                bool isTrue;
                // bool.TryParse ignores case and surrounding whitespace, so "TRUE" gives the yes
                // text, while any other text such as "1" or "yes" leaves the cell null.
                if (!string.IsNullOrWhiteSpace(value) && bool.TryParse(value, out isTrue))
                    return isTrue
                        ? _resourceManager.GetString(StringKey.str_yes, userCulture)
                        : _resourceManager.GetString(StringKey.str_no, userCulture);
                return null;
            }
            return value;
        }
    }
}
