/*
 * Models a list of named attributes, each with a type, a variant flag and a list of values;
 * AllItemsResponse carries one of these as additionalAttributes.
 */
using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    public class AdditionalAttributes
    {
        public List<NameValueAttribute> nameValueAttribute { get; set; }
    }

    public class NameValueAttribute
    {
        public string name { get; set; }
        public string type { get; set; }
        public bool isVariant { get; set; }
        public string variantResourceType { get; set; }
        /// <summary>
        /// An attribute can hold several values, each with its own group, source and rank.
        /// </summary>
        public List<AttributeValue> value { get; set; }
        
    }

    public class AttributeValue
    {
        public string value { get; set; }
        public string group { get; set; }
        public string source { get; set; }
        public int rank { get; set; }
        public bool isVariant { get; set; }
    }
}
