/*
 * Wraps the per-SKU prep instruction list carried in the payload of GetPrepInstructionsResponse.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class GetPrepInstructionsResult
    {
        public List<SKUPrepInstructions> SKUPrepInstructionsList { get; set; }
    }
}
