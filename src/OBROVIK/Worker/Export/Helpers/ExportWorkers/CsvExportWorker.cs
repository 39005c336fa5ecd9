using System.IO;
using System.Text;
using OBROVIK.Utility.Common.CSV;

namespace OBROVIK.Worker.Export.Helpers.ExportWorkers
{
    /// <summary>
    /// Writes the model as CSV in UTF-8 with a byte order mark: the header line, then one line per
    /// row.
    /// </summary>
    public class CsvExportWorker : IExportWorker
    {
        public Stream GetContent(ExportModel model)
        {
            var stream = new MemoryStream();
            using (var writer = new StreamWriter(stream, new UTF8Encoding(true), 1024, true))
            {
                writer.WriteCsvRow(model.Header);
                foreach (var row in model.Data)
                {
                    writer.WriteCsvRow(row);
                }
            }

            stream.Position = 0;
            return stream;
        }
    }
}
