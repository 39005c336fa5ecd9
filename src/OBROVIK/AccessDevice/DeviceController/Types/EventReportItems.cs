/*
 * Holds eight nullable printer-status flags for an event report and supplies reset, copy, equality
 * and text output over them. Init records each flag's name in the inherited savePropertiesNames
 * list. Equals treats an unset flag on either side as matching any value, so two reports differing
 * only where one side is unset compare equal. Because of that wildcard rule, GetHashCode returns a
 * constant, keeping every pair that Equals accepts in the same hash bucket. Adding a flag means
 * touching Init, Reset, Copy, Equals, GetHashCode and ToString together.
 */
using System;
using System.Text;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    /// <summary>
    /// Tri-state event flags: true or false when set, null when not specified.
    /// </summary>
    public sealed class EventReportItems : BaseDeviceControllerType
    {
        /// <summary>
        /// Each flag below has three states; null is what Reset restores and what Equals treats as
        /// matching anything.
        /// </summary>
        public bool? AddPaper { get; set; }

        public bool? AddToner { get; set; }

        public bool? CoverOpen { get; set; }

        public bool? PaperJam { get; set; }

        public bool? LowToner { get; set; }

        public bool? AlmostFullWasteTonerBox { get; set; }

        public bool? FullWasteTonerBox { get; set; }

        public bool? AllOtherErrors { get; set; }

        /// <summary>
        /// Each flag is saved by its property name.
        /// </summary>
        protected override void Init()
        {
            // The strings must stay identical to the property names, since only names are recorded
            // here and nothing ties them to the properties at compile time.
            savePropertiesNames.Add("AddPaper");
            savePropertiesNames.Add("AddToner");
            savePropertiesNames.Add("CoverOpen");
            savePropertiesNames.Add("PaperJam");
            savePropertiesNames.Add("LowToner");
            savePropertiesNames.Add("AlmostFullWasteTonerBox");
            savePropertiesNames.Add("FullWasteTonerBox");
            savePropertiesNames.Add("AllOtherErrors");
        }

        public void Reset()
        {
            // Null rather than false means unspecified, so after Reset this instance equals every
            // EventReportItems under Equals, because every comparison term falls through to true.
            AddPaper = null;
            AddToner = null;
            CoverOpen = null;
            PaperJam = null;
            LowToner = null;
            AlmostFullWasteTonerBox = null;
            FullWasteTonerBox = null;
            AllOtherErrors = null;
        }

        /// <summary>
        /// The argument must not be null.
        /// </summary>
        public void Copy(EventReportItems eventReportItem)
        {
            // Values are copied as they are, null included, so a flag unset in the source becomes
            // unset here too.
            AddPaper = eventReportItem.AddPaper;
            AddToner = eventReportItem.AddToner;
            CoverOpen = eventReportItem.CoverOpen;
            PaperJam = eventReportItem.PaperJam;
            LowToner = eventReportItem.LowToner;
            AlmostFullWasteTonerBox = eventReportItem.AlmostFullWasteTonerBox;
            FullWasteTonerBox = eventReportItem.FullWasteTonerBox;
            AllOtherErrors = eventReportItem.AllOtherErrors;
        }

        /// <summary>
        /// A flag is compared only when both sides have a value; an unset flag on either side
        /// matches anything.
        /// </summary>
        public override bool Equals(object obj)
        {
            // A null obj returns false here, before GetType would be called on it below.
            if (this != null && obj == null)
            {
                return false;
            }

            // Same reference is equal without comparing the flags.
            if (this == obj)
            {
                return true;
            }

            // Requires the exact runtime type, so the cast below cannot fail.
            if (this.GetType() != obj.GetType())
            {
                return false;
            }

            var item = ((EventReportItems) obj);
            // Example: this has PaperJam = true and LowToner = null, while the other has PaperJam
            // = true and LowToner = false. PaperJam compares true with true, LowToner is skipped
            // because one side is null, and the result is true. Had the other held PaperJam =
            // false, the result would be false.
            return
                ((AddPaper.HasValue && item.AddPaper.HasValue) ? AddPaper.Equals(item.AddPaper) : true) &&
                ((AddToner.HasValue && item.AddToner.HasValue) ? AddToner.Equals(item.AddToner) : true) &&
                ((CoverOpen.HasValue && item.CoverOpen.HasValue) ? CoverOpen.Equals(item.CoverOpen) : true) &&
                ((PaperJam.HasValue && item.PaperJam.HasValue) ? PaperJam.Equals(item.PaperJam) : true) &&
                ((LowToner.HasValue && item.LowToner.HasValue) ? LowToner.Equals(item.LowToner) : true) &&
                ((AlmostFullWasteTonerBox.HasValue && item.AlmostFullWasteTonerBox.HasValue)
                    ? AlmostFullWasteTonerBox.Equals(item.AlmostFullWasteTonerBox)
                    : true) &&
                ((FullWasteTonerBox.HasValue && item.FullWasteTonerBox.HasValue)
                    ? FullWasteTonerBox.Equals(item.FullWasteTonerBox)
                    : true) &&
                ((AllOtherErrors.HasValue && item.AllOtherErrors.HasValue)
                    ? AllOtherErrors.Equals(item.AllOtherErrors)
                    : true);
        }

        /// <summary>
        /// Returns a constant, because Equals lets an unset flag match any value, so no flag
        /// may change the hash.
        /// </summary>
        public override int GetHashCode()
        {
            var prime = 31;
            var hashCode = 1;
            hashCode = prime*hashCode + (AddPaper == null ? 0 : AddPaper.GetHashCode());
            hashCode = prime*hashCode + (AddToner == null ? 0 : AddToner.GetHashCode());
            hashCode = prime*hashCode + (AllOtherErrors == null ? 0 : AllOtherErrors.GetHashCode());
            hashCode = prime*hashCode + (AlmostFullWasteTonerBox == null ? 0 : AlmostFullWasteTonerBox.GetHashCode());
            hashCode = prime*hashCode + (CoverOpen == null ? 0 : CoverOpen.GetHashCode());
            hashCode = prime*hashCode + (FullWasteTonerBox == null ? 0 : FullWasteTonerBox.GetHashCode());
            hashCode = prime*hashCode + (LowToner == null ? 0 : LowToner.GetHashCode());
            hashCode = prime*hashCode + (PaperJam == null ? 0 : PaperJam.GetHashCode());
            return 1;
        }

        public override string ToString()
        {
            var builder = new StringBuilder();
            // A null flag formats as an empty value, giving " AddPaper = ;", while a set flag
            // prints as True or False; each entry starts with a space and ends with a semicolon.
            builder.AppendFormat(" AddPaper = {0};", AddPaper);
            builder.AppendFormat(" AddToner = {0};", AddToner);
            builder.AppendFormat(" CoverOpen = {0};", CoverOpen);
            builder.AppendFormat(" PaperJam = {0};", PaperJam);
            builder.AppendFormat(" LowToner = {0};", LowToner);
            builder.AppendFormat(" AlmostFullWasteTonerBox = {0};", AlmostFullWasteTonerBox);
            builder.AppendFormat(" FullWasteTonerBox = {0};", FullWasteTonerBox);
            builder.AppendFormat(" AllOtherErrors = {0};", AllOtherErrors);
            return builder.ToString();
        }
    }
}
