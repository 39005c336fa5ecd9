/*
 * Turns an alert reply into a list of lists: semicolons separate alerts, commas separate codes
 * within an alert, and empty pieces are dropped at both levels.
 */
namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    using System;
    using System.Collections;

    /// <summary>
    /// Parse the USB-LDA result of alert table property and return.
    /// </summary>
    internal class AlertTableParser : BaseUsbResultParser
    {
        private static char[] AlertsSeparator = new char[]{';'};
        private static char[] CodesSeparator = new char[]{','};

        #region Implements base

        /// <summary>
        /// Example: "a,b;;c," gives [[a,b],[c]]; an empty string gives an empty list, and null
        /// gives OP_UNEXPECTED_RESPONSE.
        /// </summary>
        public override RequestResult Parse(string usbResult)
        {
            if (usbResult == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            var alertsArray = new ArrayList();
            var alerts = usbResult.Split(AlertsSeparator, StringSplitOptions.RemoveEmptyEntries);
            foreach (var alert in alerts)
            {
                alertsArray.Add(new ArrayList(alert.Split(CodesSeparator, StringSplitOptions.RemoveEmptyEntries)));
            }

            return new RequestResult(alertsArray);
        }

        #endregion Implements base
    }
}
