/*
 * Extension methods that read a named column from an IDataReader, turning DBNull into null for
 * nullable results and parsing enums from the column's text. The typed getters look up the ordinal
 * to test for DBNull, then read by name and unbox with a direct cast, so the column's runtime type
 * must match exactly; for example, an Int16 column read by GetIntNullable throws
 * InvalidCastException. The boolean and enum readers compare the value with DBNull.Value and
 * convert it, so they accept other value types.
 */
using System.Data;

namespace OBROVIK.DataAccess.DbController.Extensions;

public static class DataReaderExtensions
{
    #region AlternativeMethodsToDataReaderGetter
    public static int? GetIntNullable(this IDataReader dataReader, string fieldName)
    {
        int? result = null;
        if (!dataReader.IsDBNull(dataReader.GetOrdinal(fieldName)))
        {
            result = (int)dataReader[fieldName];
        }
        return result;
    }

    public static short? GetShortNullable(this IDataReader dataReader, string fieldName)
    {
        short? result = null;
        if (!dataReader.IsDBNull(dataReader.GetOrdinal(fieldName)))
        {
            result = (short)dataReader[fieldName];
        }
        return result;
    }

    public static string GetStringNullable(this IDataReader dataReader, string fieldName)
    {
        string result = null;
        if (!dataReader.IsDBNull(dataReader.GetOrdinal(fieldName)))
        {
            result = (string)dataReader[fieldName];
        }
        return result;
    }

    public static long? GetLongNullable(this IDataReader dataReader, string fieldName)
    {
        long? result = null;
        if (!dataReader.IsDBNull(dataReader.GetOrdinal(fieldName)))
        {
            result = (long)dataReader[fieldName];
        }
        return result;
    }

    public static decimal? GetDecimalNullable(this IDataReader dataReader, string fieldName)
    {
        decimal? result = null;
        if (!dataReader.IsDBNull(dataReader.GetOrdinal(fieldName)))
        {
            result = (decimal)dataReader[fieldName];
        }
        return result;
    }

    public static DateTime? GetDateTimeNullable(this IDataReader dataReader, string fieldName)
    {
        DateTime? result = null;
        if (!dataReader.IsDBNull(dataReader.GetOrdinal(fieldName)))
        {
            result = (DateTime)dataReader[fieldName];
        }
        return result;
    }

    public static bool? GetBooleanNullable(this IDataReader dataReader, string fieldName)
    {
        var value = dataReader[fieldName];

        if (value == DBNull.Value)
        {
            return null;
        }
        // Convert.ToBoolean turns numbers into false for 0 and true otherwise and accepts the
        // strings "True" and "False"; other strings throw FormatException.
        return Convert.ToBoolean(value);
    }

    public static TEnum GetEnum<TEnum>(this IDataReader dataReader, string columnName)
        where TEnum : struct
    {
        // For a DBNull column the parse fails and default(TEnum) is returned; use GetEnumNullable
        // to tell NULL apart from a real value.
        return ParseEnum<TEnum>(dataReader[columnName].ToString());
    }

    public static TEnum? GetEnumNullable<TEnum>(this IDataReader dataReader, string columnName)
        where TEnum : struct
    {
        var value = dataReader[columnName];

        if (value == DBNull.Value)
        {
            return null;
        }

        return ParseEnum<TEnum>(value.ToString());
    }

    private static TEnum ParseEnum<TEnum>(string value)
        where TEnum : struct
    {
        TEnum result = default;
        // The TryParse result is ignored, so unmatched text yields default(TEnum), the value 0.
        // Numeric text such as "3" parses even when no member has that value.
        Enum.TryParse(value, ignoreCase: true, out result);
        return result;
    }
    #endregion
}
