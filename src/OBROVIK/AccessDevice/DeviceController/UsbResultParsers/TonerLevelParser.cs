/*
 * Maps each semicolon-separated part of a USB reply to a nullable level code and returns the codes
 * as three-element arrays with the code first and two nulls. Status words become fixed codes,
 * numeric text its own value, anything else null.
 */
using System;
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    class TonerLevelParser : BaseUsbResultParser
    {
        const int TONER_NEAR_EMPTY = -3;
        const int TONER_NEAR_EMPTY2 = -100;
        const int TONER_NOT_EMPTY = -2;
        const int TONER_UNKNOWN = -1;
        const int TONER_EMPTY = 0;
        /// <summary>
        /// "Toner low" and "Not full" both map to -3, and "Empty" and "Full" both map to 0.
        /// </summary>
        const int WASTE_AT_LEAST_ONE = -3;
        const int WASTE_FULL = 0;

        public override RequestResult Parse(string usbResult)
        {
            if (usbResult == null)
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);

            ArrayList list = new ArrayList();
            // Split keeps empty parts, so "Empty;;50" gives 0, null and 50.
            var tmps = usbResult.Split(';');
            foreach(var tmp in tmps)
            {
                int? result = tmp == "Toner low" ? TONER_NEAR_EMPTY 
                            : tmp == "Not empty" ? TONER_NOT_EMPTY
                            : tmp == "Unknown" ? TONER_UNKNOWN
                            : tmp == "Empty" ? TONER_EMPTY
                            : tmp == "Not full" ? WASTE_AT_LEAST_ONE
                            : tmp == "Full" ? WASTE_FULL
                            : (int.TryParse(tmp, out int tmpi) ? (int?)tmpi : null);

                var tmps2 = new int?[] { result, null, null };
                list.Add(tmps2);                            
            }            

            return new RequestResult(list);            
        }
    }
}
