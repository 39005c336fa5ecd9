/*
 * Contract for producing an export's content as a stream from an ExportModel.
 */
using System.IO;

namespace OBROVIK.Worker.Export.Helpers.ExportWorkers
{
    public interface IExportWorker
    {
        Stream GetContent(ExportModel model);
    }
}
