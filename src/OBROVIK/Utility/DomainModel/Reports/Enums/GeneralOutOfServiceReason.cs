/*
 * Out-of-service reasons numbered 0 to 7, then fixed values for Other and Unknown.
 */
namespace OBROVIK.Utility.DomainModel.Reports.Enums
{
    public enum GeneralOutOfServiceReason
    {
        Offline,
        CoverOpen,
        PaperJam,
        OutOfToner,
        OutOfPaper,
        CallForService,
        SystemError,
        NotConnected,
        Other = 888888,
        Unknown = 999999
    }
}
