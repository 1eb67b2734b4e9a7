/*
 * Adds a nullable UpdateTime, a nullable curoffercount kept apart from the inherited offerCount,
 * and a site name to the detail row.
 */
using System;

namespace QUASATOR.Model.Listing.Response
{
    public class AmazonPreventFollowSellRemindResponse : Amazon_PreventFollowSellLogDtl
    {
        public DateTime? UpdateTime { get; set; }

        public int? curoffercount { get; set; }

        /// <summary>
        /// 站点名称
        /// </summary>
        public string MarketplaceName { get; set; }

    }
}
