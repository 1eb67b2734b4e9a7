namespace QUASATOR.Model.Jalvavia.Accounts.Response
{
    /// <summary>
    /// This is a trimmed account row, used where only the ID, seller and marketplace are needed.
    /// </summary>
    public class SelectJalvaviaAccountResponse
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// 卖家编号
        /// </summary>
        public string SellerID { get; set; }
        /// <summary>
        /// 市场简称
        /// </summary>
        public string MarketplaceName { get; set; }
    }
}
