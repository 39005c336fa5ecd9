/*
 * Wraps any non-empty USB reply unchanged in a result; a null or empty reply yields an
 * unexpected-response error.
 */
namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    class StringParser : BaseUsbResultParser
    {
        public override RequestResult Parse(string usbResult)
        {
            if (!string.IsNullOrEmpty(usbResult)) {
                return new RequestResult(usbResult);
            } else {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
        }
    }
}
