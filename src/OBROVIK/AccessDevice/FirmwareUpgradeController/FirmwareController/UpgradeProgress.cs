/*
 * Carries a fixed progress message and an optional percentage for upgrade progress reports.
 */
namespace OBROVIK.AccessDevice.FirmwareUpgradeController.FirmwareController
{
    public class UpgradeProgress
    {
        /// <summary>
        /// Marks that the percentage is unchanged; the message-only constructor uses it.
        /// </summary>
        public const int PERCANTAGE_NO_CHANGE = -1;

        public UpgradeProgress(string message, int percentage)
        {
            Message = message;
            Percentage = percentage;
        }

        public UpgradeProgress(string message)
        {
            Message = message;
            Percentage = PERCANTAGE_NO_CHANGE;
        }

        public string Message { get; }

        public int Percentage { get; }
    }
}
