/*
 * Request body listing restricted resources, each pairing a method string and a path string with
 * an array of data element names.
 */
using System.Collections.Generic;

namespace AmazonSPAPISDK.Request
{
    public class CreateRestrictedDataTokenRequest
    {
        public List<RestrictedResource> restrictedResources { get; set; }
    }
    public class RestrictedResource
    {
        public string method { get; set; }
        public string path { get; set; }
        public string[] dataElements { get; set; }
    }
}
