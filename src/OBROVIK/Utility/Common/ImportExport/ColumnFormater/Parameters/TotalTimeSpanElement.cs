 /*
  * Units a total time span can be given in, each with a display text in its Description attribute.
  */
 using System.ComponentModel;

namespace OBROVIK.Utility.Common.ImportExport.ColumnFormater.Parameters
{
    public enum TotalTimeSpanElement
    {
        /// <summary>
        /// None is value zero, so it is the default.
        /// </summary>
        [Description("None")]
        None,
        [Description("Minutes")]
        Minutes,
        [Description("Hours")]
        Hours,
        [Description("Days")]
        Days,
        [Description("Months")]
        Months
    }
}
