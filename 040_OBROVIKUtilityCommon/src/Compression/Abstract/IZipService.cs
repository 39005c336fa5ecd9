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
    }
}
