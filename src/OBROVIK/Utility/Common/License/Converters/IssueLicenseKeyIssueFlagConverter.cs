/*
 * Translates the flags in the license-key issue response into the shared OperationStatusInfo
 * values. Each flag is paired with the status of the same name, twelve pairs in all. The public
 * constructor gives the base Undefined as the not-found value, Failed as the not-found map and
 * true as the fallback flag.
 */
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.Common.License.Converters;

public sealed class IssueLicenseKeyIssueFlagConverter: BaseMapConverter<IssueFlag, OperationStatusInfo>
{
    public IssueLicenseKeyIssueFlagConverter() : 
        this(IssueFlag.Undefined, OperationStatusInfo.Failed, true)
    {
    }
    
    internal IssueLicenseKeyIssueFlagConverter(IssueFlag notFoundValue, OperationStatusInfo notFoundMap, bool fallback) : base(notFoundValue, notFoundMap, fallback)
    {
    }
    
    /// <summary>
    /// Clear comes first so that running Init again starts from an empty map instead of adding the
    /// same keys twice.
    /// </summary>
    protected override void Init()
    {
        Map.Clear();
        Map.Add(IssueFlag.Success, OperationStatusInfo.Success);
        Map.Add(IssueFlag.NotAvailable, OperationStatusInfo.NotAvailable);
        Map.Add(IssueFlag.NotFound, OperationStatusInfo.NotFound);
        Map.Add(IssueFlag.NotRecognized, OperationStatusInfo.NotRecognized);
        Map.Add(IssueFlag.AlreadyExists, OperationStatusInfo.AlreadyExists);
        Map.Add(IssueFlag.Expired, OperationStatusInfo.Expired);
        Map.Add(IssueFlag.TimeOut, OperationStatusInfo.TimeOut);
        Map.Add(IssueFlag.PoolIsEmpty, OperationStatusInfo.PoolIsEmpty);
        Map.Add(IssueFlag.OverMaxRecord, OperationStatusInfo.OverMaxRecord);
        // Undefined is mapped explicitly to Undefined, which differs from the Failed value given
        // to the base for the not-found case.
        Map.Add(IssueFlag.Undefined, OperationStatusInfo.Undefined);
        Map.Add(IssueFlag.UnsupportedNetworkAddress, OperationStatusInfo.UnsupportedNetworkAddress);
        Map.Add(IssueFlag.InvalidAccount, OperationStatusInfo.InvalidAccount);
    }
}
