namespace OBROVIK.Worker.Export.Helpers.Reports
{
    /// <summary>
    /// Resource keys of report labels, which follow the LBL_REPORTS_ naming of the other report
    /// labels (LBL_REPORTS_DEVICE, LBL_REPORTS_FILE_FORMAT_PDF).
    /// </summary>
    public static class ReportFormatHelper
    {
        private const string KeyPrefix = "LBL_REPORTS_";

        /// <summary>
        /// The key of a report column's header, e.g. "SerialNumber" gives "LBL_REPORTS_SERIALNUMBER".
        /// </summary>
        public static string GetResourceKey(string propertyName)
        {
            return KeyPrefix + propertyName.ToUpperInvariant();
        }
    }
}
