/*
 * Filter for the shipment report. It has string dates with parsed StartDate and EndDate views,
 * which fall back to DateTime.MinValue, and a store and carrier each as a list or single value. It
 * also carries an order ID and the SearchDateType, WeightType and OrderType selectors. Those
 * selectors are plain strings, and nothing here restricts their values.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.ShipmentReport
{
    public class InputDto: PageBaseModelRequest
    {
        //开始时间
        public string OrderDateFrom { get; set; }

        //结束时间
        public string OrderDateTo { get; set; }

        public DateTime StartDate
        {
            get => (DateTime.TryParse(OrderDateFrom, out var t)) ? DateTime.Parse(OrderDateFrom) : DateTime.MinValue;
            set => OrderDateFrom = value.ToString("yyyy-MM-dd");
        }

        public DateTime EndDate
        {
            get => (DateTime.TryParse(OrderDateTo, out var t)) ? DateTime.Parse(OrderDateTo) : DateTime.MinValue;
            set => OrderDateTo = value.ToString("yyyy-MM-dd");
        }

        //  Amazon 账号列表
        public List<string> StoreList { get; set; }

        public string Store { get; set; }

        public string OrderId { get; set; }

        public string SearchDateType { get; set; }

        public string WeightType { get; set; }

        public List<string> CarrierList { get; set; }

        public string Carrier { get; set; }

        public string OrderType { get; set; }

        public bool IsExport { get; set; }
    }
}
