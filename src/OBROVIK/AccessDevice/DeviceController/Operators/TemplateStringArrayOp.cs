using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads every row of an SNMP key as a list of strings, with the row indexes in Index.
    /// </summary>
    public class TemplateStringArrayOp : TemplateStringOp
    {
        public TemplateStringArrayOp(int propID, string key, int hrDeviceIndex)
            : base(propID, key, hrDeviceIndex)
        {
        }

        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            ArrayList list = cv.StringList;
            if (list == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            RequestResult result = new RequestResult(list);
            result.Index = cv.SubList;
            return result;
        }
    }
}
