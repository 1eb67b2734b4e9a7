using System.Collections.Generic;

namespace QUASATOR.Model.FinancialManage.Request
{
    /// <summary>
    /// 查询其他付款
    /// </summary>
    public class QueryAnotherPayBillRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 单据编号
        /// </summary>
        public string CPBNumber { get; set; }
        /// <summary>
        /// 付款类型
        /// </summary>
        public string PayType { get; set; }
        /// <summary>
        /// 审核状态：Y审核，N未审核
        /// </summary>
        public string CheckStatus { get; set; }
        /// <summary>
        /// 出账状态：Y已出账，N未出账
        /// </summary>
        public string AccountStatus { get; set; }
        /// <summary>
        /// 制单人UserID
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 制单日开始
        /// </summary>
        public string InputDateStart { get; set; }
        /// <summary>
        /// 制单日结束
        /// </summary>
        public string InputDateEnd { get; set; }
        /// <summary>
        /// 出账日开始
        /// </summary>
        public string AccountDateStart { get; set; }
        /// <summary>
        /// 出账日结束
        /// </summary>
        public string AccountDateEnd { get; set; }
        /// <summary>
        /// 币种编号
        /// </summary>
        public string CurrencyCode { get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// The chosen bill RecordIDs, used to narrow the query.
        /// </summary>
        public List<string> SelectedRecordIDList { get; set; }
    }

    public class QueryAnotherPayBillTypeRequest: PageBaseModelRequest
    {
        public string TypeName { get; set; }
    }

    public class AccountOperationtRequest
    {
        /// <summary>
        /// The RecordIDs of the bills to post to BankID.
        /// </summary>
        public List<string> SelectedRowKeys { get; set; }
        public string BankID { get; set; }
        /// <summary>
        /// Defaults to WEB when the caller does not set it.
        /// </summary>
        public Enum.App.OperPlatformTypeEnum platformType { set; get; } = Enum.App.OperPlatformTypeEnum.WEB;

    }
}
