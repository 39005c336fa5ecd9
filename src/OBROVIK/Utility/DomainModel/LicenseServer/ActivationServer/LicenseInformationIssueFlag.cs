namespace OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer
{
    /// <summary>
    /// Issue flag of a licence information reply, parsed from the server's IssueFlg code:
    /// 0 is 정상 and 1 is 신규발급, the two success codes.
    /// </summary>
    public enum LicenseInformationIssueFlag
    {
        정상 = 0,
        신규발급 = 1,
        시스템에러,
        Success,
        Expired,
        NotFound,
        Undefined,
        InvalidAccount
    }
}
