/*
 * Holds options for time span formatting: which single total element to show, or None for a full
 * breakdown, and whether element labels appear; the defaults are None with labels shown.
 */
namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater.Parameters
{
    public class TimeSpanParameters
    {
        public TimeSpanParameters()
        {
            this.TotalElement = TotalTimeSpanElement.None;
            this.ShowElementLabel = true;
        }

        public TimeSpanParameters(TotalTimeSpanElement totalElement, bool showElementLabel)
        {
            this.TotalElement = totalElement;
            this.ShowElementLabel = showElementLabel;
        }

        public TotalTimeSpanElement TotalElement { get; private set; }

        public bool ShowElementLabel { get; private set; }
    }
}
