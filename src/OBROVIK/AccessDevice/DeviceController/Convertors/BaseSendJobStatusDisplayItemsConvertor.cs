/*
 * Supplies the five rows that pair SEND_JOB_STATUS_DISPLAY_ITEM_TYPE member names with display
 * labels for send job status items. BaseStatusJobConverter turns these rows into its two lookup
 * dictionaries when Initialize is called.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using OBROVIK.Utility.Common.Log;

    internal class BaseSendJobStatusDisplayItemsConvertor : BaseStatusJobConverter
    {
        public const string DESTINATION = "Destination";

        public const string USER_NAME = "User name";

        public const string JOB_NAME = "Job name";

        public const string ORIGINAL_PAGES = "Original pages";

        public const string ORIGINAL_INFORMATION = "Color/Black & White"; 

        /// <summary>
        /// Subclasses pass the position in the status item array that this instance reads and
        /// writes.
        /// </summary>
        protected BaseSendJobStatusDisplayItemsConvertor(int index) : base(index)
        {
        }

        #region Overrides of BaseStatusJobConverter

        /// <summary>
        /// Enum names come from ToString on each member, so a value reported by the device must
        /// match one exactly, including case, for Vo2Ui to find its label.
        /// </summary>
        protected override string[][] GetValuesArray()
        {
            return new string[][]
                       {
                           new[] { SEND_JOB_STATUS_DISPLAY_ITEM_TYPE.DESTINATION.ToString(), DESTINATION },
                           new[] { SEND_JOB_STATUS_DISPLAY_ITEM_TYPE.USER_NAME.ToString(), USER_NAME },
                           new[] { SEND_JOB_STATUS_DISPLAY_ITEM_TYPE.JOB_NAME.ToString(), JOB_NAME },
                           new[] { SEND_JOB_STATUS_DISPLAY_ITEM_TYPE.ORIGINAL_PAGES.ToString(), ORIGINAL_PAGES },
                           new[] { SEND_JOB_STATUS_DISPLAY_ITEM_TYPE.ORIGINAL_INFORMATION.ToString(), ORIGINAL_INFORMATION }
                       };
        }

        #endregion
    }
}
