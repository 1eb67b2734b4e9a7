/*
 * Report metrics that a ReportFieldScreen can compare, from impressions to conversion rate, with
 * display names in the descriptions. None is zero, so an unset field selects no metric.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum.AmazonPPC
{
    public enum CompareFieldEnum
    {
        [Description("空")]
        None = 0,
        [Description("曝光量")]
        Impressions = 1,
        [Description("点击量")]
        Clicks = 2,
        [Description("花费")]
        Cost = 3,
        [Description("每次点击费用")]
        CPC = 4,
        [Description("订单量")]
        Orders = 5,
        [Description("贡献销售")]
        Sales = 6,
        [Description("广告成本销售比")]
        ACOS = 7,
        [Description("转换率")]
        CvRate = 8,
    }
}
