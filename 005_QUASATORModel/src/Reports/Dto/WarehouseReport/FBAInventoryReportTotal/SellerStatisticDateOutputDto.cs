/*
 * Pairs an FBAStoreAnother value with the BeginDay and EndDay period returned for it.
 */
using System;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportTotal
{
    public class SellerStatisticDateOutputDto
    {
        public string FBAStoreAnother { get; set; }

        public DateTime BeginDay { get; set; }

        public DateTime EndDay { get; set; }
    }
}
