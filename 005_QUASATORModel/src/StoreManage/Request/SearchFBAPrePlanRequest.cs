using System;
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    /// <summary>
    /// Plan search. The list filters match any listed ID, and a null PrintingStatus leaves printing
    /// unfiltered.
    /// </summary>
    public class SearchFBAPrePlanRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 采购计划单号
        /// </summary>
        public string txtPCNumber { get; set; }
        /// <summary>
        /// 采购计划店铺
        /// </summary>
        public List<String> SellerIDS { get; set; }

        /// <summary>
        /// 出货仓
        /// </summary>
        public List<String> OutStoreIDS { get; set; }
        /// <summary>
        /// 采购计划状态
        /// </summary>
        public string PrePlanStatus { get; set; }
        /// <summary>
        /// 打印状态
        /// </summary>
        public int? PrintingStatus { get; set; }
        /// <summary>
        /// 创建人
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 货件编码
        /// </summary>
        public string ShipmentID { set; get; }
        /// <summary>
        /// 分配编码
        /// </summary>
        public string AllotNumber { set; get; }

        /// <summary>
        /// 配送方式
        /// </summary>
        public string ShippingMethod { set; get; }

        /// <summary>
        /// 搜索的属性字段
        /// </summary>
        public string SearchKey { set; get; }

        /// <summary>
        /// 搜索的值
        /// </summary>
        public string SearchVal { set; get; }

        /// <summary>
        /// 抵达发送FBA时间
        /// </summary>
        public string ShippedTimeFrom { set; get; }

        /// <summary>
        /// Upper bound of the shipped-time range, given as a string.
        /// </summary>
        public string ShippedTimeTo { set; get; }



    }
}
