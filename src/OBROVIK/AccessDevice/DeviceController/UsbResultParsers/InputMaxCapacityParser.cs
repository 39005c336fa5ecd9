/*
 * Reuses ArrayParser but substitutes a fixed run of "-1" items for a null or empty reply and for
 * the not-supported result, so callers always get a list; the items are strings, not integers.
 */
namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    internal class InputMaxCapacityParser : ArrayParser
    {
        #region Implements base

        public override RequestResult Parse(string usbResult)
        {
            if (string.IsNullOrEmpty(usbResult))
            {
                usbResult = "-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1";
            }
            return base.Parse(usbResult);
        }

        public override RequestResult GenerateNotSupportedResult()
        {
            return base.Parse("-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1;-1");
        }

        #endregion Implements base
    }
}
