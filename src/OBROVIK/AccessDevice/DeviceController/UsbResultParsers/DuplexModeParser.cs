/*
 * Passes a duplex reply through unchanged, except that "None" becomes "Off"; a null or empty reply
 * gives OP_UNEXPECTED_RESPONSE.
 */
namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    /// <summary>
    /// Parse the USB-LDA result of duplex mode property and return.
    /// </summary>
    internal class DuplexModeParser : BaseUsbResultParser
    {
        #region Implements base

        public override RequestResult Parse(string usbResult)
        {
            // This check runs first, so "None" is rewritten instead of being passed through by the
            // non-empty branch.
            if (usbResult == "None")
            {
                return new RequestResult("Off");
            }
            else if (!string.IsNullOrEmpty(usbResult))
            {
                return new RequestResult(usbResult);
            }
            return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }

        #endregion Implements base
    }
}
