/*
 * Holds a three-state flag per month, where null means unset, and lists all twelve months in
 * savePropertiesNames for the base type. Equals treats an unset month on either side as a match,
 * so two instances are equal when every month set on both sides agrees. Because of that,
 * GetHashCode returns a constant. ReportEmailSetting clears the months through Reset and relies on
 * this loose match in its own Equals.
 */
using System.Text;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class ScheduledMonths : BaseDeviceControllerType
    {
        /// <summary>
        /// A new instance starts with every month null, since the properties have no initializers.
        /// </summary>
        public bool? January { get; set; }

        public bool? February { get; set; }

        public bool? March { get; set; }

        public bool? April { get; set; }

        public bool? May { get; set; }

        public bool? June { get; set; }

        public bool? July { get; set; }

        public bool? August { get; set; }

        public bool? September { get; set; }

        public bool? October { get; set; }

        public bool? November { get; set; }

        public bool? December { get; set; }

        protected override void Init()
        {
            savePropertiesNames.Add("January");
            savePropertiesNames.Add("February");
            savePropertiesNames.Add("March");
            savePropertiesNames.Add("April");
            savePropertiesNames.Add("May");
            savePropertiesNames.Add("June");
            savePropertiesNames.Add("July");
            savePropertiesNames.Add("August");
            savePropertiesNames.Add("September");
            savePropertiesNames.Add("October");
            savePropertiesNames.Add("November");
            savePropertiesNames.Add("December");
        }

        /// <summary>
        /// Sets every month back to unset, which under Equals matches any other instance.
        /// </summary>
        public void Reset()
        {
            January = null;
            February = null;
            March = null;
            April = null;
            May = null;
            June = null;
            July = null;
            August = null;
            September = null;
            October = null;
            November = null;
            December = null;
        }

        /// <summary>
        /// Copies all twelve flags from the argument, nulls included; a null argument throws
        /// NullReferenceException. The flags are nullable value types, so later changes to either
        /// object do not affect the other.
        /// </summary>
        public void Copy(ScheduledMonths scheduledMonths)
        {
            January = scheduledMonths.January;
            February = scheduledMonths.February;
            March = scheduledMonths.March;
            April =scheduledMonths.April;
            May = scheduledMonths.May;
            June = scheduledMonths.June;
            July = scheduledMonths.July;
            August = scheduledMonths.August;
            September = scheduledMonths.September;
            October = scheduledMonths.October;
            November = scheduledMonths.November;
            December = scheduledMonths.December;
        }

        /// <summary>
        /// A null month adds 0. A false month also hashes to 0. Because Equals lets a null month match
        /// any value, equal instances may differ in every month, so a constant is returned.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = 0x0;
            // bool.GetHashCode is 1 for true and 0 for false, so this running XOR tracks the
            // parity of true months. For example, January and March true give 1 ^ 1 = 0.
            hash ^= January == null ? 0x0 : January.GetHashCode();
            hash ^= February == null ? 0x0 : February.GetHashCode();
            hash ^= March == null ? 0x0 : March.GetHashCode();
            hash ^= April == null ? 0x0 : April.GetHashCode();
            hash ^= May == null ? 0x0 : May.GetHashCode();
            hash ^= June == null ? 0x0 : June.GetHashCode();
            hash ^= July == null ? 0x0 : July.GetHashCode();
            hash ^= August == null ? 0x0 : August.GetHashCode();
            hash ^= September == null ? 0x0 : September.GetHashCode();
            hash ^= October == null ? 0x0 : October.GetHashCode();
            hash ^= November == null ? 0x0 : November.GetHashCode();
            hash ^= December == null ? 0x0 : December.GetHashCode();
            // For example, {January = true} and {January = null} are equal under Equals, and
            // returning 0 for both keeps them in the same hash bucket.
            return 0x0;
        }

        public override bool Equals(object obj)
        {
            var result = false;
            var other = obj as ScheduledMonths;
            if (other != null)
            {
                // For example, this January true against other January null passes, while this
                // March false against other March true fails. The match is not transitive: January
                // true and January false each equal January null, but not each other.
                result = (!January.HasValue || !other.January.HasValue || January == other.January) &&
                         (!February.HasValue || !other.February.HasValue || February == other.February) &&
                         (!March.HasValue || !other.March.HasValue || March == other.March) &&
                         (!April.HasValue || !other.April.HasValue || April == other.April) &&
                         (!May.HasValue || !other.May.HasValue || May == other.May) &&
                         (!June.HasValue || !other.June.HasValue || June == other.June) &&
                         (!July.HasValue || !other.July.HasValue || July == other.July) &&
                         (!August.HasValue || !other.August.HasValue || August == other.August) &&
                         (!September.HasValue || !other.September.HasValue || September == other.September) &&
                         (!October.HasValue || !other.October.HasValue || October == other.October) &&
                         (!November.HasValue || !other.November.HasValue || November == other.November) &&
                         (!December.HasValue || !other.December.HasValue || December == other.December);
            }
            return result;
        }

        /// <summary>
        /// Writes each month name followed by its value. An unset month prints as empty text, and a
        /// set one as True or False.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendFormat(" January {0};", January);
            builder.AppendFormat(" February {0};", February);
            builder.AppendFormat(" March {0};", March);
            builder.AppendFormat(" April {0};", April);
            builder.AppendFormat(" May {0};", May);
            builder.AppendFormat(" June {0};", June);
            builder.AppendFormat(" July {0};", July);
            builder.AppendFormat(" August {0};", August);
            builder.AppendFormat(" September {0};", September);
            builder.AppendFormat(" October {0};", October);
            builder.AppendFormat(" November {0};", November);
            builder.AppendFormat(" December {0};", December);
            return builder.ToString();
        }
    }
}
