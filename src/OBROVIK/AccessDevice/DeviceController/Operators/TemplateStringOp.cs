/*
 * Reads or writes one string through TemplateOp.sendMessage and builds the answer in
 * toRequestResult, which subclasses override to shape the result differently. A write first checks
 * writability, lets translateSetValue convert the value and refuses anything that is not then a
 * string. The written text is kept so that the answer to a write echoes it rather than the
 * device's reply.
 */
namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads and writes one string value of an SNMP key.
    /// </summary>
    public class TemplateStringOp : TemplateOp
    {
        /// <summary>
        /// Set just before the write is sent and read only when isSetOperation is true; it is never
        /// cleared, so it holds the last text a write attempted.
        /// </summary>
        private string setValue;

        public TemplateStringOp(int propID, string key, int hrDeviceIndex)
            : base(propID, key, hrDeviceIndex)
        {
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            RequestResult error = sendMessage(idparam, null, 0);
            if (error != null)
            {
                return error;
            }
            return toRequestResult(false);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
            {
                return null;
            }
            RequestResult error = checkWritable();
            if (error != null)
            {
                return error;
            }
            // Conversion runs after the writability check, so a read-only operator refuses any
            // value before translating it.
            value = translateSetValue(value);
            if (!(value is string))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }
            setValue = (string)value;
            error = sendMessage(idparam, value, 0);
            if (error != null)
            {
                return error;
            }
            return toRequestResult(true);
        }

        /// <summary>
        /// Turns the value given to SetProperty into the value written.
        /// </summary>
        protected virtual object translateSetValue(object value)
        {
            return value;
        }

        /// <summary>
        /// The value written after a write, otherwise the first value read; null when there is none.
        /// </summary>
        protected string getStringValue(bool isSetOperation)
        {
            if (isSetOperation)
            {
                return setValue;
            }
            // Only the first row counts: a reply of "A", "B" gives "A", and an empty reply gives
            // null.
            return cv != null && cv.Count > 0 ? cv.getStringAt(0) : null;
        }

        protected virtual RequestResult toRequestResult(bool isSetOperation)
        {
            string text = getStringValue(isSetOperation);
            if (text == null)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            RequestResult result = new RequestResult(text);
            result.Index = cv.SubList;
            return result;
        }
    }
}
