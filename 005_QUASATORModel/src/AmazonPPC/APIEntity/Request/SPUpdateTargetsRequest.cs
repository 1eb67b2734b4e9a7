using System;
using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Request
{
    /// <summary>
    /// SB投放API接口专用
    /// </summary>
    public class TargetingClause
    {
        /// <summary>
        /// 投放ID(修改时使用)
        /// </summary>
        public Nullable<long> targetId { get; set; }
        /// <summary>
        /// Required. adGroupId may be null.
        /// </summary>
        public long campaignId { get; set; }
        public Nullable<long> adGroupId { get; set; }
        /// <summary>
        /// 投放状态
        /// </summary>
        public string state { get; set; }
        /// <summary>
        /// 投放类型  有效值："manual" | "auto" 
        /// </summary>
        public string expressionType { get; set; }
        /// <summary>
        /// The targeting expressions. See TargetsExpression for the type rules.
        /// </summary>
        public List<TargetsExpression> expression { get; set; }
        /// <summary>
        /// Null leaves the bid out. When set, use 2 decimal places.
        /// </summary>
        public Nullable<decimal> bid { get; set; }
    }
    /// <summary>
    /// SB投放API接口专用
    /// </summary>
    public class TargetsExpression
    {
        /// <summary>
        /// type为固定类目和Product类目时不能添加该字段， 如果不填：默认PLACEMENT_TOP, PLACEMENT_PDP,PLACEMENT_REST_OF_SEARCH "queryBroadRelMatches", "queryHighRelMatches", "asinBrandMatchesBroad", "queryHighRelMatches", "asinAccessoryRelated",   "asinBrandMatchesBroad", "asinSubstituteRelated", "QUERY_BROAD_REL_MATCHES", "QUERY_HIGH_REL_MATCHES", "ASIN_ACCESSORY_RELATED", "ASIN_BRAND_MATCHES_  BROAD","ASIN_SUBSTITUTE_RELATED", "ASIN_SIMILAR_TO_PRODUCT", "CATEGORY","PLACEMENT_PRODUCT_PAGE"
        /// </summary>
        public string type { get; set; }
        /// <summary>
        /// 用竞价的百分比，可填比例(0-100)，如果第一次操作 大于 第二次操作 则第二次提高竞价，percentage为负数则第二次降低第一次操作设置的竞价，比如滴一次PLACEMENT_TOP提高100% 第二次PLACEMENT_PDP降低5% 则是：【"expression":[{ "type": "placementTop", "percentage": 100 },{ "type": "placementProductPage", "percentage": -5}]】
        /// </summary>
        public string value { get; set; }
    }
}
