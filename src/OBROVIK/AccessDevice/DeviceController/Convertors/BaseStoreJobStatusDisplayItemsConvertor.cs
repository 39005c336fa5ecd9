/*
 * Supplies the four rows that pair STORE_JOB_STATUS_DISPLAY_ITEM_TYPE member names with display
 * labels. BaseStatusJobConverter loads these rows into its lookup dictionaries on Initialize.
 */
namespace OBROVIK.AccessDevice.DeviceController.Convertors
{
    using static OBROVIK.AccessDevice.DeviceController.KmwsDeviceController;

    using Microsoft.Extensions.Logging;

    using OBROVIK.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
    using OBROVIK.Utility.Common.Log;

    internal class BaseStoreJobStatusDisplayItemsConvertor : BaseStatusJobConverter
    {
        public const string JOB_NAME = "Job name";

        public const string USER_NAME = "User name";

        public const string ORIGINAL_PAGES = "Original pages";

        public const string ORIGINAL_INFORMATION = "Color/Black & White";

        #region

        protected BaseStoreJobStatusDisplayItemsConvertor(int index) : base(index)
        {
        }

        #region Overrides of BaseStatusJobConverter

        /// <summary>
        /// This list has no copies or printed-page rows. A store item type not listed here shows as
        /// an empty label in Vo2Ui, and that empty label cannot be converted back by Ui2Vo.
        /// </summary>
        protected override string[][] GetValuesArray()
        {
            return new string[][]
                       {
                           new []{STORE_JOB_STATUS_DISPLAY_ITEM_TYPE.JOB_NAME.ToString(), JOB_NAME},
                           new []{STORE_JOB_STATUS_DISPLAY_ITEM_TYPE.USER_NAME.ToString(), USER_NAME},
                           new []{STORE_JOB_STATUS_DISPLAY_ITEM_TYPE.ORIGINAL_PAGES.ToString(), ORIGINAL_PAGES},
                           new []{STORE_JOB_STATUS_DISPLAY_ITEM_TYPE.ORIGINAL_INFORMATION.ToString(), ORIGINAL_INFORMATION}
                       };
        }

        #endregion

        #endregion
    }
}
