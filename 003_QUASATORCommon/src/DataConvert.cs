/*
 * Extension methods that turn any object into a number or a date without throwing, each by reading
 * the value's text and falling back to the type's default when parsing fails.
 */
using System;

namespace QUASATOR.Common
{
    /// <summary>
    /// 数据类型转换: a value that is null, DBNull or can't be read gives 0 (DateTime.MinValue for a
    /// date) instead of an exception.
    /// </summary>
    public static class DataConvert
    {
        public static int ToInt(this object value)
        {
            // TryParse sets result to 0 on failure; text such as "12.5" is not an int and so also
            // gives 0.
            int.TryParse(value.NullToString(), out int result);
            return result;
        }

        public static int ToInt32(this object value)
        {
            return ToInt(value);
        }

        public static long ToLong(this object value)
        {
            long.TryParse(value.NullToString(), out long result);
            return result;
        }

        public static decimal ToDecimal(this object value)
        {
            decimal.TryParse(value.NullToString(), out decimal result);
            return result;
        }

        public static double ToDouble(this object value)
        {
            double.TryParse(value.NullToString(), out double result);
            return result;
        }

        public static DateTime ToDateTime(this object value)
        {
            // A DateTime is returned as it is, so nothing is lost to a round trip through text.
            if (value is DateTime date)
            {
                return date;
            }
            DateTime.TryParse(value.NullToString(), out date);
            return date;
        }
    }
}
