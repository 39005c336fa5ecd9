// ReSharper disable once CheckNamespace

namespace OBROVIK.AccessDevice.OptionalFunctionsController
{
    /// <summary>
    /// The helpers below compare status strings with ordinal, case-sensitive equality, so a value
    /// must match a constant exactly to be classed.
    /// </summary>
    public sealed class DeviceStatusConstant
    {
        public const string StatusPaperJam = "Paper Jam";
        public const string StatusCoverOpen = "Cover Open";
        public const string StatusAddToner = "Add Toner";
        public const string StatusAddPaper = "Add Paper";
        public const string StatusOffline = "Offline";
        public const string StatusNeedsAttention = "Needs Attention";
        public const string StatusLowToner = "Low Toner";
        public const string StatusLowPaper = "Low Paper";
        public const string StatusUnknown = "Unknown";
        public const string StatusReady = "Ready";
        public const string StatusPrinting = "Printing";
        public const string NotConnected = "Not Connected";
        public const string Upgrading = "Upgrading";
        public const string Configuring = "Configuring";

        /// <summary>
        /// True only for Ready, Low Toner and Low Paper. Null, empty, Unknown and any unlisted
        /// string give false.
        /// </summary>
        public static bool IsStatusCategoryReady(string status)
        {
            return !string.IsNullOrEmpty(status) &&
                   (status.Equals(StatusReady) || status.Equals(StatusLowToner) || status.Equals(StatusLowPaper));
        }

        /// <summary>
        /// This is not the negation of IsStatusCategoryReady. Unknown, null, empty and unlisted
        /// strings are false in both, so a status can be neither.
        /// </summary>
        public static bool IsNotStatusCategoryReady(string status)
        {
            return !string.IsNullOrEmpty(status) &&
                   (status.Equals(StatusPrinting) || status.Equals(StatusPaperJam) || status.Equals(StatusCoverOpen) ||
                    status.Equals(StatusAddToner) || status.Equals(StatusAddPaper) || status.Equals(StatusOffline) ||
                    status.Equals(StatusNeedsAttention) ||
                    status.Equals(NotConnected) || status.Equals(Upgrading) || status.Equals(Configuring));
        }

        /// <summary>
        /// Unlike the two checks above, null or empty counts as offline, as do Offline, Not
        /// Connected and Unknown.
        /// </summary>
        public static bool IsStatusOffline(string status)
        {
            return string.IsNullOrEmpty(status) || StatusOffline.Equals(status) || NotConnected.Equals(status) ||
                   StatusUnknown.Equals(status);
        }
    }
}
