/*
 * Carries main-page query filters: seller IDs, currency, an order date range, a refund flag and
 * today's date. Dates are stored as strings, and the DateTime properties parse them on read and
 * write them back as yyyy-MM-dd.
 */
using System;
using System.Collections.Generic;


namespace QUASATOR.Model.MainPage.Dto
{
    public class InputDto
    {
        public string SellerID { get; set; }
        public List<string> SellerIDList { get; set; }

        public string Currency { get; set; }
        public string OrderDateFrom { get; set; }
        public string OrderDateTo { get; set; }
        /// <summary>
        /// Null or unparseable text gives DateTime.MinValue instead of throwing. Setting 2020-04-30
        /// 14:05 stores "2020-04-30", so the time of day is lost.
        /// </summary>
        public System.DateTime StartTime { get { if (!System.DateTime.TryParse(OrderDateFrom, out _)) { return System.DateTime.MinValue; } return System.DateTime.Parse(OrderDateFrom); } set { OrderDateFrom = value.ToString("yyyy-MM-dd"); } }
        public System.DateTime EndTime { get { if (!System.DateTime.TryParse(OrderDateTo, out _)) { return System.DateTime.MinValue; } return System.DateTime.Parse(OrderDateTo); } set { OrderDateTo = value.ToString("yyyy-MM-dd"); } }

        public bool IsRefoundOrder { get; set; }


        public string TodayDateStr { get; set; }
        public System.DateTime TodayDate { get { if (!System.DateTime.TryParse(TodayDateStr, out _)) { return System.DateTime.MinValue; } return System.DateTime.Parse(TodayDateStr); } set { TodayDateStr = value.ToString("yyyy-MM-dd"); } }

        public bool IsSaleIncrease { get; set; } = false;
    }
}
