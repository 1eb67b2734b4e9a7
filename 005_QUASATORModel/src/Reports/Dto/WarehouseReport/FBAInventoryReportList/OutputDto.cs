/*
 * Row shape for the FBA inventory list report. It holds identifiers and product labels, then
 * opening figures (Begin*), movement counts for the period, closing figures (End*), and turnover
 * and sell-through metrics. Quantities are decimals rather than integers. InventoryTurnover and
 * InventorySalesRate each have a string twin for display. BeginDay and EndDay record the period
 * the figures cover.
 */
using System;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportList
{
    public class OutputDto
    {
        public string MerchantId { get; set; }
        public string ASIN { get; set; }
        public string SKU { get; set; }
        public string FNSKU { get; set; }
        public string ProductCName { get; set; }
        public string FBAStoreAnother { get; set; }
        public string ProductTypeName { get; set; }
        public string Brand { get; set; }
        public string Lister { get; set; }
        public string ProductDisposition { get; set; }
        /// <summary>
        /// Begin* and End* fields pair up: quantity, BuyPrice, AvgFirstTranPrice and GoodsValue at
        /// each end of the period.
        /// </summary>
        public decimal BeginQty { get; set; }
        public decimal BeginBuyPrice { get; set; }
        public decimal BeginAvgFirstTranPrice { get; set; }
        public decimal BeginGoodsValue { get; set; }
        public decimal ReceivedQty { get; set; }
        public decimal CustomerReturns { get; set; }
        public decimal OrdersQty { get; set; }
        public decimal VendorReturns { get; set; }
        public decimal Adjustments { get; set; }
        public decimal Difference { get; set; }
        public decimal EndQty { get; set; }
        public decimal RoadQty { get; set; }
        public decimal InboundQty { get; set; }
        public decimal EndBuyPrice { get; set; }
        public decimal EndAvgFirstTranPrice { get; set; }
        public decimal EndGoodsValue { get; set; }
        public decimal InventoryTurnover { get; set; }
        public string InventoryTurnoverStr { get; set; }
        public decimal InventoryDay { get; set; }
        public decimal InventorySalesRate { get; set; }
        public string InventorySalesRateStr { get; set; }

        public DateTime BeginDay { get; set; }
        public DateTime EndDay { get; set; }
        /// <summary>
        /// Travels with every row and matches the input's IsShowPrice flag by name.
        /// </summary>
        public bool IsShowPrice { get; set; }
    }
}
