using DevCore = OBROVIK.AccessDevice.DeviceController.Core;

namespace OBROVIK.AccessDevice.DocumentBoxController.ValueObjects
{
    /// <summary>
    /// ボックスタイプ毎の文字列
    /// </summary>
    public static class DocumentBoxTypeString
    {
        /// <summary>
        /// 一般文書BOX
        /// </summary>
        public const string UserBox = "user_box";
        /// <summary>
        /// FAXBOX
        /// </summary>
        public const string FaxBox = "fax_box";
        /// <summary>
        /// ポーリングBOX
        /// </summary>
        public const string FaxPollingBox = "fax_polling_box";
        /// <summary>
        /// サブアドレスBOX
        /// </summary>
        public const string SubaddressBox = "subaddress_box";
    }
}
