using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.DeviceList.Enums;

namespace OBROVIK.Worker.Export.Helpers.Converters
{
    /// <summary>
    /// Maps an export format to the file extension of the exported file, without a dot; the
    /// extensions are keys of ContentTypeToFileExtensionConverter.
    /// </summary>
    public sealed class ExportFormatConverter : BaseMapConverter<ExportFormat, string>
    {
        public ExportFormatConverter() : base(ExportFormat.CSV, "csv", throwExceptionIfNotFound: true)
        {
        }

        protected override void Init()
        {
            Map.Clear();

            Map.Add(ExportFormat.CSV, "csv");
            Map.Add(ExportFormat.PDF, "pdf");
        }
    }
}
