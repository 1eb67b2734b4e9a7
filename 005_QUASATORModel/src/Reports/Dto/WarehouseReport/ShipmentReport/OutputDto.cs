/*
 * Shipment report row covering the order and its ship date, destination country, carrier and
 * tracking number, product, status, who weighed the package and when, item and package weight, and
 * shipped quantity.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.ShipmentReport
{
    public class OutputDto
    {
        public string OrderID { get; set; }

        public string SellerID { get; set; }

        /// <summary>
        /// OrderDate, GenerateDate and PackageWeighDate are nullable, so a row may lack any of
        /// them.
        /// </summary>
        public DateTime? OrderDate { get; set; }

        //发货时间
        public DateTime? GenerateDate { get; set; }

        //  国家
        public string Country { get; set; }

        //  货代
        public string Carrier { get; set; }

        //  物流单号
        public string TrackingNumber { get; set; }

        //  SKU
        public string ProductCode { get; set; }

        //  产品中文名
        public string ProductName { get; set; }

        //  订单状态
        public string OrderStatus { get; set; }

        //  称重人
        public string PackageWeighUserID { get; set; }

        //  包装重量时间
        public DateTime? PackageWeighDate { get; set; }

        //  商品重量
        public decimal Weight { get; set; }

        //  包装重量
        public decimal PackageWeight { get; set; }

        //  发货数量
        public decimal ProductQty { get; set; }
    }
}
