/*
 * Wraps a single FulfillmentSupplySourceId string, which stays null unless set.
 */
namespace AmazonSPAPISDK.Response
{
    public class FulfillmentInstruction
    {
        public string FulfillmentSupplySourceId { get; set; }
    }
}
