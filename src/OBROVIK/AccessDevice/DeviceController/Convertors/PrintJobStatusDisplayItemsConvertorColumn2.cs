/*
 * Fixes the print job status converter to column 1. Vo2Ui returns a two-element list, e.g. ["",
 * "Job name"], with column 0 left empty.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using OBROVIK.Utility.Common.Log;

    /// <summary>
    /// Converter for the second print job status column.
    /// </summary>
    internal class PrintJobStatusDisplayItemsConvertorColumn2 : BasePrintJobStatusDisplayItemsConvertor
    {
        /// <summary>
        /// With index 1, input arrays need at least two elements, or indexing throws.
        /// </summary>
        private const int COLUMN_INDEX = 1;
        public PrintJobStatusDisplayItemsConvertorColumn2() : base(COLUMN_INDEX)
        {
        }
    }
}
