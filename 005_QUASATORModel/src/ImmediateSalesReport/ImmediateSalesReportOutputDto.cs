/*
 * Generic result wrapper holding a total, a date, a currency and a list of rows of any type T.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.ImmediateSalesReport
{
    public class ImmediateSalesReportOutputDto<T>
    {
        public int Total { get; set; }

        public DateTime TodayDate { get; set; }

        public string Currency { get; set; }

        public List<T> List { get; set; }
    }
}
