/*
 * Reads and writes a list of integers through one SNMP key, using TemplateOp's message sending and
 * TemplateIntOp's value conversion. A read sends one GET and converts each integer of the reply. A
 * write first checks that the value may be written, then sends one SET per entry and stops at the
 * first error.
 */
using System.Collections;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads every row of an SNMP key as a list of converted integers; a write takes a list and
    /// writes each entry that is not null to its row (entry i to row i + 1).
    /// </summary>
    public class TemplateIntArrayOp : TemplateIntOp
    {
        public TemplateIntArrayOp(int propID, string key, int hrDeviceIndex)
            : base(propID, key, hrDeviceIndex)
        {
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            // Row 0 adds no row index to the GET.
            RequestResult error = sendMessage(idparam, null, 0);
            if (error != null)
            {
                return error;
            }
            ArrayList values = new ArrayList();
            foreach (object value in cv.IntegerList)
            {
                // Entries that are not int are left out of values; Index still comes whole from
                // cv.SubList.
                if (value is int)
                {
                    values.Add(convertGetValue((int)value));
                }
            }
            RequestResult result = new RequestResult(values);
            result.Index = cv.SubList;
            return result;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
            {
                return null;
            }
            RequestResult error = checkWritable();
            IList list = value as IList;
            if (error == null && list == null)
            {
                error = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }
            // When checkWritable fails, list may be null, but error is already set, so list.Count
            // is never read.
            for (int i = 0; error == null && i < list.Count; i++)
            {
                object entry = list[i];
                if (entry != null)
                {
                    // The check parses a name or text into an int in place of entry, and ?? sends
                    // only when it passes. For example, entry 0 goes to row 1. Rows already
                    // written stay written if a later entry fails.
                    error = checkSetValue(ref entry) ?? sendMessage(idparam, entry, i + 1);
                }
            }
            // On success the given list is returned as it was passed, not converted back to names.
            return error ?? new RequestResult(value);
        }
    }
}
