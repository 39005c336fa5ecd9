/*
 * Fixes the store job status converter to column 0, so conversions read only the first element and
 * return one-element results.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using OBROVIK.Utility.Common.Log;

    /// <summary>
    /// Converter for the first store job status column.
    /// </summary>
    internal class StoreJobStatusDisplayItemsConvertorColumn1 : BaseStoreJobStatusDisplayItemsConvertor
    {
        /// <summary>
        /// With index 0, input arrays need at least one element.
        /// </summary>
        private const int COLUMN_INDEX = 0;
        public StoreJobStatusDisplayItemsConvertorColumn1()
            : base(COLUMN_INDEX)
        {
        }
    }
}
