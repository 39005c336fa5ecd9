namespace OBROVIK.AccessDevice.OptionalFunctionsController.Data
{
    #region オプションキット実行結果
    /// <summary>
    /// オプション機能開始の結果通知
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// 正常にオプション機能を開始した
        /// </summary>
        Success,
        /// <summary>
        /// オプション機能の開始に失敗した
        /// </summary>
        Failed,
        /// <summary>
        /// オプション機能の開始をキャンセル
        /// </summary>
        Cancelled,
        /// <summary>
        /// オプション機能の開始結果が不明
        /// </summary>
        NoResult
    }

    /// <summary>
    /// 失敗の理由通知
    /// </summary>
    public enum Reason
    {
        /// <summary>
        /// 理由無し
        /// </summary>
        None,
        /// <summary>
        /// 認証エラー発生（ユーザーパスワードなどが不正）
        /// </summary>
        AuthenticationError,
        /// <summary>
        /// 未サポート機能へのリクエスト発生（Trial版キット）
        /// </summary>
        TrialModeNotSupportedError,
        /// <summary>
        /// 機器Offline（スリープ等）発生
        /// </summary>
        DeviceStatusError,
        /// <summary>
        /// 不明な理由
        /// </summary>
        Unknown,
        /// <summary>
        /// キャンセル
        /// </summary>
        Cancel,
        /// <summary>
        /// タイムアウト
        /// </summary>
        Timeout,

        /// <summary>
        /// 未インストール
        /// </summary>
        NotInstalled,
        /// <summary>
        /// Fail To Send Data With Enhanced WSD over SSL
        /// </summary>
        FailedToSendDataWithEnhancedWSDoverSSL,
        /// <summary>
        /// ライセンスキーが無効な場合に発生する
        /// </summary>
        InvalidLicenseKey,

        /// <summary>
        /// 対応していないエラー
        /// </summary>
        NotSupportedError,
        /// <summary>
        /// 既にオプションキットがアクティベートされた場合に発生する
        /// </summary>
        AlreadyActivated,
        /// <summary>
        /// アクティベートした試用機能状態のキットをCloseした（残り回数が増えない）
        /// </summary>
        NoMoreTrialIsRemained
    }
     
    #endregion



}
