using System;
using System.Collections.Generic;
using System.Security.Policy;

namespace QUASATOR.Model.StoreManage.Response
{
    /// <summary>
    /// Display row for the stock list; every number is carried as a string so it can be shown
    /// formatted or blank.
    /// </summary>
    public class StoreListResponse
    {
        /// <summary>
        /// 行编号
        /// </summary>
        public string RowKey { get; set; }
        /// <summary>
        /// 高亮行编号
        /// </summary>
        public string ProductCodeNew { get; set; }
        /// <summary>
        /// 高亮行编号
        /// </summary>
        public string StoreIDNew { get; set; }
        /// <summary>
        /// 图片URL
        /// </summary>
        public string ImageUrl { get; set; }
        /// <summary>
        /// PRecordID
        /// </summary>
        public string RecordID { get; set; }
        /// <summary>
        /// 供应商sku
        /// </summary>
        public string VendorSKU { get; set; }
        /// <summary>
        /// 中文名
        /// </summary>
        public string ProductCName { get; set; }
        /// <summary>
        /// 英文名
        /// </summary>
        public string ProductEName { get; set; }
        /// <summary>
        /// 规格属性
        /// </summary>
        public string Specs { get; set; }
        /// <summary>
        ///供应商
        /// </summary>
        public string VendorName { get; set; }
        /// <summary>
        /// SellerSKU
        /// </summary>
        public List<string> SellerSKU { get; set; }
        /// <summary>
        /// ABC编码
        /// </summary>
        public string ABCCode { get; set; }
        /// <summary>
        /// K值
        /// </summary>
        public string KCapacity { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        public string Qty { get; set; }
        /// <summary>
        /// 订单量
        /// </summary>
        public string OrderAmount { get; set; }
        /// <summary>
        /// 审核量
        /// </summary>
        public string CheckAmount { get; set; }
        /// <summary>
        /// 入仓量
        /// </summary>
        public string InboundQty { get; set; }
        /// <summary>
        /// 仓储费金额
        /// </summary>
        public string StoreAmount { get; set; }
        /// <summary>
        /// 在途量
        /// </summary>
        public string OnRoadAmount { get; set; }
        /// <summary>
        /// 不良量
        /// </summary>
        public string QtyBad { get; set; }
        /// <summary>
        /// 占用量
        /// </summary>
        public string Unshipped { get; set; }
        /// <summary>
        /// 可用库存
        /// </summary>
        public string AvailableStock { get; set; }
        /// <summary>
        /// 待发量
        /// </summary>
        public string UnShipedQty { get; set; }
        /// <summary>
        /// 安全库存
        /// </summary>
        public string SafetyStock { get; set; }
        /// <summary>
        ///调拨量
        /// </summary>
        public string AllotQty { get; set; }
        /// <summary>
        /// 长（单箱长）
        /// </summary>
        public string Length { get; set; }
        /// <summary>
        /// 宽（单箱宽）
        /// </summary>
        public string Width { get; set; }
        /// <summary>
        /// 高（单箱高）
        /// </summary>
        public string Height { get; set; }
        /// <summary>
        /// 长（单品长）
        /// </summary>
        public string PackageLength { get; set; }
        /// <summary>
        ///  宽（单品宽）
        /// </summary>
        public string PackageWidth { get; set; }
        /// <summary>
        /// 高（单品高）
        /// </summary>
        public string PackageHeight { get; set; }
        /// <summary>
        /// 外箱规格
        /// </summary>
        public string BoxGauge { get; set; }
        /// <summary>
        /// 包装数量
        /// </summary>
        public string PackingQty { get; set; }
        /// <summary>
        /// 采购价
        /// </summary>
        public string BuyPrice { get; set; }
        /// <summary>
        /// 采购价人民币
        /// </summary>
        public string PurchasePriceRMB { get; set; }
        /// <summary>
        /// 重量（单品）
        /// </summary>
        public string Weight { get; set; }
        /// <summary>
        /// 重量（毛重）
        /// </summary>
        public string GrossWeight { get; set; }
        /// <summary>
        /// 重量（单箱）
        /// </summary>
        public string BoxWeight { get; set; }
        /// <summary>
        /// 仓储费
        /// </summary>
        public string TranStoreCost { get; set; }
        /// <summary>
        /// 采购周期
        /// </summary>
        public string PurchasePeriodDays { get; set; }
        /// <summary>
        /// 单位
        /// </summary>
        public string UnitCode { get; set; }
        /// <summary>
        /// 商品分类/品类
        /// </summary>
        public string ProductTypeCode { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string PStatus { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// Link target for the product code cell, kept apart from the code text itself.
        /// </summary>
        public string ProductCodeLink { get; set; }
    }

    /// <summary>
    /// Column totals for the stock list, as strings, matching the list columns of the same names.
    /// </summary>
    public class StoreListSum
    {
        public string TotalQty { get; set; }
        public string TotalQtyBad { get; set; }
        public string TotalUnShipedQty { get; set; }
        public string TotalOrderAmount { get; set; }
        public string TotalCheckAmount { get; set; }
        public string TotalInboundQty { get; set; }
        public string TotalAllotQty { get; set; }
        public string TotalUnshipped { get; set; }
        public string TotalStoreAmount { get; set; }
        public string TotalOnRoadAmount { get; set; }
    }

    public class ProductType
    {
        public string Code { get; set; }

        public string Name { get; set; }

    }

    public class CodeABC
    {
        public string Code { get; set; }

        public string Name { get; set; }

    }

    /// <summary>
    /// Code and name pair; the constructor requires both, so it has no parameterless constructor
    /// for deserializers.
    /// </summary>
    public class ProductStatus
    {
        public ProductStatus(string code,string name)
        {
            Code = code;
            Name = name;
        }
        public string Code { get; set; }

        public string Name { get; set; }

    }


    /// <summary>
    /// Total in-transit quantity per product and store.
    /// </summary>
    public class OnRoadStoreLog
    {
        public string ProductCode { get; set; }

        public string StoreCode { get; set; }

        public int OnRoadQtySum { get; set; }
    }


    /// <summary>
    /// One order feeding the in-transit total; OnRoadQty is what remains after returned and
    /// released amounts.
    /// </summary>
    public class OnRoadStoreLogDetail
    {
        public string OrderRecordID { get; set; }

        public string OrderType { get; set; }

        public string PONumber { get; set; }

        public string StoreCode { get; set; }

        public int OrderAmount { get; set; }
        public int ReturnAmount { get; set; }

        public int ReleaseAmount { get; set; }

        public int OnRoadQty { get; set; }

        public DateTime? ExpectDate { get; set; }

        public DateTime? InputDate { get; set; }

        public string InputUserID { get; set; }

        public string InputUserName { get; set; }


    }
}
