/*
 * Wraps System.IO.Compression: reads archives from caller-owned streams and writes entries through
 * ZipArchiveWriter. Every reader skips folder entries and identifies files by their full path
 * inside the archive.
 */
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using OBROVIK.Utility.Common.Compression.Abstract;

namespace OBROVIK.Utility.Common.Compression
{
    /// <summary>
    /// Zip archives over System.IO.Compression.
    /// </summary>
    public class ZipService : IZipService
    {
        public IZipWriter CreateZipWriter(Stream outputStream)
        {
            return new ZipArchiveWriter(outputStream);
        }

        public IDictionary<string, MemoryStream> Extract(Stream archive)
        {
            var result = new Dictionary<string, MemoryStream>();
            // leaveOpen is true, so the caller's stream stays open and remains the caller's to
            // dispose.
            using (var zip = new ZipArchive(archive, ZipArchiveMode.Read, true))
            {
                foreach (var entry in zip.Entries)
                {
                    // Folder entries have no name and no content.
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        continue;
                    }

                    // Each entry is copied whole into memory, and the returned streams belong to
                    // the caller.
                    var content = new MemoryStream();
                    using (var entryStream = entry.Open())
                    {
                        entryStream.CopyTo(content);
                    }

                    // The stream is rewound so the caller reads the entry from its first byte.
                    content.Position = 0;
                    // If two entries have the same full name, the later one replaces the earlier.
                    result[entry.FullName] = content;
                }
            }

            return result;
        }

        public IEnumerable<string> GetFileNames(Stream archive)
        {
            using (var zip = new ZipArchive(archive, ZipArchiveMode.Read, true))
            {
                // ToList runs before the archive is disposed, so the names are read while it is
                // still open.
                return zip.Entries.Where(e => !string.IsNullOrEmpty(e.Name)).Select(e => e.FullName).ToList();
            }
        }

        public void ExtractToFileSystem(Stream archive, string destination, string filterPath)
        {
            // filterPath is normalised to forward slashes with one trailing slash: "docs\\sub\\"
            // becomes "docs/sub/". An empty filter gives an empty prefix, which every entry
            // matches.
            string prefix = string.IsNullOrEmpty(filterPath) ? string.Empty : filterPath.Replace('\\', '/').TrimEnd('/') + "/";
            using (var zip = new ZipArchive(archive, ZipArchiveMode.Read, true))
            {
                foreach (var entry in zip.Entries.Where(e => !string.IsNullOrEmpty(e.Name) && e.FullName.StartsWith(prefix)))
                {
                    // The prefix is cut off to get the relative path: with prefix "docs/sub/",
                    // entry "docs/sub/a/b.txt" is written to destination/a/b.txt.
                    string target = Path.Combine(destination, entry.FullName.Substring(prefix.Length));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    // Missing folders are created first, and an existing file is overwritten.
                    entry.ExtractToFile(target, true);
                }
            }
        }
    }
}
