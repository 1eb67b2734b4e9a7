using System;

namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ShuCangData
{
    /// <summary>
    /// 店铺销售数据
    /// </summary>
    public class SellerSaleDataDto
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 日期
        /// </summary>
        public DateTime PurchaseDate { get; set; }

        /// <summary>
        /// 销售份数
        /// </summary>
        public int SaleQty { get; set; }

        /// <summary>
        /// 订单数
        /// </summary>
        public int OrderQty { get; set; }

        /// <summary>
        /// 金额
        /// </summary>
        public decimal SaleMoney { get; set; }

        /// <summary>
        /// 币种
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 兑USD汇率
        /// </summary>
        public decimal Rate { get; set; }
    }
}
