/*
 * Names the report and customer-service modules used in the SystemUserBehavior model. Each member
 * carries a Chinese Description that gives its menu path, for example a report under the Amazon
 * financial reports (real-time, settlement or API) and then the SKU or store profit summary.
 */
namespace QUASATOR.Model.SystemUserBehavior
{
    using System.ComponentModel;

    public enum ModelMachNameType
    {
        /// <summary>
        /// None is the enum's default value, 0, and its label means empty.
        /// </summary>
        [Description("空")]
        None,

        /// <summary>
        /// The trailing 新 (new) in the label is the only difference from the next member's label.
        /// </summary>
        [Description("报表-Amazon财务报表（实时）-sku利润汇总（实时）新")]
        Report_AmazonCwbbss_SkuLybbssx,

        [Description("报表-Amazon财务报表（实时）-sku利润汇总（实时）")]
        Report_AmazonCwbbss_SkuLybbss,

        [Description("报表-Amazon财务报表（实时）-店铺利润汇总（实时）")]
        Report_AmazonCwbbss_dplrhz,

        [Description("报表-Amazon财务报表（结算）-sku利润汇总（结算）新")]
        Report_AmazonCwbbjs_SkuLybbjsx,

        [Description("报表-Amazon财务报表（结算）-sku利润汇总（结算）")]
        Report_AmazonCwbbjs_SkuLybbjs,

        [Description("报表-Amazon财务报表（结算）-店铺利润汇总（结算）")]
        Report_AmazonCwbbjs_dplrhz,

        /// <summary>
        /// API members use the same SKU and store summary labels as the real-time and settlement
        /// groups.
        /// </summary>
        [Description("报表-Amazon财务报表（API）-sku利润汇总（API）")]
        Report_AmazonCwbbAPI_SkuLybbjs,

        [Description("报表-Amazon财务报表（API）-店铺利润汇总（API）")]
        Report_AmazonCwbbAPI_dplrhz,

        [Description("报表-产品销量统计")]
        Report_AmazonSKUSalesStatisticsNew,

        [Description("报表-即时销售报告")]
        Report_AmazonFBAImmediateSalesReportNew,

        [Description("客服-Amazon review")]
        Amazon_Review
    }
}
