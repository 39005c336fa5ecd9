/*
 * Builds the fixed form fields that HttpMaintenanceStrategy uses for the maintenance-mode request
 * to this device model. The constructor only passes the device and SSL flag to the base class. The
 * one override returns a new dictionary on every call.
 */
using System.Collections.Generic;

using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Strategies.Maintenance;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Maintenance
{
    /// <summary>
    /// Http の Core C/CX (ルータ/フレッツ・スポット対応機) に対するメンテナンスモードを ON にする為のストラテジ
    /// </summary>
    internal class HttpCcMaintenanceStrategy : HttpMaintenanceStrategy
    {
        /// <summary>
        /// HttpCcMaintenanceStrategy クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="ssl">SSL を使用するか否か</param>
        public HttpCcMaintenanceStrategy(RegistrationDevice device, bool ssl)
            : base(device, ssl)
        {
        }

        /// <summary>
        /// リクエストのパラメータを構築します。
        /// </summary>
        /// <returns>リクエストのパラメータ</returns>
        protected override Dictionary<string, string> BuildRequestParameters()
        {
            // A fresh dictionary per call means a caller that edits the returned fields cannot
            // change later requests. Add throws on a repeated key, and every key here is distinct.
            Dictionary<string, string> ret = new Dictionary<string, string>();
            // The success and failure page paths are the only values that differ from the CCRX
            // variant.
            ret.Add("okhtmfile", "/adv/AdvApply.htm");
            ret.Add("failhtmfil", "/adv/AdvError.htm");
            // func names setTMMSSetMode, and arg02 carries the fixed value "1".
            ret.Add("func", "setTMMSSetMode");
            ret.Add("arg02", "1");
            ret.Add("submit001", "Submit");
            return ret;
        }
    }
}
