/*
 * Holds the query inputs for product sales statistics: seller and product filters, a grouping
 * dimension, a start/end time window, day-or-month granularity, flags to include pending and
 * refunded orders, and export paging and column switches.
 */
using System;

namespace QUASATOR.Model.Reports.Request
{
    public class GetProductSaleDataStatisticInputDto
    {
        /// <summary>
        /// 店铺编号
        /// </summary>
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
        /// <summary>
        /// 待统计的维度
        /// </summary>
        public string SearchType { get; set; } //ASIN  PASIN  Sku  ProdctCode



        /// <summary>
        /// DayOrMonth is a free string, so the values it accepts are set by the code that reads it.
        /// </summary>
        public string DayOrMonth { get; set; }
         public bool IncludePending { get; set; }
        public bool IncludeRefunded { get; set; }
        

        public bool IsSum { get; set; }
        /// <summary>
        /// StartTime and EndTime are non-nullable, so a window left unset arrives as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime StartTime { get; set; }
        public DateTime EndTime { get; set; }


        public string DataSort { get; set; }
        
        public bool IsReport { get; set; }
        /// <summary>
        /// Rowbegin and RowEnd default to 0 when omitted, and nothing here keeps RowEnd at or above
        /// Rowbegin.
        /// </summary>
        public int Rowbegin { get; set; }

        public int RowEnd { get; set; }

        public bool isUserOldColumn { get; set; }

        public bool isExportComboProduct { get; set; }

        public string SelectTextForDetail { get; set; }

        public bool IsTotalSum { get; set; }

        //将日期按照正常的OrderDate做统计
        public bool IsOrderDate { get; set; }

        //强制要求导出正常的Listing数据
        public bool IsNeedSelectListingFirst { get; set; }
    }
}
