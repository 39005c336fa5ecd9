/*
 * Parses CSV text into rows of fields and writes zip archives into a stream. SplitToTable breaks
 * the content into lines, drops blank ones and an optional header, then runs Parse on each line. A
 * line wrapped in quotes is split by a regular expression on commas outside quotes. Any other line
 * goes through ParseSingle, which splits on every comma and rejoins the pieces of a quoted value.
 * ZipArchiveWriter adds entries to one archive over a caller's stream and rewinds that stream on
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text.RegularExpressions;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.DomainModel.Attributes;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.CSV
{
    public abstract class Parser {
        protected const string Quat = "\"";
        private const string Separator = ",";
        protected const char Separation = ',';
        protected const string EnumValuesSeparation = ", ";
        /// <summary>
        /// Rows are produced lazily by Select, so parsing happens while the caller enumerates; null
        /// or empty content gives an empty list.
        /// </summary>
        public static IEnumerable<IList<string>> SplitToTable(string content, bool containsHeader = true)
        {
            // Lines are split on "\r\n", "\n" or "\r", whatever the platform newline is;
            // blank lines are dropped before the header is skipped.
            return string.IsNullOrEmpty(content)
                      ? new List<IList<string>>()
                      : content.Split(new string[] { "\r\n", "\n", "\r" }, StringSplitOptions.RemoveEmptyEntries).Skip(containsHeader ? 1 : 0).Select(Parse);
        }

        private static IList<string> Parse(string s)
        {
            if (s.StartsWith(Quat) && s.EndsWith(Quat))
            {
                // Splits only on commas outside quotes, so a quoted value that contains a
                // comma stays one field.
                var values = Regex.Split(s, Separator + "(?=(?:[^\"]*\"[^\"]*\")*[^\"]*$)");
                // Every quote is removed from every field, so "a","b" becomes a and b.
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = values[i].Replace(Quat, string.Empty);
                }

                values[values.Length - 1] = values[values.Length - 1].Replace(Quat, string.Empty);
                return values;
            }
            return ParseSingle(s);
        }

        private static IList<string> ParseSingle(string s)
        {
            var values = new List<string>();
            var pieceOpened = false;
            var pieceBuilder = string.Empty;
            // Example: a,"b,c",d splits into a, "b, c" and d; the second part opens a piece, the
            // third closes it, and the result is a, b,c and d.
            var parts = s.Split(Separation);
            foreach (var part in parts)
            {

                if (pieceOpened)
                {

                    if (part.EndsWith(Quat))
                    {
                        // The closing quote is cut off, and the comma that Split consumed is put
                        // back between the pieces.
                        pieceBuilder = string.Concat(pieceBuilder, ",", part.Substring(0, part.Length - 1));
                        values.Add(pieceBuilder);
                        pieceBuilder = string.Empty;
                        pieceOpened = false;
                    }
                    else
                    {
                        pieceBuilder = string.Concat(pieceBuilder, ",", part);
                    }

                    continue;
                }

                if (part.StartsWith(Quat) && part.EndsWith(Quat))
                {
                    // A part such as "a"" ends in an escaped quote rather than a closing one, so
                    // it starts a piece that keeps collecting; "" alone is an empty value.
                    if (part.EndsWith(Quat + Quat) && !part.EndsWith(Quat + Quat + Quat) && part != Quat + Quat)
                    {
                        pieceOpened = true;
                        pieceBuilder = part.Substring(1);
                    }
                    else
                    {
                        // Only the outer quotes are cut; doubled quotes inside stay doubled.
                        values.Add(part.Substring(1, part.Length - 2));
                    }
                    continue;
                }

                if (part.StartsWith(Quat) && !part.EndsWith(Quat))
                {

                    pieceOpened = true;
                    pieceBuilder += part.Substring(1);
                    continue;

                }



                // An unquoted part is kept as it is, including any spaces around it.
                values.Add(part);

            }

            return values;
        }
    }
}
namespace OBROVIK.Utility.Common.Compression
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using OBROVIK.Utility.Common.Compression.Abstract;
    using OBROVIK.Utility.Common.CSV;
    using OBROVIK.Utility.Common.Email.Abstract;
    using OBROVIK.Utility.DomainModel.Attributes;
    using OBROVIK.Utility.Ioc;
    using System.Diagnostics.CodeAnalysis;
  class ZipArchiveWriter : IZipWriter
  {
        private readonly Stream _outStream;
        private readonly ZipArchive _archive;
        public ZipArchiveWriter(Stream outputStream)
        {
            _outStream = outputStream;
            // leaveOpen is true, so disposing the archive leaves outputStream open for the caller
            // to read.
            _archive = new ZipArchive(outputStream, ZipArchiveMode.Create, true);
        }

        public void Add(string fileName, Stream content)
        {
            // Each entry is written completely before Add returns; content is copied from its
            // current position to its end.
            using (Stream entryStream = _archive.CreateEntry(fileName).Open())
            {
                content.CopyTo(entryStream);
            }
        }
        public void Dispose()
        {
            // Disposing the archive writes the zip's closing records, so the stream holds a
            // complete zip only after this; setting Position then needs a seekable stream.
            _archive.Dispose();
            _outStream.Position = 0;
        }
    }
}
