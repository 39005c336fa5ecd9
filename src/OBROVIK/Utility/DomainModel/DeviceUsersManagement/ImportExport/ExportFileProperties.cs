/*
 * Carries an exported file as a stream together with its file name and MIME type, all set once by
 * the constructor; the stream is stored as passed.
 */
namespace OBROVIK.Utility.DomainModel.DeviceUsersManagement.ImportExport
{
    using System.IO;

    public class ExportFileProperties
    {
        public ExportFileProperties(Stream stream, string fileName, string mimeType)
        {
            this.Stream = stream;
            this.FileName = fileName;
            this.MimeType = mimeType;
        }

        public string FileName { get; private set; }
        public Stream Stream { get; private set; }

        public string MimeType { get; private set; }
    }
}
