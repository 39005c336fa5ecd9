/*
 * Maps a color-mode reply by exact, case-sensitive match: "Color" is returned as is, "Monochrome"
 * becomes "Black & White", and any other text, including null, is an unexpected response.
 */
namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    internal class ColorMonochromeParcer : BaseUsbResultParser
    {
        private const string COLOR = "Color";
        private const string MONO = "Black & White";

        #region Implements base

        public override RequestResult Parse(string usbResult)
        {
            if (usbResult == COLOR)
            {
                return new RequestResult(COLOR);
            }
            else if (usbResult == "Monochrome")
            {
                return new RequestResult(MONO);
            }
            return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
        }

        #endregion Implements base
    }
}
