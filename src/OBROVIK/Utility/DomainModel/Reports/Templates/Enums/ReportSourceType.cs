/*
 * Report sources, each tagged with a localization key; Device is 1 and View follows as 2.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.Reports.Templates.Enums
{
    public enum ReportSourceType
    {   
        [LocalizationKey("LBL_REPORTS_DEVICE")]
        Device = 1,
        
        [LocalizationKey("LBL_REPORTS_VIEW")]
        View
    }
}
