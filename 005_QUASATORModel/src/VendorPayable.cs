/*
 * Maps the VendorPayable table, with rows holding a vendor's payable amounts and their currency
 * under a string RecordID. Every amount is a non-nullable decimal, so an unset amount is stored as
 * 0 rather than NULL. SumAmt is a stored column that nothing in this class computes from the
 * others, so keeping it consistent falls to the code that writes it. LastUpdateDate is also
 * non-nullable and stays DateTime.MinValue unless set.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("VendorPayable")]
    public partial class VendorPayable
    {
        /// <summary>
        /// RecordID is a string key without identity, so the caller supplies it and SqlSugar uses
        /// it to find the row on update or delete.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }
        /// <summary>
        /// 供应商ID
        /// </summary>
        [SugarColumn(ColumnName = "VendorID")]
        public string VendorID { get; set; }
        /// <summary>
        /// 币别
        /// </summary>
        [SugarColumn(ColumnName = "CurrencyCode")]
        public string CurrencyCode { get; set; }
        /// <summary>
        /// 货款金额
        /// </summary>
        [SugarColumn(ColumnName = "GoodsAmt")]
        public decimal GoodsAmt { get; set; }
        /// <summary>
        /// 已付预付款
        /// </summary>
        [SugarColumn(ColumnName = "AdvanceAmt")]
        public decimal AdvanceAmt { get; set; }
        /// <summary>
        /// 运费
        /// </summary>
        [SugarColumn(ColumnName = "ShipAmt")]
        public decimal ShipAmt { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
        [SugarColumn(ColumnName = "DiscountAmt")]
        public decimal DiscountAmt { get; set; }
        /// <summary>
        /// 退货金额
        /// </summary>
        [SugarColumn(ColumnName = "ReturnAmt")]
        public decimal ReturnAmt { get; set; }
        /// <summary>
        /// 应付总额
        /// </summary>
        [SugarColumn(ColumnName = "SumAmt")]
        public decimal SumAmt { get; set; }
        /// <summary>
        /// 最后一次更新用户
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdateUserID")]
        public string LastUpdateUserID { get; set; }
        /// <summary>
        /// 最后一次更新日期
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdateDate")]
        public DateTime LastUpdateDate { get; set; }
    }
}
