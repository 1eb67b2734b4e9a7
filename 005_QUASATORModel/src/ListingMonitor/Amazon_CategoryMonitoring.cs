/*
 * Category monitoring row that SqlSugar maps to the Amazon_CategoryMonitoring table: a URL and
 * category per marketplace and company, with status, audit fields and error tracking.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model.ListingMonitor
{
    /// <summary>
    /// 分类监测
    /// </summary>	
    [SugarTable("Amazon_CategoryMonitoring")]
    public class Amazon_CategoryMonitoring
    {
        public Amazon_CategoryMonitoring()
        { }
        #region Model
        public int ID { get; set; }
        public string RecordID { get; set; }
        public int CompanyID { get; set; }
        public string MarketPlaceName { get; set; }
        public string URL { get; set; }
        public string CategoryName { get; set; }
        public int IsValid { get; set; }
        public string InputUserID { get; set; }
        /// <summary>
        /// InputDateTime is non-nullable and reads DateTime.MinValue if never set, while the
        /// update, last and error times are nullable.
        /// </summary>
        public DateTime InputDateTime { get; set; }
        public int Status { get; set; }
        public string UpdateUserID { get; set; }
        public DateTime? UpdateTime { get; set; }
        public DateTime? LastTime { get; set; }
        public string ErrorMessage { get; set; }
        public DateTime? ErrorDateTime { get; set; }
        public int? ErrorCount { get; set; }
        #endregion Model
    }
}
