/*
 * Holds one row of product sales statistics: listing and product identity, flag display, title and
 * type, rank and review star value, lister and department, price and currency, and FBA stock
 * quantities.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class ProductSaleDataStatisticResponse
    {

        public string SmallImageUrl { get; set; }
        public string SellerSKU { get; set; }

        public string SellerID { get; set; }

        public string ASIN { get; set; }

        public string PASIN { get; set; }

        public string ProductCode { get; set; }

        public string Flagged { get; set; }


        public string FlagName { get; set; }

        public string bgColor { get; set; }

        public string ProductCName { get; set; }

        public string ProductName { get; set; }

        public string Title { get; set; } //标题

        public string ProductTypeName { get; set; } //产品类型


        public int SmallTypeRank { get; set; } //SmallTypeRank

        public double TotalStar { get; set; }//点评指数

        public string Lister { get; set; }

        public string DeptCode { get; set; }

        /// <summary>
        /// CurrentPrice is a string here but a double in the summary and detail description
        /// responses, so copying between them needs a conversion.
        /// </summary>
        public string CurrentPrice { get; set; } //价格
        public string Currency { get; set; } //币别

        public int Fulfillable { get; set; }

        public int Working { get; set; }
        public int Inbound { get; set; }
        public int Reserved { get; set; }
        public int Receiving { get; set; }
        public int Unsellable { get; set; }

    }
}
