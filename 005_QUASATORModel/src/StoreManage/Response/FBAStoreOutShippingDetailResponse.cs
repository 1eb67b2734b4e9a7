/*
 * Extends FBAStoreOut with a carrier name and with original, outbound and received quantities.
 * Time spans and the received time are held as preformatted strings.
 */
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.StoreManage.Response
{
    /// <summary>
    /// Api请求响应模型
    /// </summary>
    public class FBAStoreOutShippingDetailResponse : FBAStoreOut
    {

        public string CarrierName1 { set; get; }

        /// <summary>
        /// OriginalQty, OnRoadQty and ReceivedQty are plain ints, so an unset count reads 0.
        /// </summary>
        public int OriginalQty { set; get; }
        /// <summary>
        /// 出库数量
        /// </summary>
        public int OnRoadQty { set; get; }

        public int ReceivedQty { set; get; }

        /// <summary>
        /// 入库时间
        /// </summary>
        public string StockTime { set; get; }

        /// <summary>
        /// 物流时长
        /// </summary>
        public string TransTime { set; get; }

        /// <summary>
        /// 总时长
        /// </summary>
        public string TotalTime { set; get; }

        public string FBAStoreReceivedTime { get; set; }
    }
}
