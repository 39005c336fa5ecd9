/*
 * Writes CSV rows and blank lines to any TextWriter as extension methods. A field is quoted when
 * forced or when it holds a comma, quote or line break, and quotes inside it are doubled.
 */
using System;
using System.IO;

namespace OBROVIK.Utility.Common.CSV
{
    public static class CsvWriter {
    
        static readonly char[] SpecialChars = {',', '"', '\r', '\n'};

        public static void WriteCsvRow(this TextWriter writer, System.Collections.Generic.IEnumerable<string> values, bool forceQuote = false) {
            if (values == null) { return; }
            var first = true;

            foreach (string value in values) {
                if (first) {
                    first = false;
                }
                else {
                    writer.Write(',');
                }
                string val = value;
                // Doubling keeps the field readable as one value: a"b is written as "a""b", and
                // the quote it contains also makes it need quoting.
                if (val != null && val.IndexOf('"') > -1) {
                    val = val.Replace("\"", "\"\"");
                }
                bool quote = (forceQuote || (value != null && value.IndexOfAny(SpecialChars) > -1));
                if (quote) {
                    writer.Write('"');
                }
                // A null value writes nothing, so it shows as an empty field unless forceQuote
                // turns it into "".
                writer.Write(val);
                if (quote) {
                    writer.Write('"');
                }
            }
            writer.WriteLine();
        }

        public static void WriteEmptyRows(this TextWriter writer, int rowsCount = 2)
        {
            for (int i = 0; i < rowsCount; i++) {
                writer.WriteLine();
            }
        }
    }

}
