/*
 * Wraps a list of chart series; null until set.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSaleCurve
{
    public class OutputDto
    {
        public List<CurveDataDto> List { get; set; }
    }
}
