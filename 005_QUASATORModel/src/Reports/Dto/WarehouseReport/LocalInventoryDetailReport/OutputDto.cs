/*
 * Row shape for the local inventory detail report. ParentId, ProductCode, WarehouseID and
 * InventoryAttribute are text, and every other field is a decimal. The figures run from opening
 * stock (Start*) to inbound movements (*Warehousing), outbound movements (*Exwarehouse and
 * PurchaseReturn), stock in transfer, and closing stock (End*). Turnover and sell-through metrics
 * come last, each paired with a display string.
 */
using SqlSugar;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.LocalInventoryDetailReport
{
    public class OutputDto
    {
        public string ParentId { get; set; }

        public string ProductCode { get; set; }

        public string WarehouseID { get; set; }

        public string InventoryAttribute { get; set; }

        /// <summary>
        /// Start* and End* each give a quantity, unit price, transfer fee and total goods value.
        /// </summary>
        public decimal StartInventoryQuantity { get; set; }

        public decimal StartUnitPrice { get; set; }

        public decimal StartTransferFee { get; set; }

        public decimal StartGoodsTotalValueFee { get; set; }

        public decimal PurchaseWarehousing { get; set; }

        public decimal TransferWarehousing { get; set; }

        public decimal ProfitAndLossWarehousing { get; set; }

        public decimal InventoryAdjustment { get; set; }

        public decimal AdjustmentWarehousing { get; set; }

        public decimal FbaCancelWarehousing { get; set; }

        public decimal OtherWarehousing { get; set; }

        public decimal FbmExwarehouse { get; set; }

        public decimal TransferExwarehouse { get; set; }

        public decimal PurchaseReturn { get; set; }

        public decimal InventoryLossExwarehouse { get; set; }

        public decimal InventoryAdjustmentExwarehouse { get; set; }

        public decimal AdjustmentExwarehouse { get; set; }

        public decimal FbaExwarehouse { get; set; }

        public decimal OtherExwarehouse { get; set; }

        /// <summary>
        /// Stock in transfer is kept apart from the inbound and outbound movement fields.
        /// </summary>
        public decimal TransferOnTheWay { get; set; }

        public decimal EndInventoryQuantity { get; set; }

        public decimal EndUnitPrice { get; set; }

        public decimal EndTransferFee { get; set; }

        public decimal EndGoodsTotalValueFee { get; set; }

        public decimal InventoryTurnover { get; set; }

        public string InventoryTurnoverStr { get; set; }

        public decimal InventoryDay { get; set; }

        public decimal InventorySalesRate { get; set; }

        public string InventorySalesRateStr { get; set; }
    }
}
