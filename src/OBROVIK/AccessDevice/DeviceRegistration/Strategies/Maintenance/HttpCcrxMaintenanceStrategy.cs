/*
 * Supplies the same request fields as the Core C/CX strategy, but points the success and error
 * pages at the management-settings pages under /mngset/tmms. The constructor passes the device and
 * SSL flag straight to HttpMaintenanceStrategy, which uses the dictionary built here.
 */
using System.Collections.Generic;

using OBROVIK.AccessDevice.DeviceRegistration.Models;
using OBROVIK.AccessDevice.DeviceRegistration.Strategies.Maintenance;

namespace OBROVIK.AccessDevice.DeviceRegistration.Strategies.Maintenance
{
    /// <summary>
    /// Http の Core C/CX (ルータ/フレッツ・スポット対応機) に対するメンテナンスモードを ON にする為のストラテジ
    /// </summary>
    internal class HttpCcrxMaintenanceStrategy : HttpMaintenanceStrategy
    {
        /// <summary>
        /// HttpCcrxMaintenanceStrategy クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="device">デバイス情報</param>
        /// <param name="ssl">SSL を使用するか否か</param>
        public HttpCcrxMaintenanceStrategy(RegistrationDevice device, bool ssl)
            : base(device, ssl)
        {
        }

        /// <summary>
        /// リクエストのパラメータを構築します。
        /// </summary>
        /// <returns>リクエストのパラメータ</returns>
        protected override Dictionary<string, string> BuildRequestParameters()
        {
            // The dictionary is built anew on each call. Keys must stay unique, because
            // Dictionary.Add throws ArgumentException on a duplicate.
            Dictionary<string, string> ret = new Dictionary<string, string>();
            // These result pages sit under /mngset/tmms, where the Core C/CX variant uses /adv.
            ret.Add("okhtmfile", "/mngset/tmms/MngSet_Rslt.htm");
            ret.Add("failhtmfil", "/mngset/tmms/MngSet_Err.htm");
            // The function name and the argument "1" match what the Core C/CX strategy sends.
            ret.Add("func", "setTMMSSetMode");
            ret.Add("arg02", "1");
            ret.Add("submit001", "Submit");
            // The caller receives its own five-entry dictionary.
            return ret;
        }
    }
}
