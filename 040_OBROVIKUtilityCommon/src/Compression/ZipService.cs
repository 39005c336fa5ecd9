using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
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
            using (var zip = new ZipArchive(archive, ZipArchiveMode.Read, true))
            {
                foreach (var entry in zip.Entries)
                {
                    // Folder entries have no name and no content.
                    if (string.IsNullOrEmpty(entry.Name))
                    {
                        continue;
                    }

                    var content = new MemoryStream();
                    using (var entryStream = entry.Open())
                    {
                        entryStream.CopyTo(content);
                    }

                    content.Position = 0;
                    result[entry.FullName] = content;
                }
            }

            return result;
        }
    }
}
