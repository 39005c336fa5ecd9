/*
 * Splits a semicolon-separated reply into a list of strings and keeps empty items, so "a;;b"
 * yields three entries and "" yields one empty entry; null is an unexpected response.
 */
namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    using System;
    using System.Collections;

    internal class ArrayParser : BaseUsbResultParser
    {
        #region Implements base

        public override RequestResult Parse(string usbResult)
        {
            if (usbResult == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            var ret = new ArrayList();
            foreach (var str in usbResult.Split(';'))
            {
                ret.Add(str);
            }
            return new RequestResult(ret);
        }
        #endregion Implements base
    }
}
