/*
 * Defines the row shapes for the product sales summary report: a total count, per-date sums with
 * currency, main and detail description rows, and per-SKU, per-date sales rows for the main and
 * detail tables. The description types hold listing and product attributes. The sale-data types
 * hold only keys plus PurchaseDate, SaleQty and SaleMoney. The shared key is SellerSKU, and the
 * detail rows add SellerID.
 */
using System;

namespace QUASATOR.Model.Reports.Response
{
    /// <summary>
    /// Holds a single TotalCount, which defaults to 0 when nothing sets it.
    /// </summary>
    public class dtTotalCountResponse
    {
        public int TotalCount { get; set; }
    }

    public class dtSumDataResponse
    {

        //订购日期
        public DateTime PurchaseDate { get; set; }

        //销售数
        public int SaleQty { get; set; }

        //销售额
        public double SaleMoney { get; set; }

        /// <summary>
        /// SaleMoney has no currency of its own, so this Currency field says which currency the sum
        /// is in.
        /// </summary>
        public string Currency { get; set; }

    }

    //获取主体HTML文本
    public class dtMainDescriptionDataResponse
    {
        public string SellerID { get; set; }

        public string SellerSKU { get; set; }

        public string ASIN { get; set; }

        public string PASIN { get; set; }

        public string Currency { get; set; } //币别

        /// <summary>
        /// Only the main description has CurrencyCode next to Currency; the detail description has
        /// Currency alone.
        /// </summary>
        public string CurrencyCode { get; set; } //币别符号

        public string Flagged { get; set; }

        public string FlagName { get; set; }

        public string bgColor { get; set; }

        public string Title { get; set; } //标题

        public string ProductTypeName { get; set; } //产品类型

        /// <summary>
        /// SmallTypeRank and TotalStar default to 0 when unset, so a zero cannot be told apart from
        /// an unknown value.
        /// </summary>
        public int SmallTypeRank { get; set; } //SmallTypeRank

        public double TotalStar { get; set; }//点评指数

        public string Lister { get; set; }

        public string DeptCode { get; set; }

        public string SmallImageUrl { get; set; }

        /// <summary>
        /// CurrentPrice here, and SaleMoney in the sale-data rows, are double, so totals computed
        /// from them carry binary floating-point rounding.
        /// </summary>
        public double CurrentPrice { get; set; } //价格

        public int Fulfillable { get; set; }

        public int Working { get; set; }
        public int Inbound { get; set; }
        public int Reserved { get; set; }
        public int Receiving { get; set; }
        public int Unsellable { get; set; }

        public string ProductCode { get; set; }

        public string ProductCName { get; set; }

        public string ProductName { get; set; }



    }

    //获取主体HTML表格
    public class dtMainSalaDataResponse
    {

        //sku                     

        public string SellerSKU { get; set; }

        //日期      
        public DateTime PurchaseDate { get; set; }

        //销售数
        public int SaleQty { get; set; }

        //销售额
        public double SaleMoney { get; set; }



    }

    /// <summary>
    /// 获取明细HTML文本
    /// </summary>
    public class dtDetailDescriptionDataResponse
    {
        /// <summary>
        /// SellerID and SellerSKU form the same key pair that dtDetailSalaDataResponse rows carry.
        /// </summary>
        public string SellerID { get; set; }

        public string SellerSKU { get; set; }

        public string ASIN { get; set; }

        public string PASIN { get; set; }


        public string Currency { get; set; } //币别

        public string Flagged { get; set; }

        public string FlagName { get; set; }

        public string bgColor { get; set; }

        public string Title { get; set; } //标题

        public string ProductTypeName { get; set; } //产品类型

        public int SmallTypeRank { get; set; } //SmallTypeRank

        public double TotalStar { get; set; }//点评指数

        public string Lister { get; set; }

        public string DeptCode { get; set; }

        public string SmallImageUrl { get; set; }

        public double CurrentPrice { get; set; } //价格

        public int Fulfillable { get; set; }

        public int Working { get; set; }
        public int Inbound { get; set; }
        public int Reserved { get; set; }
        public int Receiving { get; set; }
        public int Unsellable { get; set; }

        public string ProductCode { get; set; }

        public string ProductCName { get; set; }

        public string ProductName { get; set; }

    }

    /// <summary>
    /// 获取明细HTML表格
    /// </summary>
    public class dtDetailSalaDataResponse
    {

        //sellerid
        public string SellerID { get; set; }

        //sku                     
        public string SellerSKU { get; set; }

        //订购日期
        public DateTime PurchaseDate { get; set; }

        //销售数
        public int SaleQty { get; set; }

        //销售额
        public double SaleMoney { get; set; }

    }
}
