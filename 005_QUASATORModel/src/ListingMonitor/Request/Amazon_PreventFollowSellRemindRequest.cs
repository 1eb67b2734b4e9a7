/*
 * Paged filter for reminder entries by company, marketplace, keyword search, category, input-date
 * range, log ID, user and lister.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    public class Amazon_PreventFollowSellRemindRequest: PageBaseModelRequest
    {
        /// <summary>
        /// 公司ID
        /// </summary>
        public int CompanyID { get; set; }
		public string MarketPlaceName { get; set; }
        /// <summary>
        /// Chooses which field KeyWords is matched against.
        /// </summary>
        public string SearchMode { get; set; }


        /// <summary>
        /// key
        /// </summary>
        public string KeyWords { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// The range bounds are plain strings, and no date format is enforced in this class.
        /// </summary>
        public string InputDateFrom { get; set; }
        public string InputDateTo { get; set; }

        public int LogID { get; set; }
		/// <summary>
		/// 用户ID
		/// </summary>
		public string UserID { get; set; }
        /// <summary>
        /// 上架人
        /// </summary>
        public string Lister { get; set; }
	}
}
