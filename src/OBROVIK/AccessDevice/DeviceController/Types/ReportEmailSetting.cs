/*
 * Describes one report email. It holds the recipient and subject, the items and interval for event
 * reports, and a schedule made of an interval kind, months, day of month, weekday, time and hourly
 * step. The scalar properties are listed in savePropertiesNames for the base type. The three
 * nested objects are written and read as child elements by GetXmlElement and ParceXmlElement.
 * Equality is loose: the nested objects let unset flags match anything, and ScheduledTime only
 * counts for monthly, weekly and daily schedules.
 */
using System.Text;
using System.Xml;

namespace OBROVIK.AccessDevice.DeviceController.Types
{
    public sealed class ReportEmailSetting : BaseDeviceControllerType
    {
        #region Public Fields

        /// <summary>
        /// GetXmlElement writes these element names and ParceXmlElement matches them
        /// case-sensitively, so both sides depend on the same text.
        /// </summary>
        public const string EventReportItemsElementName = "EventReportItems";
        public const string ScheduledReportItemsElementName = "ScheduledReportItems";
        public const string ScheduledMonthsElementName = "ScheduledMonths";

        #endregion

        #region Public Properties

        public string RecipientEmailAddress { get; set; }

        public string Subject { get; set; }

        public EventReportItems EventReportItems { get; set; }

        public uint EventReportInterval { get; set; }

        public ScheduledReportItems ScheduledReportItems { get; set; }

        public string ScheduledReportInterval { get; set; }

        public ScheduledMonths ScheduledMonths { get; set; }

        public uint ScheduledDayOfMonth { get; set; }

        public string ScheduledDayOfWeek { get; set; }

        public uint ScheduledTime { get; set; }

