using System;
using System.IO;

namespace OBROVIK.Utility.Common.Compression.Abstract
{
    /// <summary>
    /// Writes streams as entries of one zip archive; disposing completes the archive.
    /// </summary>
    public interface IZipWriter : IDisposable
    {
        void Add(string fileName, Stream content);
    }
}
