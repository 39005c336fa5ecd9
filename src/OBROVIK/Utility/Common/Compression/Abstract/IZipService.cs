using System.Collections.Generic;
using System.IO;

namespace OBROVIK.Utility.Common.Compression.Abstract
{
    /// <summary>
    /// Writes and reads zip archives held in streams.
    /// </summary>
    public interface IZipService
    {
        IZipWriter CreateZipWriter(Stream outputStream);

        /// <summary>
        /// Each file entry of the archive, by its full name, as a stream positioned at its start.
        /// </summary>
        IDictionary<string, MemoryStream> Extract(Stream archive);

        /// <summary>
        /// The full names of the archive's file entries.
        /// </summary>
        IEnumerable<string> GetFileNames(Stream archive);

        /// <summary>
        /// Writes the file entries under the folder filterPath (every entry when it is empty) into the
        /// destination folder, their paths taken relative to that folder.
        /// </summary>
        void ExtractToFileSystem(Stream archive, string destination, string filterPath);
    }
}
