/*
 * Converts a time to one of a few regional clocks by two-letter country code. It also converts
 * between DateTime and millisecond counts measured from a 1970-01-01 epoch taken in the machine's
 * time zone.
 */
using System;
using System.Xml.Serialization;

namespace QUASATOR.Common
{
    /// <summary>
    /// 描述：时间帮助类
    /// </summary>
    public class DateTimeUtil
    {

        /// <summary>
        /// 根据国家获取对应时间
        /// </summary>
        /// <param name="curDateTime">当前时间</param>
        /// <param name="marketPalceName">站点名称</param>
        /// <returns></returns>
        public static DateTime GetSiteTimeByMarketPalceName(string marketPalceName, DateTime curDateTime)
        {
            // Upper-cased country codes: US and CA go to Pacific time, MX to Mexico central time,
            // and any other code to UTC.
            switch (marketPalceName.Trim().ToUpper())
            {
                case "CA":
                case "US":  //北美时间
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Pacific Standard Time"));
                    break;
                case "MX":
                    curDateTime = TimeZoneInfo.ConvertTime(curDateTime, TimeZoneInfo.FindSystemTimeZoneById("Central Standard Time (Mexico)"));
                    break;
                default:
                    curDateTime = curDateTime.ToUniversalTime();
                    break;
            }
            return curDateTime;
        }

        /// <summary>
        /// 时间戳转时间
        /// </summary>
        /// <param name="timeStamp"></param>
        /// <returns></returns>
        public static DateTime ConvertToTime(long timeStamp)
        {
            try
            {
                // The epoch is shifted through the current time zone, so results depend on the
                // machine's time-zone setting.
                DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                // Appending four zeros multiplies by 10,000, turning milliseconds into
                // 100-nanosecond ticks. For example, 1500 becomes 15000000 ticks, which is 1.5
                // seconds after the epoch.
                long lTime = long.Parse(timeStamp + "0000");
                TimeSpan toNow = new TimeSpan(lTime);
                return dateTimeStart.Add(toNow);
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        /// <summary>
        /// 时间转时间戳
        /// </summary>
        /// <param name="time"></param>
        /// <returns></returns>
        public static long ConvertDateTimeToInt(DateTime time)
        {
            DateTime dateTimeStart = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
            // Integer division by 10,000 turns ticks back into whole milliseconds, truncating
            // toward zero. With the same epoch, this reverses ConvertToTime to the millisecond.
            return (time.Ticks - dateTimeStart.Ticks) / 10000;

        }

    }
}
