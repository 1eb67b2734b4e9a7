/*
 * Carries edited rows of top-level score standards on top of the paging fields. Each row holds an
 * Id, a name and a decimal MinValue/MaxValue range.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Reports.Request
{
    public class GetAmazon_ScoreIndxTopLevelStandardRequest : PageBaseModelRequest
    {


        public List<Amazon_ScoreIndxTopLevelStandardRequest> editChangeRows { get; set; }


    }
    public class Amazon_ScoreIndxTopLevelStandardRequest
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
    }
}
