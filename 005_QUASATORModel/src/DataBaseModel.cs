/*
 * Maps the bank account, account balance, balance log and vendor payable tables to classes through
 * SqlSugar attributes, one class per table. Every class keys on a string RecordID that is marked
 * as primary key but not as identity, so the value must be assigned before an insert. Detail and
 * log rows point at a parent through PRecordID and at an order through OrderRecordID, but no
 * navigation property or foreign key attribute ties them together. Amounts and dates are nullable
 * throughout, so a missing figure reads as null rather than zero.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    #region 应收账款管理

    /// <summary>
    /// 账户表
    /// </summary>
    [SugarTable("Ac_BankCard")]
    public class AcBankcard
    {

        /// <summary>
        /// ColumnName fixes the database column, so renaming this property keeps the mapping.
        /// IsPrimaryKey makes RecordID the key SqlSugar uses when it updates or deletes by entity.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID
        {
            get;
            set;
        }
        /// <summary>
        /// 银行简码
        /// </summary>
        [SugarColumn(ColumnName = "BankID")]
        public string BankID
        {
            // BankID appears in the account, balance and log classes alike, and it is the only
            // bank column that all three carry.
            get;
            set;
        }
        /// <summary>
        /// 账户币种（RMB,USD）
        /// </summary>
        [SugarColumn(ColumnName = "CurrencyID")]
        public string CurrencyID
        {
            // The currency is plain text. Nothing in the class limits it to particular codes, so
            // any string is stored unchanged.
            get;
            set;
        }
        /// <summary>
        /// 账户名称
        /// </summary>
        [SugarColumn(ColumnName = "Name")]
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 录入人编号
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID
        {
            get;
            set;
        }
        /// <summary>
        /// 录入时间
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate
        {
            // With DateTime? an unset input time is written as NULL, not as DateTime.MinValue.
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark
        {
            get;
            set;
        }
    }

    /// <summary>
    /// 账户余额表
    /// </summary>
    [SugarTable("Ac_BankStore")]
    public class AcBankstore
    {

        /// <summary>
        /// Each row carries BankID, CurrencyID and Name as AcBankcard does, but no property holds
        /// an AcBankcard RecordID.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID
        {
            get;
            set;
        }
        /// <summary>
        /// 银行简码
        /// </summary>
        [SugarColumn(ColumnName = "BankID")]
        public string BankID
        {
            get;
            set;
        }
        /// <summary>
        /// 账户币种（RMB,USD）
        /// </summary>
        [SugarColumn(ColumnName = "CurrencyID")]
        public string CurrencyID
        {
            get;
            set;
        }
        /// <summary>
        /// 期初余额
        /// </summary>
        [SugarColumn(ColumnName = "initMany")]
        public decimal? InitMany
        {
            // The properties are PascalCase while the columns are initMany, inMany, outMany and
            // endMany. ColumnName bridges the two, so raw SQL has to use the column spelling.
            get;
            set;
        }
        /// <summary>
        /// 本期收入
        /// </summary>
        [SugarColumn(ColumnName = "inMany")]
        public decimal? InMany
        {
            get;
            set;
        }
        /// <summary>
        /// 本期支出
        /// </summary>
        [SugarColumn(ColumnName = "outMany")]
        public decimal? OutMany
        {
            get;
            set;
        }
        /// <summary>
        /// 期末余额
        /// </summary>
        [SugarColumn(ColumnName = "endMany")]
        public decimal? EndMany
        {
            // No property derives EndMany from the opening, income and spending figures. All four
            // are stored independently, so any relation among them is kept only by whatever code
            // writes the row.
            get;
            set;
        }
        /// <summary>
        /// 账户名称
        /// </summary>
        [SugarColumn(ColumnName = "Name")]
        public string Name
        {
            get;
            set;
        }
        /// <summary>
        /// 录入人编号
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID
        {
            get;
            set;
        }
        /// <summary>
        /// 录入时间
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate
        {
            get;
            set;
        }
        /// <summary>
        /// 最近修改人
        /// </summary>
        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID
        {
            // The balance row keeps update audit columns that AcBankcard lacks. It records who
            // last changed it, while the account row records only who entered it.
            get;
            set;
        }
        /// <summary>
        /// 最近修改时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateDate")]
        public DateTime? UpdateDate
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark
        {
            get;
            set;
        }
        /// <summary>
        /// 是否有效
        /// </summary>
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid
        {
            // Validity is a string column, not a bool, so filters compare text and any stored
            // value passes through unchanged.
            get;
            set;
        }
    }

    /// <summary>
    /// 账户余额日志表
    /// </summary>
    [SugarTable("Ac_BankStoreLog")]
    public class AcBankstorelog
    {

        /// <summary>
        /// Log rows carry BankID but no account or balance RecordID, so an entry is tied to its
        /// account only through the bank code.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID
        {
            get;
            set;
        }
        /// <summary>
        /// 银行简码
        /// </summary>
        [SugarColumn(ColumnName = "BankID")]
        public string BankID
        {
            get;
            set;
        }
        /// <summary>
        /// 操作人编号
        /// </summary>
        [SugarColumn(ColumnName = "PostingUserID")]
        public string PostingUserID
        {
            get;
            set;
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        [SugarColumn(ColumnName = "PostingDate")]
        public DateTime? PostingDate
        {
            get;
            set;
        }
        /// <summary>
        /// 支出金额
        /// </summary>
        [SugarColumn(ColumnName = "PayAmt")]
        public decimal? PayAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 收入金额
        /// </summary>
        [SugarColumn(ColumnName = "PaiedAmt")]
        public decimal? PaiedAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 本期余额
        /// </summary>
        [SugarColumn(ColumnName = "inMany")]
        public decimal? InMany
        {
            // This maps to the inMany column of Ac_BankStoreLog. The same column name in
            // AcBankstore belongs to a different table, so the two values are stored separately.
            get;
            set;
        }
        /// <summary>
        /// 上期余额
        /// </summary>
        [SugarColumn(ColumnName = "outMany")]
        public decimal? OutMany
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark
        {
            get;
            set;
        }
    }


    /// <summary>
    /// Each row carries VendorID and CurrencyID alongside separate running totals for goods,
    /// freight, deposits, deductions and advance payments.
    /// </summary>
    [SugarTable("Ac_Payable")]
    public class AcPayable
    {

        /// <summary>
        /// Nullable decimal arithmetic yields null when any operand is null. For example, a PayAmt
        /// of 100 minus a null PaidAmt gives null, not 100, so sums over these columns need a
        /// fallback such as ?? 0.
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID
        {
            get;
            set;
        }
        /// <summary>
        /// VendorID
        /// </summary>
        [SugarColumn(ColumnName = "VendorID")]
        public string VendorID
        {
            get;
            set;
        }
        /// <summary>
        /// 账户币种（RMB,USD）
        /// </summary>
        [SugarColumn(ColumnName = "CurrencyID")]
        public string CurrencyID
        {
            get;
            set;
        }
        /// <summary>
        /// 应结货款
        /// </summary>
        [SugarColumn(ColumnName = "PayAmt")]
        public decimal? PayAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 已结货款
        /// </summary>
        [SugarColumn(ColumnName = "PaidAmt")]
        public decimal? PaidAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 扣款金额
        /// </summary>
        [SugarColumn(ColumnName = "BackAmt")]
        public decimal? BackAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 采购预付款
        /// </summary>
        [SugarColumn(ColumnName = "PreAmt")]
        public decimal? PreAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 预扣订金
        /// </summary>
        [SugarColumn(ColumnName = "DeductAmt")]
        public decimal? DeductAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 最近更新时间，用来判断余额与log记录，1,最近更新时间，>=Log最近记录时间
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdateDate")]
        public DateTime? LastUpdateDate
        {
            // Only the timestamp is stored here. The class keeps no copy of the latest log
            // PostingDate, so comparing the two means reading Ac_PayableLog.
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark
        {
            get;
            set;
        }
        /// <summary>
        /// 预付金额
        /// </summary>
        [SugarColumn(ColumnName = "PayAdvanceAmt")]
        public decimal? PayAdvanceAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 预付退款
        /// </summary>
        [SugarColumn(ColumnName = "BackAdvanceAmt")]
        public decimal? BackAdvanceAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 核销预付款
        /// </summary>
        [SugarColumn(ColumnName = "PaidAdvanceAmt")]
        public decimal? PaidAdvanceAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 应结运费
        /// </summary>
        [SugarColumn(ColumnName = "PayShipAmt")]
        public decimal? PayShipAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 应结订金
        /// </summary>
        [SugarColumn(ColumnName = "PayDiscountAmt")]
        public decimal? PayDiscountAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 已结运费
        /// </summary>
        [SugarColumn(ColumnName = "PaidShipAmt")]
        public decimal? PaidShipAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 已结订金=已结货款+已结运费-已核销预付款
        /// </summary>
        [SugarColumn(ColumnName = "PaidDiscountAmt")]
        public decimal? PaidDiscountAmt
        {
            // The value is stored, not computed. By the stated formula, goods paid 500 plus
            // freight paid 50 minus advance written off 100 would be stored as 450.
            get;
            set;
        }
    }

    /// <summary>
    /// Records advance payments row by row, each linked to a parent through PRecordID and to an
    /// order through OrderRecordID. Every row tracks paid, refunded, written-off and taken-out
    /// amounts.
    /// </summary>
    [SugarTable("Ac_PayableAdvanceDtl")]
    public class AcPayableadvancedtl
    {

        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID
        {
            get;
            set;
        }
        /// <summary>
        /// Ac_BankStoreLog表Id
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID
        {
            // PRecordID and OrderRecordID are plain strings with no relation attribute, so this
            // class does not detect a missing parent or order row.
            get;
            set;
        }
        /// <summary>
        /// 关联入库单号/新增实体类OrderRecordID
        /// </summary>
        [SugarColumn(ColumnName = "OrderRecordID")]
        public string OrderRecordID
        {
            get;
            set;
        }
        [SugarColumn(ColumnName = "SourceID")]
        public string SourceID
        {
            get;
            set;
        }
        /// <summary>
        /// 预付款
        /// </summary>
        [SugarColumn(ColumnName = "PayAmt")]
        public decimal? PayAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 退款
        /// </summary>
        [SugarColumn(ColumnName = "BackAmt")]
        public decimal? BackAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 已核销
        /// </summary>
        [SugarColumn(ColumnName = "PaiedAmt")]
        public decimal? PaiedAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 付款日期
        /// </summary>
        [SugarColumn(ColumnName = "PayDate")]
        public DateTime? PayDate
        {
            get;
            set;
        }
        /// <summary>
        /// 关联入库单的收货确认时间
        /// </summary>
        [SugarColumn(ColumnName = "OrderDate")]
        public DateTime? OrderDate
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark
        {
            get;
            set;
        }
        /// <summary>
        /// 已领取金额
        /// </summary>
        [SugarColumn(ColumnName = "TakeOutAmt")]
        public decimal? TakeOutAmt
        {
            // TakeOutAmt, TakeOutDate and TakeBillRecordID are separate nullable columns, so a row
            // can hold a taken-out amount with no date or bill reference.
            get;
            set;
        }
        /// <summary>
        /// 已领取时间
        /// </summary>
        [SugarColumn(ColumnName = "TakeOutDate")]
        public DateTime? TakeOutDate
        {
            get;
            set;
        }

        /// <summary>
        /// This is a string reference column. No attribute links it to another table's key, so
        /// whatever it names is looked up outside this class.
        /// </summary>
        [SugarColumn(ColumnName = "TakeBillRecordID")]
        public string TakeBillRecordID
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Holds line-level payable detail per product. Compared with AcPayableadvancedtl, it adds
    /// ProductCode, Qty and Price and drops the take-out columns.
    /// </summary>
    [SugarTable("Ac_PayableDtl")]
    public class AcPayabledtl
    {

        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID
        {
            get;
            set;
        }
        /// <summary>
        ///Ac_BankStoreLog表Id
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID
        {
            get;
            set;
        }
        /// <summary>
        /// 关联入库单号/新增实体类OrderRecordID
        /// </summary>
        [SugarColumn(ColumnName = "OrderRecordID")]
        public string OrderRecordID
        {
            get;
            set;
        }
        [SugarColumn(ColumnName = "SourceID")]
        public string SourceID
        {
            get;
            set;
        }
        /// <summary>
        /// 产品编码
        /// </summary>
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode
        {
            get;
            set;
        }
        /// <summary>
        /// 入库数量
        /// </summary>
        [SugarColumn(ColumnName = "Qty")]
        public decimal? Qty
        {
            // Qty is decimal? rather than int, so fractional quantities round-trip unchanged.
            get;
            set;
        }
        /// <summary>
        /// 采购价
        /// </summary>
        [SugarColumn(ColumnName = "Price")]
        public decimal? Price
        {
            get;
            set;
        }
        /// <summary>
        /// 采购金额
        /// </summary>
        [SugarColumn(ColumnName = "PayAmt")]
        public decimal? PayAmt
        {
            // PayAmt is stored, not computed from Qty and Price. With Qty 3 and Price 2.50,
            // nothing here yields 7.50 unless the writer sets it.
            get;
            set;
        }
        /// <summary>
        /// 退款
        /// </summary>
        [SugarColumn(ColumnName = "BackAmt")]
        public decimal? BackAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 已付
        /// </summary>
        [SugarColumn(ColumnName = "PaiedAmt")]
        public decimal? PaiedAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 付款日期
        /// </summary>
        [SugarColumn(ColumnName = "PayDate")]
        public DateTime? PayDate
        {
            get;
            set;
        }
        /// <summary>
        /// 关联入库单的收货确认时间
        /// </summary>
        [SugarColumn(ColumnName = "OrderDate")]
        public DateTime? OrderDate
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Logs postings against an AcPayable row, linked by PRecordID. It records only the goods
    /// payable and paid amounts, not the freight, deposit or advance totals that AcPayable keeps.
    /// </summary>
    [SugarTable("Ac_PayableLog")]
    public class AcPayablelog
    {
        /// <summary>
        /// Id
        /// </summary>
        [SugarColumn(ColumnName = "RecordID" ,IsPrimaryKey = true)]
        public string RecordID
        {
            get;
            set;
        }
        /// <summary>
        /// Ac_Payable表Id
        /// </summary>
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID
        {
            get;
            set;
        }
        /// <summary>
        /// 操作人编号
        /// </summary>
        [SugarColumn(ColumnName = "PostingUserID")]
        public string PostingUserID
        {
            get;
            set;
        }
        /// <summary>
        /// 操作时间
        /// </summary>
        [SugarColumn(ColumnName = "PostingDate")]
        public DateTime? PostingDate
        {
            get;
            set;
        }
        /// <summary>
        /// 应结货款
        /// </summary>
        [SugarColumn(ColumnName = "PayAmt")]
        public decimal? PayAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 已结货款
        /// </summary>
        [SugarColumn(ColumnName = "PaiedAmt")]
        public decimal? PaiedAmt
        {
            get;
            set;
        }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark
        {
            get;
            set;
        }
    }

    #endregion
}
