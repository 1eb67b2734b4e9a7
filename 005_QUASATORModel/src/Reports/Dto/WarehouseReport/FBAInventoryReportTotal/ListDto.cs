/*
 * A total row that also carries DetailList, nested rows of the same OutputDto shape.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Dto.WarehouseReport.FBAInventoryReportTotal
{
    public class ListDto : OutputDto
    {
        public List<OutputDto> DetailList { get; set; }
    }
}
