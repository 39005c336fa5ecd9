/*
 * Turns the email report grid's rows into one ReportEmailSetting list stored under the
 * EmailReportSetting id, the only id the converter declares. Each row is a DeviceSettingsValues
 * keyed by property id. Recipient, subject and interval are copied when present, and the eight
 * notification switches become booleans in an EventReportItems attached to that row's setting.
 * Empty input, or input that is not a set of rows, gives null instead of a dictionary.
 */
using System.Collections.Generic;
using System.Linq;
using OBROVIK.AccessDevice.DeviceController.Types;
using OBROVIK.Utility.DomainModel.DeviceSettings.Constants;
using OBROVIK.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.Abstract;

namespace OBROVIK.Worker.DeviceSettings.Services.PropertyWorkers.PropertySetters.GridSetters
{
    internal class EmailReportGridConverter : IGridSettingsConverter
    {
        public DeviceSettingsGridId GridPropertyId => DeviceSettingsGridId.EmailReportGrid;

        /// <summary>
        /// Lists the device ids that Convert fills; here that is only EmailReportSetting.
        /// </summary>
        public IEnumerable<int> DeviceControllerPropertyIds
        {
            get
            {
                yield return (int) DeviceSettingsPropertyId.EmailReportSetting;
            }
        }
        public Dictionary<int, object> Convert(KeyValuePair<int, object> settings)
        {
            // The as-cast turns any value that is not a sequence of rows into null, which is
            // handled the same way as an empty grid.
            var values = settings.Value as IEnumerable<DeviceSettingsValues>;
            if (values == null || !values.Any())
            {
                return null;
            }

            var result = new Dictionary<int, object>();

            // Rows map one to one onto settings, in input order.
            var convertedList = new List<ReportEmailSetting>();
            foreach (var value in values)
            {
                // Keys missing from a row leave the matching ReportEmailSetting property at its
                // default.
                var convertedItem = new ReportEmailSetting();
                if (value.ContainsKey((int)DeviceSettingsPropertyId.EmailAddressToNotify))
                {
                    convertedItem.RecipientEmailAddress =
                        value[(int)DeviceSettingsPropertyId.EmailAddressToNotify] as string;
                }
                if (value.ContainsKey((int)DeviceSettingsPropertyId.SubjectForNotifyBySentEmail))
                {
                    convertedItem.Subject =
                        value[(int)DeviceSettingsPropertyId.SubjectForNotifyBySentEmail] as string;
                }
                if (value.ContainsKey((int)DeviceSettingsPropertyId.ReportEmailInterval))
                {
                    // The interval arrives as text and must parse as an unsigned integer. "30"
                    // gives 30, while non-numeric or negative text throws and stops the whole
                    // conversion.
                    convertedItem.EventReportInterval =
                        uint.Parse(value[(int)DeviceSettingsPropertyId.ReportEmailInterval] as string);
                }

                // A fresh EventReportItems for each row keeps one row's switches out of the next.
                var reportingItems = new EventReportItems();

                var itemToFind = (int)DeviceSettingsPropertyId.NotificationWhenPaperIsEmpty;
                if (value.ContainsKey(itemToFind))
                {
                    // The value is cast directly to string, so it must be a string or null. Only
                    // the exact text "On" gives true; "on", "Off" and null give false.
                    reportingItems.AddPaper = (string)
                                              value[itemToFind] == "On";
                }
                itemToFind = (int) DeviceSettingsPropertyId.NotificationWhenTonerIsLow;
                if (value.ContainsKey(itemToFind))
                {
                    reportingItems.LowToner =
                        (string) value[itemToFind] == "On";
                }
                itemToFind = (int)DeviceSettingsPropertyId.NotificationWhenNoToner;
                if (value.ContainsKey(itemToFind))
                {
                    reportingItems.AddToner =
                        (string) value[itemToFind] == "On";
                }
                itemToFind = (int)DeviceSettingsPropertyId.NotificationWhenCoverIsOpen;
                if (value.ContainsKey(itemToFind))
                {
                    reportingItems.CoverOpen =
                        (string)value[itemToFind] == "On";
                }
                itemToFind = (int)DeviceSettingsPropertyId.NotificationWhenPaperIsJammed;
                if (value.ContainsKey(itemToFind))
                {
                    reportingItems.PaperJam =
                        (string)value[itemToFind] == "On";
                }
                itemToFind = (int)DeviceSettingsPropertyId.NotificationWhenAnyErrorOccurs;
                if (value.ContainsKey(itemToFind))
                {
                    reportingItems.AllOtherErrors =
                        (string)value[itemToFind] == "On";
                }
                itemToFind = (int)DeviceSettingsPropertyId.NotificationWhenWasteTonerBoxIsAlmostFull;
                if (value.ContainsKey(itemToFind))
                {
                    reportingItems.AlmostFullWasteTonerBox =
                        (string)value[itemToFind] == "On";
                }
                itemToFind = (int)DeviceSettingsPropertyId.NotificationWhenWasteTonerBoxIsFull;
                if (value.ContainsKey(itemToFind))
                {
                    reportingItems.FullWasteTonerBox =
                        (string)value[itemToFind] == "On";
                }

                convertedItem.EventReportItems = reportingItems;
                convertedList.Add(convertedItem);

            }

            // The whole list goes under a single key, so a non-empty input yields a dictionary
            // with exactly one entry.
            result.Add((int)DeviceSettingsPropertyId.EmailReportSetting, convertedList);

            return result;
        }
    }
}
