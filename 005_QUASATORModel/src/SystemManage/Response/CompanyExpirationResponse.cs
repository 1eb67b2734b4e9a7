namespace QUASATOR.Model.SystemManage.Response
{
    /// <summary>
    /// Company expiry notice state, used to decide whether to show the renewal link and a popup
    /// that cannot be closed.
    /// </summary>
    public class CompanyExpirationResponse
    {
        /// <summary>
        /// 人员编号
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 过期时间
        /// </summary>
        public string ExpirationTime { get; set; }
        /// <summary>
        /// 是否在公司续费页面
        /// </summary>
        public bool IsShowPayLink { get; set; }
        /// <summary>
        /// 是否展示了不关闭弹框
        /// </summary>
        public bool IsShowNoClosedWindow { get; set; }
        /// <summary>
        /// 还剩余订单额度百分之二十
        /// </summary>
        public int? LeftOrderPercent { get; set; }
    }
}
