using System;
using System.Collections.Generic;

namespace OBROVIK.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Reads and writes one integer value of an SNMP key. With a values table or an enum type
    /// the value is given and taken as its name; a write out of the set bounds is refused.
    /// </summary>
    public class TemplateIntOp : TemplateOp
    {
        private readonly Type enumType;

        private int? minValue;

        private int? maxValue;

        /// <summary>
        /// Device value to name.
        /// </summary>
        protected Dictionary<int, string> valuesTable;

        public TemplateIntOp(int propID, string key, int hrDeviceIndex)
            : base(propID, key, hrDeviceIndex)
        {
        }

        public TemplateIntOp(int propID, string key, int hrDeviceIndex, Type enumType)
            : this(propID, key, hrDeviceIndex)
        {
            this.enumType = enumType;
        }

        protected void setValuesTable(Dictionary<int, string> valuesTable)
        {
            this.valuesTable = valuesTable;
        }

        protected void setMin(int min)
        {
            minValue = min;
        }

        protected void setMax(int max)
        {
            maxValue = max;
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
            if (cv.Count == 0)
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            RequestResult result = new RequestResult(convertGetValue(cv.getIntegerAt(0)));
            result.Index = cv.SubList;
            return result;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
            {
                return null;
            }
            RequestResult error = checkWritable() ?? checkSetValue(ref value);
            if (error != null)
            {
                return error;
            }
            error = sendMessage(idparam, value, 0);
            if (error != null)
            {
                return error;
            }
            return new RequestResult(convertGetValue((int)value));
        }

        /// <summary>
        /// Parses value into the integer to write; returns the error when it is none or out of bounds.
        /// </summary>
        protected ErrorResult checkSetValue(ref object value)
        {
            parseSetValue(ref value);
            if (!(value is int)
                || (minValue.HasValue && (int)value < minValue.Value)
                || (maxValue.HasValue && (int)value > maxValue.Value))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }
            return null;
        }

        /// <summary>
        /// The name of a device value from the values table or the enum type, else the value itself.
        /// </summary>
        protected virtual object convertGetValue(int val)
        {
            string name;
            if (valuesTable != null && valuesTable.TryGetValue(val, out name))
            {
                return name;
            }
            if (enumType != null && (name = GetEnumString(enumType, val)) != null)
            {
                return name;
            }
            return val;
        }

        /// <summary>
        /// Turns a name (or a number given as text) into the device value; other values stay.
        /// </summary>
        protected virtual void parseSetValue(ref object o)
        {
            string s = o as string;
            if (s == null)
            {
                return;
            }
            if (valuesTable != null)
            {
                foreach (KeyValuePair<int, string> entry in valuesTable)
                {
                    if (entry.Value == s)
                    {
                        o = entry.Key;
                        return;
                    }
                }
            }
            if (enumType != null && ParseEnumValue(enumType, s) != -1)
            {
                o = ParseEnumValue(enumType, s);
                return;
            }
            int number;
            if (int.TryParse(s, out number))
            {
                o = number;
            }
        }
    }
}
