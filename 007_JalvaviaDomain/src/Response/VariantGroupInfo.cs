/*
 * Describes a variant group: two primary flags and name/value pairs for the attributes that group
 * the variants.
 */
using System.Collections.Generic;

namespace Jalvavia.Domain.Response
{
    public class VariantGroupInfo
    {
        public bool isPrimary { get; set; }
        public List<GroupingAttributes> groupingAttributes { get; set; }
        public bool primary { get; set; }
    }

    public class GroupingAttributes
    {
        public string name { get; set; }

        public string value { get; set; }
    }
}
