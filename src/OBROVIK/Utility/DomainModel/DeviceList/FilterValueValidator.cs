/*
 * Static checks that report whether filter text parses as the kind a column expects. None of them
 * throws, null fails every check, and the numeric and date parses follow the current culture.
 */
using System;

namespace OBROVIK.Utility.DomainModel.DeviceList
{
    public static class FilterValueValidator
    {
        public static bool IsValidBool(string value)
        {
            // String == is ordinal, so "yes" and " Yes" fail.
            return value == "Yes" || value == "No";
        }

        public static bool IsValidInt(string value)
        {
            int intValue;
            return int.TryParse(value, out intValue);
        }

        public static bool IsValidLong(string value)
        {
            long longValue;
            return long.TryParse(value, out longValue);
        }

        public static bool IsValidDateTime(string value)
        {
            DateTime dateTimeValue;
            return DateTime.TryParse(value, out dateTimeValue);
        }

        public static bool IsValidEnum<T>(string value) where T : struct
        {
            T result;
            return Enum.TryParse(value, out result);
        }

        public static bool IsValidTonerPrediction(string value)
        {
            int resultValue;
            if (!int.TryParse(value, out resultValue))
            {
                return false;
            }
            // The bound is the whole days from now to DateTime.MaxValue, minus one, so now plus
            // that many days stays representable. It shrinks daily and has no lower bound.
            var limit = (int)(DateTime.MaxValue - DateTime.Now).TotalDays - 1;
            return resultValue <= limit;
        }

        public static bool IsValidCertificateEnrolled(string value)
        {
            return value == "Enrolled" || value == "Not enrolled";
        }
    }
}
