/*
 * Builds quoted CSV text from a list of objects of T, with one column per writable public
 * property. Export first derives the column order and header texts, localizing headers that carry
 * a LocalizationKeyAttribute. It then turns each item into a row in that order. A cell goes
 * through the formatter registered for its property name if there is one, otherwise through enum
 * or default formatting, and every cell is escaped and quoted before the rows are joined. The
 * language passed to the constructor applies to headers, enum names and formatters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Microsoft.Extensions.Logging;
using System.Reflection;
using System.Text;
using OBROVIK.Utility.Common.CSV;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using OBROVIK.Utility.Common.ImportExport.Models;
using OBROVIK.Utility.DomainModel.Attributes;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.ImportExport
{
    public abstract class Exporter<T> : Parser where T : class
    {
        private readonly Lazy<Microsoft.Extensions.Logging.ILogger<Exporter<T>>> _log = IoC.Instance().GetLazy<Microsoft.Extensions.Logging.ILogger<Exporter<T>>>();

        /// <summary>
        /// Keyed by property name; a property with an entry here skips the enum and default
        /// formatting in PrepareRow, and a null value becomes an empty cell.
        /// </summary>
        protected IDictionary<string, IColumnFormater> ColumnFormaters = new Dictionary<string, IColumnFormater>();

        protected FormatColumnParameters FormatParameters;

        /// <summary>
        /// Public properties of T, read once in the constructor; their array order sets the column
        /// order.
        /// </summary>
        protected PropertyInfo[] Properties;

        public abstract List<string> NotExportedColumns { get; }

        public Exporter(string language)
        {
            FormatParameters = new FormatColumnParameters(language);
            Properties = typeof(T).GetProperties();
        }

        public string Export(IReadOnlyList<T> items)
        {
            if (items == null)
            {
                throw new ArgumentNullException(nameof(items));
            }

            // No items give an empty string, not even a header row.
            if (items.Count == 0)
            {
                return string.Empty;
            }

            var sb = new StringBuilder();

            try
            {
                const char cellCharSeparator = '"';
                var columnHeaders = PrepareColumnHeaders(items);
                var columnHeadersValues = columnHeaders.Select(ch => ch.Key).ToList();

                // The header row holds the display names, while data rows are matched to columns
                // by property name.
                var table = new List<List<string>> { columnHeaders.Select(ch => ch.Value).ToList() };

                table.AddRange(items.Select(item => PrepareRow(item, columnHeadersValues)));

                foreach (var row in table)
                {
                    foreach (var cell in row)
                    {
                        sb.Append($"{cellCharSeparator}{EscapeCell(cell)}{cellCharSeparator},");
                    }

                    // Removes the comma after the last cell before ending the row.
                    sb.Length -= 1;
                    sb.AppendLine();
                }

                
            }
            catch (Exception e)
            {
                // Logged and rethrown, so the caller still sees the failure and gets no partial
                // text.
                _log.Value.LogError($"ExportHelper.Export() Saving finished with errors: {e}");
                throw;
            }
            
            return sb.ToString();
        }

        private static string EscapeCell(string cell)
        {
            if (string.IsNullOrEmpty(cell))
            {
                return cell;
            }

            var first = cell[0];
            // A cell starting with =, +, -, @, tab or carriage return gets a leading apostrophe so
            // spreadsheet programs read it as text, unless the whole cell parses as a number:
            // "-12.5" stays, "=1+2" becomes "'=1+2".
            if ((first == '=' || first == '+' || first == '-' || first == '@' || first == '\t' || first == '\r')
                && !double.TryParse(cell, NumberStyles.Float, CultureInfo.InvariantCulture, out _))
            {
                cell = "'" + cell;
            }

            // Quotes are doubled because Export wraps every cell in quotes.
            return cell.Replace("\"", "\"\"");
        }

        private List<KeyValuePair<string, string>> PrepareColumnHeaders(IReadOnlyList<T> items)
        {
            var headers = new List<string>();
            var columnHeaders = new List<KeyValuePair<string, string>>();

            foreach (var prop in Properties)
            {
                // Read-only properties and those named in NotExportedColumns get no column.
                if (headers.Contains(prop.Name) || !prop.CanWrite || NotExportedColumns.Contains(prop.Name))
                {
                    continue;
                }

                var key = prop.Name;
                var localizationKeyAttribute = prop.GetCustomAttribute<LocalizationKeyAttribute>(false);

                // Header text is the localized text of the attribute key in upper case, or the
                // bare property name when the property has no such attribute.
                var name = localizationKeyAttribute == null ? prop.Name : FormatParameters.Localizer.Localize(localizationKeyAttribute.Key.ToUpper());
                var header = new KeyValuePair<string, string>(key, name);
                columnHeaders.Add(header);
            }

        
            
            return columnHeaders;
        }

        private List<string> PrepareRow(T item, List<string> columns)
        {
            var values = new List<string>(columns.Count);
            // Filling the list with nulls lets values be set by column index in any order; a
            // column left unset stays null and is written as an empty cell.
            values.AddRange(new string[columns.Count]);

            foreach (var prop in Properties.Where(p => columns.Contains(p.Name) && !NotExportedColumns.Contains(p.Name)))
            {
                string value;

                var valueTemp = prop.GetValue(item, null);
                if (ColumnFormaters.TryGetValue(prop.Name, out var columnFormater))
                {
                    value = valueTemp != null
                      ? columnFormater.FormatValue(FormatParameters, valueTemp)
                      : string.Empty;
                    
                }
                else
                {
                    // Only a property whose declared type is an enum takes the localized enum
                    // path; a nullable enum goes to FormatValue and is written with ToString.
                    value = prop.PropertyType.GetTypeInfo().IsEnum ? FormatEnumValue(valueTemp as Enum) : FormatValue(valueTemp);
                }

                values[columns.IndexOf(prop.Name)] = value;
            }
            return values;
        }

        private string FormatValue(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // Exact type checks: only int[] and List<string> are joined with commas and no spaces,
            // so {1, 2, 3} gives "1,2,3"; other collections fall through to ToString.
            if (value.GetType() == typeof(int[]))
            {
                var intArray = (int[])value;
                var res = string.Empty;

                for (var i = 0; i < intArray.Length; i++)
                {
                    if (i > 0)
                    {
                        res += ",";
                    }

                    res += intArray[i].ToString();
                }

                return res;
            }

            if (value.GetType() == typeof(List<string>))
            {
                var intArray = (List<string>)value;
                var res = string.Empty;

                for (var i = 0; i < intArray.Count; i++)
                {
                    if (i > 0)
                    {
                        res += ",";
                    }

                    res += intArray[i].ToString();
                }

                return res;
            }

            return value.ToString();
        }

        private string FormatEnumValue(Enum value)
        {
            //Format an enumeration object;

            var valueStr = value.ToString();

            // Splits on EnumValuesSeparation so that each member name of a combined flags value is
            // translated on its own.
            var valueStringArr = valueStr.Split(new[] { EnumValuesSeparation }, StringSplitOptions.RemoveEmptyEntries);

            var stringBuilder = new StringBuilder();

            for (var arrIndex = 0; arrIndex < valueStringArr.Length; arrIndex++)
            {
                // GetField returns null when a part is a number rather than a member name, so such
                // parts are written unchanged.
                var enLocaizationAttibute = value.GetType().GetTypeInfo().GetField(valueStringArr[arrIndex])?.GetCustomAttribute<LocalizationKeyAttribute>(false);

                stringBuilder.Append(enLocaizationAttibute == null ? valueStringArr[arrIndex] : this.FormatParameters.Localizer.Localize(enLocaizationAttibute.Key.ToUpper()));

                if (arrIndex < valueStringArr.Length - 1)
                {
                    stringBuilder.Append(EnumValuesSeparation);
                }
            }

            return stringBuilder.ToString();
        }
    }
}
