/*
 * Supplies the table of print job status display items: each row pairs the name of a
 * PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE member with the label shown to the user.
 * BaseStatusJobConverter builds its two lookup dictionaries from these rows when Initialize runs.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using OBROVIK.Utility.Common.Log;

    internal class BasePrintJobStatusDisplayItemsConvertor : BaseStatusJobConverter
    {
        public const string JOB_NAME = "Job name";

        public const string USER_NAME = "User name";

        public const string COPIES = "Printed pages x copies";

        public const string ORIGINAL_INFORMATION = "Color/Black & White";

        public const string PRINT_OUT_COUNT = "Total printed pages";

        /// <summary>
        /// The index is the position in the status item array that this instance converts. Only
        /// subclasses can call this constructor.
        /// </summary>
        protected BasePrintJobStatusDisplayItemsConvertor(int index)
            : base(index)
        {

        }

        #region Overrides of BaseStatusJobConverter

        /// <summary>
        /// Each label must be distinct, because the base class keys its reverse dictionary by
        /// label, and a repeated label would keep only the last enum name.
        /// </summary>
        protected override string[][] GetValuesArray()
        {
            return new string[][]
                       {
                           new []{PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE.JOB_NAME.ToString(), JOB_NAME},
                           new []{PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE.USER_NAME.ToString(), USER_NAME},
                           new []{PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE.COPIES.ToString(), COPIES},
                           new []{PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE.ORIGINAL_INFORMATION.ToString(), ORIGINAL_INFORMATION},
                           new []{PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE.PRINT_OUT_COUNT.ToString(), PRINT_OUT_COUNT}
                       };
        }

        #endregion
    }
}
