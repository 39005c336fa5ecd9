namespace OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer
{
    /// <summary>
    /// Issue flag of a licence key issue reply, parsed from the server's IssueFlg code:
    /// 0 is 정상 and 1 is 신규발급, the two success codes.
    /// </summary>
    public enum IssueFlag
    {
        정상 = 0,
        신규발급 = 1,
        마이그레이션,
        정보없음,
        시스템에러,
        Success,
        NotAvailable,
        NotFound,
        NotRecognized,
        AlreadyExists,
        Expired,
        TimeOut,
        PoolIsEmpty,
        OverMaxRecord,
        Undefined,
        UnsupportedNetworkAddress,
        InvalidAccount
    }
}
