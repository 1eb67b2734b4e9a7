/*
 * Describes one packing template for a seller SKU along with its ASIN and FNSKU. It holds the
 * units per pack, decimal dimensions and weight, an int volume factor, a default flag, a state
 * code, and who added it and when.
 */
using System;

namespace QUASATOR.Models.StoreManage.Request
{
    public class PackingTemplate
    {

        public int ID { get; set; }

        public string SellerID { get; set; }

        public string SKU { get; set; }

        public string ASIN { get; set; }

        public string FNSKU { get; set; }

        public string TemplateName { get; set; }

        public int Qty { get; set; }

        public decimal Length { get; set; }

        public decimal Width { get; set; }

        public decimal Height { get; set; }

        public decimal Weight { get; set; }

        public int VolumeFactor { get; set; }

        public bool IsDefault { get; set; }

        public int State { get; set; }

        public DateTime AddTime { get; set; }

        public string AddUserID { get; set; }
    }
}
