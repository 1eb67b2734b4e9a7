/*
 * Supports sales statistics in a common currency. CompanyDto, CurrencyRateDto and
 * SellerCurrencyDto carry a company id, a currency with its rate, and a seller's currency.
 * SellerSaleDataDto carries one seller's quantities, order count and money for a purchase date,
 * with currency and rate. SaleStatisticOutputDto returns totals, the base currency, and per-day
 * lists.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.MainPage.Dto.SaleStatistic
{
    public class CompanyDto
    {
        public int CompanyId { get; set; }
    }

    public class CurrencyRateDto
    {
        public string Currency { get; set; }

        public decimal Rate { get; set; }
    }

    public class SellerCurrencyDto
    {
        public string SellerID { get; set; }
        public string Currency { get; set; }
    }

    public class SellerSaleDataDto
    {
        public string SellerID { get; set; }
        public DateTime PurchaseDate { get; set; }
        public int SaleQty { get; set; }

        public int OrderQty { get; set; }
        public decimal SaleMoney { get; set; }
        public string Currency { get; set; }

        /// <summary>
        /// Stored beside Currency on each row; this class doesn't apply it, so the direction of
        /// conversion is set by whoever uses it.
        /// </summary>
        public decimal Rate { get; set; }
        
    }

    public class SaleStatisticOutputDto
    {
        /// <summary>
        /// 总销售件
        /// </summary>
        public int TotalSaleQty { get; set; }

        public int TotalOrderQty { get; set; }


        /// <summary>
        /// 总销售金额
        /// </summary>
        public decimal TotalSaleMoney { get; set; }

        /// <summary>
        /// 本位币
        /// </summary>
        public string Currency { get; set; }

        /// <summary>
        /// 日期集合
        /// </summary>

        public List<string> DayList { get; set; }
        public List<int> SaleQtyList { get; set; }
        public List<int> OrderQtyList { get; set; }

        public List<decimal> SaleMoneyList { get; set; }
    }
}
