/*
 * Defines the dashboard asset table's column names as compile-time string constants. They cover
 * device identity, page totals, cumulative errors and task progress, plus toner columns for four
 * colours.
 */
namespace OBROVIK.DataAccess.Data.Dashboard.Assets
{
    internal static class TableColumn
    {
        public const string DeviceId = "device_id";
        public const string ModelName = "model_name";
        public const string SerialNumber = "serial_number";
        public const string TotalBlackAndWhite = "total_black_white";
        public const string TotalFullColor = "total_full_color";
        public const string TotalTotal = "total_total";
        public const string TotalCumulativeErrors = "total_cumulative_errors";
        public const string AverageTaskProgress = "average_task_progress";
        /// <summary>
        /// The toner constants come in groups of three per colour: container name, level and
        /// exchange period. The colours run black, cyan, magenta, yellow, and each value differs
        /// from its siblings only in the colour suffix.
        /// </summary>
        public const string TonerContainerNameBlack = "toner_container_name_black";
        public const string TonerLevelBlack = "toner_level_black";
        public const string TonerExchPerdBlack = "toner_exch_perd_black";
        public const string TonerContainerNameCyan = "toner_container_name_cyan";
        public const string TonerLevelCyan = "toner_level_cyan";
        public const string TonerExchPerdCyan = "toner_exch_perd_cyan";
        public const string TonerContainerNameMagenta = "toner_container_name_magenta";
        public const string TonerLevelMagenta = "toner_level_magenta";
        public const string TonerExchPerdMagenta = "toner_exch_perd_magenta";
        public const string TonerContainerNameYellow = "toner_container_name_yellow";
        public const string TonerLevelYellow = "toner_level_yellow";
        public const string TonerExchPerdYellow = "toner_exch_perd_yellow";
    }
}
