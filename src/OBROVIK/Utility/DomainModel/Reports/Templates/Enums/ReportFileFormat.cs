/*
 * Report file formats HTML 1, PDF 2, XML 3 and CSV 4, each tagged with a localization key; no
 * member has the value 0.
 */
using OBROVIK.Utility.DomainModel.Attributes;

namespace OBROVIK.Utility.DomainModel.Reports.Templates.Enums
{
    public enum ReportFileFormat
    {
        [LocalizationKey("LBL_REPORTS_FILE_FORMAT_HTML")]
        HTML = 1,
        
        [LocalizationKey("LBL_REPORTS_FILE_FORMAT_PDF")]
        PDF = 2,

        [LocalizationKey("LBL_REPORTS_FILE_FORMAT_XML")]
        XML = 3,

        [LocalizationKey("LBL_REPORTS_FILE_FORMAT_CSV")]
        CSV = 4
    }
}
