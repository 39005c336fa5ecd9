/*
 * Converts raw database column values into CLR types without throwing. DBNull and any conversion
 * failure both map to a fixed fallback: null, false or 0.
 */
using System;

namespace OBROVIK.DataAccess.DbController.Common
{
    public class BaseConvertor
    {
        public string DbValueToString(object value)
        {
            try
            {
                if (value is DBNull)
                {
                    return null;
                }
                // A C# null (not DBNull) gives an empty string here, because Convert.ToString
                // returns string.Empty for a null object.
                return Convert.ToString(value);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Convert.ToBoolean accepts "True"/"false" strings and treats nonzero numbers as true;
        /// anything else throws and is reported as false.
        /// </summary>
        public bool DbValueToBool(object value)
        {
            try
            {
                if (value is DBNull)
                {
                    return false;
                }
                return Convert.ToBoolean(value);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A stored 0, DBNull, "abc" and a value above int.MaxValue all come back as 0, so callers
        /// cannot tell them apart.
        /// </summary>
        public int DbValueToInt(object value)
        {
            try
            {
                if (value is DBNull)
                {
                    return 0;
                }
                return Convert.ToInt32(value);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The nullable result separates a real 0 from DBNull or a failed conversion, e.g. -1,
        /// which Convert.ToUInt32 rejects with OverflowException.
        /// </summary>
        public uint? DbValueToUint(object value)
        {
            try
            {
                if (value is DBNull)
                {
                    return null;
                }
                return Convert.ToUInt32(value);
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
