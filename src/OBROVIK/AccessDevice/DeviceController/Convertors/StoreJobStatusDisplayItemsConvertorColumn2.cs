/*
 * Fixes the store job status converter to column 1. Outputs have two elements, e.g. ["", "User
 * name"], with column 0 left empty.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using OBROVIK.Utility.Common.Log;

    /// <summary>
    /// Converter for the second store job status column.
    /// </summary>
    internal class StoreJobStatusDisplayItemsConvertorColumn2 : BaseStoreJobStatusDisplayItemsConvertor
    {
        /// <summary>
        /// With index 1, input arrays need at least two elements, or indexing throws.
        /// </summary>
        private const int COLUMN_INDEX = 1;
        public StoreJobStatusDisplayItemsConvertorColumn2() : base(COLUMN_INDEX)
        {
        }
    }
}
