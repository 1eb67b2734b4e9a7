using System;
using System.Collections;
using System.Collections.Generic;

namespace QUASATOR.Model.ListingMonitor.Response
{
    /// <summary>
    /// 通过asin获取市场数据
    /// </summary>
    public class GetMarketDataResponse
    {
        /// <summary>
        /// 产品ASIN
        /// </summary>
        public string Asin { get; set; }

        /// <summary>
        /// 产品排名
        /// </summary>
        public int Rank { get; set; }

        /// <summary>
        /// 时间
        /// </summary>
        public DateTime InputDateTime { get; set; }

        /// <summary>
        /// 类型
        /// </summary>
        public string RankType { get; set; }

        /// <summary>
        /// 第几页
        /// </summary>
        public int Page { get; set; }

        /// <summary>
        /// 关键字RecordID
        /// </summary>
        public string PRecordID { get; set; }

        /// <summary>
        /// Page,PPCPage
        /// </summary>
        public List<Hashtable> GetMarketData_V2 { get; set; }
    }
}
