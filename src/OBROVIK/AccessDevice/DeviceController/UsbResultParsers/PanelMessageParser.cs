/*
 * Turns a CRLF-separated USB reply into a list of lines, dropping blank lines and one double quote
 * at each end of a line, e.g. "A" CRLF CRLF B gives A and B; a null reply yields an error result.
 */
using System;
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    class PanelMessageParser : BaseUsbResultParser
    {
        public override RequestResult Parse(string usbResult)
        {
            if (usbResult == null)
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);

            ArrayList list = new ArrayList();

            var tmps = usbResult.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach(var item in tmps)
            {
                var row = item;
                // remove wrong sub=> remove quote
                if (row.StartsWith("\""))
                    row = row.Substring(1);
                if (row.EndsWith("\""))
                    row = row.Substring(0, row.Length - 1);

                list.Add(row);
            }


            return new RequestResult(list);
        }
    }
}
