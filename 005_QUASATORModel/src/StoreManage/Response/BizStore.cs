/*
 * Stock row for one product in one store. It holds the quantity and defective quantity, costs and
 * unit price, capacity strings, sales averages over several windows, unshipped and safety stock,
 * and third-party warehouse details.
 */
using System;

namespace QUASATOR.Model.StoreManage.Response
{
    public class BizStore
    {
        public string RecordID { get; set; }

        public string ProductCode { get; set; }

        public string StoreID { get; set; }

        /// <summary>
        /// Qty and QtyBad are plain ints that read as zero when unset, while Unshipped and
        /// SafetyStock are nullable.
        /// </summary>
        public int Qty { get; set; }

        public string Remark { get; set; }

        public string InputUserID { get; set; }

        public DateTime? InputDate { get; set; }

        public string UpdateUserID { get; set; }

        public DateTime? UpdateDate { get; set; }

        public decimal? ProductCost { get; set; }

        public string KCapacity { get; set; }

        public string CCapacity { get; set; }

        /// <summary>
        /// avgSaleQty has no day count in its name, unlike the 3, 7, 30 and 90 day averages beside
        /// it. All of them are nullable decimals, so a missing average is null rather than zero.
        /// </summary>
        public decimal? avgSaleQty { get; set; }

        public decimal? avgSaleQty_3Days { get; set; }

        public decimal? avgSaleQty_7Days { get; set; }

        public decimal? avgSaleQty_30Days { get; set; }

        public decimal? avgSaleQty_90Days { get; set; }

        public int? Unshipped { get; set; }

        public int? SafetyStock { get; set; }
        public string ThirdWarehouseSKU { get; set; }

        public int QtyBad { get; set; }

        public decimal? TranStoreCost { get; set; }

        public string ProductCName { get; set; }

        public bool IsThirdWarehouse { get; set; }

        /// <summary>
        /// 产品单价
        /// </summary>
        public decimal ProductPrice { get; set; }
    }


}
