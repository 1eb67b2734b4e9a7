/*
 * Holds one chart series: a title, x labels, y values and a currency; the two lists' lengths are
 * not checked against each other.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSaleCurve
{
    public class CurveDataDto
    {
        public string title { get; set; }
        public List<string> xDataList { get; set; }
        public List<decimal> yDataList { get; set; }

        public string currency { get; set; }
    }
}
