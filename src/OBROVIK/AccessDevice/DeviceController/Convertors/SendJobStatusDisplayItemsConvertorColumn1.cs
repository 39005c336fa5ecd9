/*
 * Fixes the send job status converter to column 0, so Vo2Ui and Ui2Vo use only the first element
 * and return one-element results.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using OBROVIK.Utility.Common.Log;

    /// <summary>
    /// Converter for the first send job status column.
    /// </summary>
    internal class SendJobStatusDisplayItemsConvertorColumn1 : BaseSendJobStatusDisplayItemsConvertor
    {
        /// <summary>
        /// With index 0, input arrays need at least one element.
        /// </summary>
        private const int COLUMN_INDEX = 0;
        public SendJobStatusDisplayItemsConvertorColumn1()
            : base(COLUMN_INDEX)
        {
        }
    }
}
