/*
 * Reads CSV rows from a stream one line at a time through a StreamReader. ReadLine skips blank
 * lines and hands each line to Parse. Parse splits a fully quoted row on "," and falls back to
 * ParseSingle, a comma-by-comma splitter that rejoins quoted pieces, when some field is not
 * cleanly quoted. ReadAllLines collects every row and then rewinds the stream.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace OBROVIK.Utility.Common.CSV {

    [Obsolete]
    public class CsvReader : IDisposable {
        private const string Quat = "\"";
        private const char Separation = ',';
        private const string Pattern = "\",\"";
        private readonly StreamReader _streamReader;
        private readonly Stream _stream;
        public CsvReader(Stream stream) {
            _stream = stream;
            _streamReader = new StreamReader(stream);
        }

        public List<string> ReadLine() {
            string s = _streamReader.ReadLine();
            // Null marks the end of the stream and ends the loop in ReadAllLines.
            if (s == null) {
                return null;
            }
            if (s == string.Empty) {
                // Each blank line adds one recursive call before the next line is read.
                return ReadLine();
            }
            return Parse(s).ToList();
        }

        public IList<IList<string>> ReadAllLines() {
            var result = new List<IList<string>>();
            List<string> line;
            while ((line = ReadLine()) != null) {
                result.Add(line);
            }
            // Rewinds the underlying stream after the last row; this needs a seekable stream.
            _stream.Position = 0;
            return result;
        }

        private IEnumerable<string> Parse(string s) {
            if (s.StartsWith(Quat) && s.EndsWith(Quat)) {
                // A quote left inside a piece after doubled quotes are removed means some field is
                // not quoted, so the row is split field by field instead.
                if (s.Length > 1 && Regex.Split(s.Substring(1, s.Length - 2), Pattern)
                        .Any(v => v.Replace(Quat + Quat, string.Empty).Contains(Quat))) {
                    return ParseSingle(s);
                }
                // Example: "a","b","c" splits on "," into "a, b and c", and only the first and
                // last pieces carry an outer quote to remove.
                var values = Regex.Split(s, Pattern);
                values[0] = values[0].Replace(Quat, string.Empty);
                // Replace removes every quote in these two fields, while middle fields keep any
                // doubled quotes.
                values[values.Length - 1] = values[values.Length - 1].Replace(Quat, string.Empty);
                return values;
            }
            return ParseSingle(s);
        }

        /// <summary>
        /// Parts between an opening quote and a part ending in a quote are rejoined with commas, as
        /// in Parser.ParseSingle.
        /// </summary>
        private IList<string> ParseSingle(string s) {
            var values = new List<string>();
            var pieceOpened = false;
            var pieceBuilder = string.Empty;
            var parts = s.Split(Separation);
            foreach (var part in parts) {

                if (pieceOpened) {
                    
                    if (part.EndsWith(Quat)) {
                        pieceBuilder = string.Concat(pieceBuilder, ",", part.Substring(0, part.Length - 1));
                        values.Add(pieceBuilder);
                        pieceBuilder = string.Empty;
                        pieceOpened = false;
                    } else {
                        pieceBuilder = string.Concat(pieceBuilder, ",", part);
                    }

                    continue;
                }

                if (part.StartsWith(Quat) && part.EndsWith(Quat)) {
                    // A part like "a"" ends in an escaped quote, so it opens a piece; "" alone is
                    // an empty value.
                    if (part.EndsWith(Quat + Quat) && !part.EndsWith(Quat + Quat + Quat) && part != Quat + Quat) {
                        pieceOpened = true;
                        pieceBuilder = part.Substring(1);
                    } else {
                        values.Add(part.Substring(1, part.Length - 2));
                    }
                    continue;
                }

                if (part.StartsWith(Quat) && !part.EndsWith(Quat)) {

                    pieceOpened = true;
                    pieceBuilder += part.Substring(1);
                    continue;

                }

                

                values.Add(part);

            }

            return values;
        }

        #region IDisposable Members

        public void Dispose() {
            // Disposing the StreamReader also closes the stream passed to the constructor.
            _streamReader.Dispose();
        }

        #endregion

    }

}
