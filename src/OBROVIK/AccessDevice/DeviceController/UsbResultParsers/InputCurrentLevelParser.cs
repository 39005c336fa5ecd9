namespace OBROVIK.AccessDevice.DeviceController.UsbResultParsers
{
    using System;
    using System.Collections;

    internal class InputCurrentLevelParser : BaseUsbResultParser
    {
        #region Implements base

        /// <summary>
        /// Numeric items are kept as is. Other maps to -1, Unknown to -2, Not empty to -3 and Empty
        /// to 0. Unrecognised items map to -2 as well, so "50;Unknown;x;Empty" gives [50,-2,-2,0].
        /// Positions line up with the reply's items.
        /// </summary>
        public override RequestResult Parse(string usbResult)
        {
            if (usbResult == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            var arryaList = new ArrayList();
            foreach (var str in usbResult.Split(';'))
            {
                int num;
                if (int.TryParse(str, out num))
                {
                    arryaList.Add(num);
                }
                else if (str == "Other")
                {
                    arryaList.Add(-1);
                }
                else if (str == "Unknown")
                {
                    arryaList.Add(-2);
                }
                else if (str == "Not empty")
                {
                    arryaList.Add(-3);
                }
                else if (str == "Empty")
                {
                    arryaList.Add(0);
                }
                else
                {
                    arryaList.Add(-2);
                }
            }
            return new RequestResult(arryaList);
        }

        #endregion Implements base
    }
}
