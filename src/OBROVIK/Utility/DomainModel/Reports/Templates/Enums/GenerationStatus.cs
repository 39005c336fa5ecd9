/*
 * Report generation states starting at 1, each tagged with a localization key; Successful is 2 and
 * Failed 3.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.Reports.Templates.Enums
{
    public enum GenerationStatus
    {   
        [LocalizationKey("LBL_REPORTS_NOTSTARTED")]
        OnHold = 1,

        [LocalizationKey("LBL_REPORTS_SUCCEED")]
        Successful,

        [LocalizationKey("LBL_REPORTS_FAILED")]
        Failed
    }
}
