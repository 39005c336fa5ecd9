/*
 * Returns the reply as an int; null, non-numeric or out-of-range text gives
 * OP_UNEXPECTED_RESPONSE, while int.TryParse accepts surrounding whitespace.
 */
namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    internal class IntParser : BaseUsbResultParser
    {
        #region Implements base

        public override RequestResult Parse(string usbResult)
        {
            int val;
            if (int.TryParse(usbResult, out val))
            {
                return new RequestResult(val);
            }
            return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }

        #endregion Implements base
    }
}
