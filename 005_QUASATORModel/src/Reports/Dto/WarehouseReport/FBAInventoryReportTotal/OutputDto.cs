/*
 * Summary row for the FBA inventory total report. It has the same opening, movement and closing
 * figures as the FBAInventoryReportList row, but without ASIN, SKU, FNSKU or product labels. It
 * adds DynamicSalesRate with a display string, plus OrderSku and TotleSku counts held as decimals.
 * BeginDay and EndDay mark the period covered.
 */
using System;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportTotal
{
    public class OutputDto
    {
        public string MerchantId { get; set; }

        public string FBAStoreAnother { get; set; }

        public string ProductDisposition { get; set; }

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

        /// <summary>
        /// DynamicSalesRateStr is a separate string, and nothing here keeps it in step with this
        /// decimal.
        /// </summary>
        public decimal DynamicSalesRate { get; set; }

        public string DynamicSalesRateStr { get; set; }

        public decimal OrderSku { get; set; }

        public decimal TotleSku { get; set; }

        public DateTime BeginDay { get; set; }

        public DateTime EndDay { get; set; }

        public bool IsShowPrice { get; set; }
    }
}
