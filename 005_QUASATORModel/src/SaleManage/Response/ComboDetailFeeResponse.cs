/*
 * Returns order fees as a tree. Each node holds a titled amount with its sort order and level, and
 * SubNodes nests the next level of nodes of the same type.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace QUASATOR.Model.SaleManage.Response
{
    public class ComboDetailFeeResponse
    {
        public List<OrderComboDetailFeeNode> Nodes { get; set; }
    }

    public class OrderComboDetailFeeNode
    {
        public string CnTitle { get; set; }

        public string EnTitle { get; set; }

        public int Sort { get; set; }

        public string AmountType { get; set; }

        public string AmountDescription { get; set; }

        public decimal Amount { get; set; }

        public int Level { get; set; }

        public bool IsShowAmount { get; set; } = true;

        /// <summary>
        /// IsShow and IsCustomType are left out of Newtonsoft.Json output, so clients never receive
        /// them. IsShowAmount, by contrast, is serialized and defaults to true.
        /// </summary>
        [JsonIgnore]
        public bool IsShow { get; set; } = false;
        [JsonIgnore]
        public bool IsCustomType { get; set; } = false;

        public string CurrencSymbol { get; set; }

        public List<OrderComboDetailFeeNode> SubNodes { get; set; }
    }

}
