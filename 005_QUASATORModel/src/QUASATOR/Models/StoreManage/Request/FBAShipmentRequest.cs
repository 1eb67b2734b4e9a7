using System.Collections.Generic;

namespace QUASATOR.Models.StoreManage.Request
{
    /// <summary>
    /// Every filter is optional. Date ranges arrive as strings and need parsing; each From and To
    /// pair should be read together as one range.
    /// </summary>
    public class FBAShipmentRequest
    {
        /// <summary>
        /// SellerID, OutStoreID and FBAShipmentStatus are lists of wrapper objects, not plain
        /// strings, which matches the JSON shape the client sends. A null or empty list should be
        /// read as "no filter".
        /// </summary>
        public string ShipmentID { get; set; }
        /// <summary>
        /// 销售账号
        /// </summary>
        public List<_SellerID> SellerID { get; set; }
        /// <summary>
        /// 发货仓
        /// </summary>
        public List<_OutStoreID> OutStoreID { get; set; }
        /// <summary>
        /// FBA物流单的状态
        /// </summary>
        public List<_FBAShipmentStatus> FBAShipmentStatus { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        public string TrackingNumber { get; set; }
        /// <summary>
        /// 发货物流单名称
        /// </summary>
        public string ShipmentName { get; set; }

        /// <summary>
        /// searchKey
        /// </summary>
        public string SearchKey { get; set; }

        /// <summary>
        /// SearchWord
        /// </summary>
        public string SearchWord { get; set; }

        /// <summary>
        /// FBA仓库地址
        /// </summary>
        public string FBAStoreAddress { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 新建时间（起）
        /// </summary>
        public string InputDateFrom { get; set; }
        /// <summary>
        /// 创建时间（止）
        /// </summary>
        public string InputDateTo { get; set; }
        /// <summary>
        /// 出库状态
        /// </summary>
        public string OutStoreStatus { get; set; }
        /// <summary>
        /// 物流商
        /// </summary>
        public string Carrier { get; set; }
        /// <summary>
        /// 是否需要分摊运费
        /// </summary>
        public string IsShareFreight { get; set; }

        /// <summary>
        /// 收货确认时间（起）
        /// </summary>
        public string CheckDateFrom { get; set; }
        /// <summary>
        /// 收货确认时间（止）
        /// </summary>
        public string CheckDateTo { get; set; }
        /// <summary>
        /// 出库时间（起）
        /// </summary>
        public string OutStoreDateFrom { get; set; }
        /// <summary>
        /// 出库时间（止）
        /// </summary>
        public string OutStoreDateTo { get; set; }
        /// <summary>
        /// 预计入库时间（起）
        /// </summary>
        public string ExpectInStoreDateFrom { get; set; }
        /// <summary>
        /// 预计入库时间（止）
        /// </summary>
        public string ExpectInStoreDateTo { get; set; }
        /// <summary>
        /// 实际入库时间（起）
        /// </summary>
        public string ActualInStoreDateFrom { get; set; }
        /// <summary>
        /// 实际入库时间（止）
        /// </summary>
        public string ActualInStoreDateTo { get; set; }
        /// <summary>
        /// 配送方式
        /// </summary>
        public string ShippingMode { get; set; }
        /// <summary>
        /// 是否对比过账户
        /// </summary>
        public string IsCheckAccount { get; set; }
        /// <summary>
        /// 是否存在物流费
        /// </summary>
        public string IsExistsShippingFee { get; set; }
        /// <summary>
        /// 是否超时签收的（预计到货时间到当前时间超过35天无入库时间）
        /// </summary>
        public string IsOutTimeInStore { get; set; }
        /// <summary>
        /// 是否原始记录物流商为空
        /// </summary>
        public string IsCarrierNameIsEmpty { get; set; }
        /// <summary>
        /// 是否已签收
        /// </summary>
        public string IsCheck { get; set; }
        /// <summary>
        /// 是否原始记录物流追踪单号为空
        /// </summary>
        public string IsTrackingNumberIsEmpty { get; set; }
        /// <summary>
        /// 页码
        /// </summary>
        public int PageNum { get; set; }
        /// <summary>
        /// 每页条数
        /// </summary>
        public int PageSize { get; set; }
        /// <summary>
        /// 排序类型，正序/倒序，对应的值：asc/desc
        /// </summary>
        public string SortType { get; set; }
        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortField { get; set; }

        /// <summary>
        /// Nested classes used only to carry one value in each list element of the request above.
        /// </summary>
        public class _SellerID
        {
            /// <summary>
            /// 销售账号
            /// </summary>
            public string SellerID { get; set; }
        }
        public class _OutStoreID
        {
            /// <summary>
            /// 仓库Code
            /// </summary>
            public string Code { get; set; }
            /// <summary>
            /// 仓库名称
            /// </summary>
            public string Name { get; set; }
        }
        /// <summary>
        /// Status is matched through label text, so a change in spelling on either side breaks the
        /// filter.
        /// </summary>
        public class _FBAShipmentStatus
        {
            /// <summary>
            /// 物流单状态
            /// </summary>
            public string label { get; set; }
        }
    }
}
