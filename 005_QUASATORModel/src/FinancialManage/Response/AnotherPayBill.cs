using System;
using System.Collections.Generic;

namespace QUASATOR.Model.FinancialManage.Response
{
    /// <summary>
    /// 其他付款
    /// </summary>
    public class AnotherPayBill
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 单据编号
        /// </summary>
        public string CPBNumber { get; set; }
        /// <summary>
        /// 付款类型RecordID
        /// </summary>
        public string PayTypeRecordID { get; set; }
        /// <summary>
        /// 付款类型名称
        /// </summary>
        public string PayType { get; set; }
        /// <summary>
        /// 付款金额
        /// </summary>
        public decimal Amt { get; set; }
        /// <summary>
        /// 币种编码
        /// </summary>
        public string CurrencyCode { get; set; }
        /// <summary>
        /// 币种名称
        /// </summary>
        public string CurrencyName { get; set; }
        /// <summary>
        /// 实际付款日期
        /// </summary>
        public DateTime? ActualPayDate { get; set; }
        /// <summary>
        /// 制单人UserID
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 制单人名称
        /// </summary>
        public string InputUserName { get; set; }
        /// <summary>
        /// 制单日期
        /// </summary>
        public DateTime InputDate { get; set; }
        /// <summary>
        /// 审核人UserID
        /// </summary>
        public string CheckUserID { get; set; }
        /// <summary>
        /// 审核人名称
        /// </summary>
        public string CheckUserName { get; set; }
        /// <summary>
        /// 审核日期
        /// </summary>
        public DateTime? CheckDate { get; set; }
        /// <summary>
        /// 出账人UserID
        /// </summary>
        public string AccountUserID { get; set; }
        /// <summary>
        /// 出账人名称
        /// </summary>
        public string AccountUserName { get; set; }
        /// <summary>
        /// 出账日期
        /// </summary>
        public DateTime? AccountDate { get; set; }
        /// <summary>
        /// 出账银行
        /// </summary>
        public string BankID { get; set; }
        /// <summary>
        /// 是否已计算利润
        /// </summary>
        public bool? IsApplyProfitStatistics { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 付款类型字段
        /// </summary>
        public string PayTypeFields { get; set; }
        /// <summary>
        /// 收款方
        /// </summary>
        public string Payee { get; set; }
        /// <summary>
        /// 收款方账号
        /// </summary>
        public string PayeeBankNo { get; set; }
        /// <summary>
        /// 明细
        /// </summary>
        public List<AnotherPayBillDetail> Details { get; set; }
        /// <summary>
        /// 附件
        /// </summary>
        public List<AnotherPayBillAppendix> Appendixes { get; set; }
    }

    /// <summary>
    /// One detail line of an AnotherPayBill. PRecordID holds the bill's RecordID.
    /// </summary>
    public class AnotherPayBillDetail
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 单据ID
        /// </summary>
        public string PRecordID { get; set; }
        /// <summary>
        /// SellerID
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }
        /// <summary>
        /// OrderID
        /// </summary>
        public string OrderID { get; set; }
        /// <summary>
        /// StoreID
        /// </summary>
        public string StoreID { get; set; }
        /// <summary>
        /// VendorID
        /// </summary>
        public string VendorID { get; set; }
        /// <summary>
        /// VendorName
        /// </summary>
        public string VendorName { get; set; }
        /// <summary>
        /// Qty
        /// </summary>
        public int? Qty { get; set; }
        /// <summary>
        /// Amt
        /// </summary>
        public decimal Amt { get; set; }
        /// <summary>
        /// Remark
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 部门
        /// </summary>
        public string Department { get; set; }
    }

    /// <summary>
    /// One attachment. PRecordID holds the RecordID of the main bill.
    /// </summary>
    public class AnotherPayBillAppendix
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 主表RecordID
        /// </summary>
        public string PRecordID { get; set; }
        /// <summary>
        /// 附件名称
        /// </summary>
        public string AppendixName { get; set; }
        /// <summary>
        /// 附件URL
        /// </summary>
        public string AppendixUrl { get; set; }
        /// <summary>
        /// 上传人
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 上传日期
        /// </summary>
        public DateTime InputDate { get; set; }
    }

    /// <summary>
    /// 其他付款类型
    /// </summary>
    public class AnotherPayBillType
    {
        /// <summary>
        /// 记录ID
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 付款类型名称
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// 制单人
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 制单人名称
        /// </summary>
        public string InputUserName { get; set; }
        /// <summary>
        /// 制单日期
        /// </summary>
        public DateTime InputDate { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string UpdateUserID { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        public DateTime UpdateDate { get; set; }
        /// <summary>
        /// 类型字段
        /// </summary>
        public string TypeFields { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 是否有效
        /// </summary>
        public bool IsVaild { get; set; }
        /// <summary>
        /// 类型字段集合
        /// </summary>
        public List<TypeField> ListTypeField { get; set; }
    }

    /// <summary>
    /// One entry of ListTypeField. IsContains and IsNeed are separate flags.
    /// </summary>
    public class TypeField
    {
        /// <summary>
        /// 名称
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 是否包含
        /// </summary>
        public bool IsContains { get; set; }
        /// <summary>
        /// 是否必要
        /// </summary>
        public bool IsNeed { get; set; }
    }

    /// <summary>
    /// 制单人
    /// </summary>
    public class InputUser
    {
        /// <summary>
        /// 制单人UserID
        /// </summary>
        public string UserID { get; set; }
        /// <summary>
        /// 制单人名称(UserID+中文名称)
        /// </summary>
        public string UserName { get; set; }
    }

    /// <summary>
    /// Only the bank key is carried.
    /// </summary>
    public class Bank
    {
        public string BankID { get; set; }
    }
}
