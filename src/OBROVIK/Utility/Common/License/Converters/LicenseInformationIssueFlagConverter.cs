/*
 * Translates the flags in the license information response into OperationStatusInfo values, five
 * same-named pairs. The public constructor gives the base Undefined, Failed and true as the
 * not-found value, not-found map and fallback flag.
 */
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.DomainModel.LicenseServer.ActivationServer;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.Common.License.Converters;

public sealed class LicenseInformationIssueFlagConverter: BaseMapConverter<LicenseInformationIssueFlag, OperationStatusInfo>
{
    public LicenseInformationIssueFlagConverter() : 
        this(LicenseInformationIssueFlag.Undefined, OperationStatusInfo.Failed, true)
    {
    }
    
    internal LicenseInformationIssueFlagConverter(LicenseInformationIssueFlag notFoundValue, OperationStatusInfo notFoundMap, bool fallback) : 
        base(notFoundValue, notFoundMap, fallback)
    {
    }
    protected override void Init()
    {
        // Clearing before adding lets Init run more than once without stacking entries.
        Map.Clear();
        Map.Add(LicenseInformationIssueFlag.Success, OperationStatusInfo.Success);
        Map.Add(LicenseInformationIssueFlag.Expired, OperationStatusInfo.Expired);
        Map.Add(LicenseInformationIssueFlag.NotFound, OperationStatusInfo.NotFound);
        Map.Add(LicenseInformationIssueFlag.Undefined, OperationStatusInfo.Undefined);
        Map.Add(LicenseInformationIssueFlag.InvalidAccount, OperationStatusInfo.InvalidAccount);
    }
}
