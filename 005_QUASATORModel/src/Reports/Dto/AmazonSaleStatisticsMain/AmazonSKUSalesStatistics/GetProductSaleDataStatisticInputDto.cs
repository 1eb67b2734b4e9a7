/*
 * Gathers every parameter for a product sales-statistics query in one flat object: single-value
 * filters, a date range as real DateTime values, sorting, row bounds and switches that shape the
 * query and export. Unlike the InputDto classes, it has no parsing logic and no base class.
 */
using System;

namespace QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSKUSalesStatistics
{
    public class GetProductSaleDataStatisticInputDto
    {
        public string SellerId { get; set; }

        public string ASIN { get; set; }

        public string PASIN { get; set; }

        public string Sku { get; set; }

        public string ProductCode { get; set; }

        public string ProductCName { get; set; }

        public string ProductName { get; set; }

        public string ProductBrand { get; set; }

        public string DeptCode { get; set; }

        public string Lister { get; set; }

        public string FlagCode { get; set; }

        public string ProductType { get; set; }

        public string Fulfillment { get; set; }

        public string SearchType { get; set; }

        public string DayOrMonth { get; set; }

        public bool IncludePending { get; set; }

        public bool IncludeRefunded { get; set; }

        /// <summary>
        /// IsSum and IsTotalSum are separate switches, both false by default.
        /// </summary>
        public bool IsSum { get; set; }

        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        /// <summary>
        /// Sort text, passed through as is.
        /// </summary>
        public string DataSort { get; set; }

        public bool IsReport { get; set; }

        /// <summary>
        /// Rowbegin and RowEnd give a row window; how their ends are treated is left to the query
        /// that reads them.
        /// </summary>
        public int Rowbegin { get; set; }
        public int RowEnd { get; set; }

        /// <summary>
        /// Defaults to false, like every bool here.
        /// </summary>
        public bool isUserOldColumn { get; set; }

        /// <summary>
        /// 默认：导出组合产品根据产品列标识拆分多行，=true 组合产品单行
        /// </summary>
        public bool isExportComboProduct { get; set; }

        /// <summary>
        /// leftjoin查询时，设置显示列
        /// </summary>
        public string SelectTextForDetail { get; set; }

        /// <summary>
        /// 总行数是否统计总和
        /// </summary>
        public bool IsTotalSum { get; set; }
        /// <summary>
        /// 是否按订单日期统计（查指定供应商的销售统计时用）
        /// </summary>
        public bool IsOrderDate { get; set; }

        /// <summary>
        /// 是否需要从english_product_ari_listing开始查询
        /// </summary>
        public bool IsNeedSelectListingFirst { get; set; }
    }
}