        public uint ScheduledEveryHour { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// The nested objects must exist before Reset runs. Reset calls Reset on each of them and
        /// would throw NullReferenceException on a null one.
        /// </summary>
        public ReportEmailSetting()
        {
            EventReportItems = new EventReportItems();
            ScheduledReportItems = new ScheduledReportItems();
            ScheduledMonths = new ScheduledMonths();
            Reset();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns every property to its default: no recipient or subject and all nested flags
        /// unset. The interval becomes None, the weekday Sunday, and the event interval, day of
        /// month, time and hourly step become 1.
        /// </summary>
        public void Reset()
        {
            RecipientEmailAddress = null;
            Subject = null;
            EventReportItems.Reset();
            EventReportInterval = 1;
            ScheduledReportItems.Reset();
            ScheduledReportInterval = ScheduledReportIntervalHelper.None;
            ScheduledMonths.Reset();
            ScheduledDayOfMonth = 1;
            ScheduledDayOfWeek = DayOfWeekHelper.Sunday;
            ScheduledTime = 1;
            ScheduledEveryHour = 1;
        }

        /// <summary>
        /// The three nested objects are left out here because GetXmlElement and ParceXmlElement
        /// handle them as separate child elements.
        /// </summary>
        protected override void Init()
        {
            savePropertiesNames.Add("RecipientEmailAddress");
            savePropertiesNames.Add("Subject");
            savePropertiesNames.Add("EventReportInterval");
            savePropertiesNames.Add("ScheduledReportInterval");
            savePropertiesNames.Add("ScheduledDayOfMonth");
            savePropertiesNames.Add("ScheduledDayOfWeek");
            savePropertiesNames.Add("ScheduledTime");
            savePropertiesNames.Add("ScheduledEveryHour");
        }

        /// <summary>
        /// The base call runs first on the same element. Then each non-null nested object gets its
        /// own child element, created from the element's owner document and filled by that object's
        /// GetXmlElement. The children are appended in this order: event items, scheduled items,
        /// months. If the element has no owner document, none of the three is written.
        /// </summary>
        public override XmlElement GetXmlElement(XmlElement childXmlElement)
        {
            base.GetXmlElement(childXmlElement);

            if (childXmlElement.OwnerDocument != null && EventReportItems != null)
            {
                var newChild = childXmlElement.OwnerDocument.CreateElement(EventReportItemsElementName);
                EventReportItems.GetXmlElement(newChild);
                childXmlElement.AppendChild(newChild);
            }

            if (childXmlElement.OwnerDocument != null && ScheduledReportItems != null)
            {
                var newChild = childXmlElement.OwnerDocument.CreateElement(ScheduledReportItemsElementName);
                ScheduledReportItems.GetXmlElement(newChild);
                childXmlElement.AppendChild(newChild);
            }

            if (childXmlElement.OwnerDocument != null && ScheduledMonths != null)
            {
                var newChild = childXmlElement.OwnerDocument.CreateElement(ScheduledMonthsElementName);
                ScheduledMonths.GetXmlElement(newChild);
                childXmlElement.AppendChild(newChild);
            }

            return childXmlElement;
        }

        public override void ParceXmlElement(XmlElement xmlElement)
        {
            base.ParceXmlElement(xmlElement);

            // Each child node is cast to XmlElement, so only element children are expected. A
            // nested object is replaced by a fresh instance only when its element is present, so a
            // missing element keeps the current values. If an element is repeated, the last
            // occurrence wins.
            foreach (XmlElement child in xmlElement.ChildNodes)
            {
                if (child.Name.Equals(EventReportItemsElementName))
                {
                    EventReportItems = new EventReportItems();
                    EventReportItems.ParceXmlElement(child);
                    continue;
                }

                if (child.Name.Equals(ScheduledReportItemsElementName))
                {
                    ScheduledReportItems = new ScheduledReportItems();
                    ScheduledReportItems.ParceXmlElement(child);
                    continue;
                }

                if (child.Name.Equals(ScheduledMonthsElementName))
                {
                    ScheduledMonths = new ScheduledMonths();
                    ScheduledMonths.ParceXmlElement(child);
                }
            }
        }

        public override bool Equals(object obj)
        {
            var result = false;

            var other = obj as ReportEmailSetting;

            if (other != null)
            {
                // Strings are compared with CompareOrdinal, where two nulls count as equal. The &&
                // chain checks ScheduledReportInterval before IsScheduledTimeEqual, so when the
                // time is tested the interval is the same on both sides.
                result = string.CompareOrdinal(RecipientEmailAddress, other.RecipientEmailAddress) == 0 &&
                         string.CompareOrdinal(Subject, other.Subject) == 0 &&
                         EventReportItems.Equals(other.EventReportItems) &&
                         EventReportInterval == other.EventReportInterval &&
                         ScheduledReportItems.Equals(other.ScheduledReportItems) &&
                         string.CompareOrdinal(ScheduledReportInterval, other.ScheduledReportInterval) == 0 &&
                         ScheduledMonths.Equals(other.ScheduledMonths) &&
                         ScheduledDayOfMonth == other.ScheduledDayOfMonth &&
                         string.CompareOrdinal(ScheduledDayOfWeek, other.ScheduledDayOfWeek) == 0 &&
                         IsScheduledTimeEqual(other.ScheduledTime) &&
                         ScheduledEveryHour == other.ScheduledEveryHour;
            }
            return result;
        }

        /// <summary>
        /// Compares ScheduledTime only when this setting's interval is Monthly, Weekly or Daily;
        /// for None or Hourly any time matches. For example, times 3 and 7 give true under Hourly
        /// and false under Daily. A null ScheduledReportInterval throws NullReferenceException in
        /// the helper calls.
        /// </summary>
        public bool IsScheduledTimeEqual(uint scheduledTime)
        {
            var result = true;

            if (ScheduledReportIntervalHelper.IsMonth(ScheduledReportInterval) ||
                ScheduledReportIntervalHelper.IsWeek(ScheduledReportInterval) ||
                ScheduledReportIntervalHelper.IsDay(ScheduledReportInterval))
            {
                result = ScheduledTime == scheduledTime;
            }

            return result;
        }

        /// <summary>
        /// XORs the hash codes of all non-null members. ScheduledReportItems and ScheduledMonths
        /// always hash to 0 and add nothing. Identical values cancel: a Subject equal to
        /// RecipientEmailAddress leaves no trace of either.
        /// </summary>
        public override int GetHashCode()
        {
            var hash = 0x0;
            if (RecipientEmailAddress != null)
            {
                hash ^= RecipientEmailAddress.GetHashCode();
            }
            if (Subject != null)
            {
                hash ^= Subject.GetHashCode();
            }
            if (EventReportItems != null)
            {
                hash ^= EventReportItems.GetHashCode();
            }
            hash ^= EventReportInterval.GetHashCode();
            if (ScheduledReportItems != null)
            {
                hash ^= ScheduledReportItems.GetHashCode();
            }
            if (ScheduledReportInterval != null)
            {
                hash ^= ScheduledReportInterval.GetHashCode();
            }
            if (ScheduledMonths != null)
            {
                hash ^= ScheduledMonths.GetHashCode();
            }
            hash ^= ScheduledDayOfMonth.GetHashCode();
            if (ScheduledDayOfWeek != null)
            {
                hash ^= ScheduledDayOfWeek.GetHashCode();
            }
            hash ^= ScheduledTime.GetHashCode();
            hash ^= ScheduledEveryHour.GetHashCode();

            return hash;
        }

        /// <summary>
        /// Builds one line of name and value pairs. Nested objects appear through their own
        /// ToString, and null values appear as empty text.
        /// </summary>
        public override string ToString()
        {
            var builder = new StringBuilder();
            builder.AppendFormat(" RecipientEmailAddress = {0};", RecipientEmailAddress);
            builder.AppendFormat(" Subject = {0};", Subject);
            builder.AppendFormat(" EventReportItems = {0}", EventReportItems);
            builder.AppendFormat(" EventReportInterval = {0};", EventReportInterval);
            builder.AppendFormat(" ScheduledReportItems = {0};", ScheduledReportItems);
            builder.AppendFormat(" ScheduledReportInterval = {0};", ScheduledReportInterval);
            builder.AppendFormat(" ScheduledMonths = {0};", ScheduledMonths);
            builder.AppendFormat(" ScheduledDayOfMonth = {0};", ScheduledDayOfMonth);
            builder.AppendFormat(" ScheduledDayOfWeek = {0};", ScheduledDayOfWeek);
            builder.AppendFormat(" ScheduledTime = {0};", ScheduledTime);
            builder.AppendFormat(" ScheduledEveryHour = {0};", ScheduledEveryHour);
            return builder.ToString();
        }

        #endregion
    }
}
