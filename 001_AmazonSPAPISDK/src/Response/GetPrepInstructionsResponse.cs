/*
 * Newtonsoft attributes map the JSON keys payload and errors onto these properties, so the result
 * object is read from the payload key despite its own property name.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{
    public class GetPrepInstructionsResponse
    {
        [Newtonsoft.Json.JsonProperty(PropertyName = "payload")]
        public GetPrepInstructionsResult GetPrepInstructionsResult { get; set; }
        [Newtonsoft.Json.JsonProperty(PropertyName = "errors")]
        public List<Error> errors { get; set; }
    }
}
