/*
 * Response row carrying a single Amazon category name as a string.
 */
using System;

namespace QUASATOR.Model.ListingMonitor.Response
{
    public class AmazonCategoryResponse
    {
        /// <summary>
        /// 分析类别
        /// </summary>
        public String AmazonCategory { get; set; }
    }
}
