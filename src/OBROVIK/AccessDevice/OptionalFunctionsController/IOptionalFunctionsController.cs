/*
 * Defines the operations callers use to manage optional function kits on a device, and fixed
 * string keys that describe their outcomes. The interface covers reading device status and
 * checking preconditions, listing supported kit types and installed kits, activating a kit with or
 * without a code, restarting the device or its network, and factory reset. It also covers logging
 * in to the device's web server, logging out, and cancelling work against it. Activation, restart,
 * reset and the precondition check all report through ResultObject, while ResultString supplies
 * keys for timeouts, unexpected errors and some failure reasons.
 */
using System.Collections.Generic;

using OBROVIK.AccessDevice.DeviceController;
using OBROVIK.AccessDevice.OptionalFunctionsController.Data;
using OBROVIK.Utility.DomainModel.Device.OptionalsFunctions;
using OBROVIK.Utility.Resources;

namespace OBROVIK.AccessDevice.OptionalFunctionsController
{
    /// <summary>
    /// Implementers must supply both ActivateOptionKit overloads: one takes only the kit type, the
    /// other also takes a kit code. Nothing in the interface makes callers call Login before the
    /// other requests.
    /// </summary>
    public interface IOptionalFunctionsController
    {
        /// <summary>
        /// オプションキットで機器ステータスを取得する
        /// </summary>
        /// <returns>MFC器状態</returns>
        string GetDeviceStatus();

        /// <summary>
        /// オプションキット実行前の事前条件をチェックする
        /// </summary>
        /// <returns>ResultObjectオブジェクト</returns>
        ResultObject CheckPreconditions();

        /// <summary>
        /// デバイスの対応しているオプションキットの種類一覧を取得する
        /// </summary>
        /// <returns>IEnumerable<OptionalFunctionType></returns>
        IEnumerable<OptionalFunctionType> GetSupportedOptionKitTypes();

        /// <summary>
        /// デバイスのオプションキットの一覧を取得する
        /// </summary>
        /// <returns>IEnumerable<OptionalFunction></returns>
        IEnumerable<OptionalFunction> GetOptionKits();

        /// <summary>
        /// デバイスのオプションキットから指定したタイプのキットを取得する
        /// </summary>
        /// <param name="type">OptionalFunctionType</param>
        /// <returns>取得したオプションキット：OptionalFunction（指定したタイプのオプションキットが無い場合はnull）</returns>
        OptionalFunction GetOptionKit(OptionalFunctionType type);

        /// <summary>
        /// オプションキットのアクティベートを行う
        /// </summary>
        /// <param name="type">OptionalFunctionType</param>
        /// <returns>リクエスト結果：ResultObject（Send()メソッドの結果に準ずる）</returns>
        ResultObject ActivateOptionKit(OptionalFunctionType type);
        /// <summary>
        /// オプションキットの有効化を行う
        /// </summary>
        /// <param name="type">OptionalFunctionType</param>
        /// <param name="code">オプションキットのコード</param>
        /// <returns>リクエスト結果：ResultObject（Send()メソッドの結果に準ずる）</returns>
        ResultObject ActivateOptionKit(OptionalFunctionType type, string code);

        /// <summary>
        /// 機器を再起動する
        /// </summary>
        /// <returns>リクエスト結果：ResultObject（Send()メソッドの結果に準ずる）</returns>
        ResultObject RestartDevice();

        /// <summary>
        /// ネットワークを再起動する
        /// </summary>
        /// <returns>リクエスト結果：ResultObject（Send()メソッドの結果に準ずる）</returns>
        ResultObject RestartNetwork();

        /// <summary>
        /// 工場出荷状態に戻す
        /// </summary>
        /// <returns>リクエスト結果：ResultObject（Send()メソッドの結果に準ずる）</returns>
        ResultObject ResetFactoryDefault();

        /// <summary>
        /// SecurityModeがValidateである場合にTrue
        /// デバイスが初期化されていない場合はFalse
        /// </summary>
        /// <returns>True or False</returns>
        bool IsSecuredProtocolEnabled();

        /// <summary>
        /// 認証情報を使用して、Weｂサーバに対してログインする
        /// </summary>
        void Login();

        /// <summary>
        /// Webサーバからログアウトする
        /// </summary>
        void Logout();

        /// <summary>
        /// Webサーバへの各種処理を中止する
        /// </summary>
        void CancelOperation();

    }

    /// <summary>
    /// These values are const, so C# copies them into each referencing assembly at compile time,
    /// and changing one needs those assemblies rebuilt.
    /// </summary>
    public static class ResultString
    {
        /// <summary>
        /// The two exc_ keys are lower case, unlike the upper-case reason keys below, so the two
        /// groups differ in form.
        /// </summary>
        public const string ResultUnexpected = @"exc_unexpected";
        public const string ResultTimeout = @"exc_timeout";

        /// <summary>
        /// These three keys match by name the Reason members AuthenticationError, Unknown and
        /// FailedToSendDataWithEnhancedWSDoverSSL; the other Reason values have no key here.
        /// </summary>
        public const string AuthenticationError = "OPTIONAL_FUNCTION_REASON_AUTH_ERROR";
        public const string UnknownError = "OPTIONAL_FUNCTION_REASON_UNKNOWN";
        public const string FailedToSendDataWithEnhancedWSDoverSSL = "OPTIONAL_FUNCTION_REASON_FAIL_TO_SEND_WITH_ENHANCED_WSD_OVER_SSL";
    }
}
