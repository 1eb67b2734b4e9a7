/*
 * Target update values: a bid kept as text, and a status.
 */
using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Model.AmazonPPC.Request
{
    public class TargetsReq
    {
        public string Bid { get; set; }
        public StatusEnum State { get; set; }
    }
}
