/*
 * Describes one seller SKU row with an optional min and max price, a data type string, the adding
 * user and time, an optional quantity and price, and an error text.
 */
using System;

namespace QUASATOR.Model.Listing
{
    public class FailureListfoMinMaxPriceResponse
    {
        /// <summary>
        /// 自增ID
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// SKU
        /// </summary>
        public string SKU { get; set; }


        /// <summary>
        /// MinPrice and MaxPrice are nullable and are not checked against each other.
        /// </summary>
        public decimal? MinPrice { get; set; }


        public decimal? MaxPrice { get; set; }


        public string DataType { get; set; }

        public string AddUser { get; set; }


        public DateTime? AddTime { get; set; }

        public int? Quantity { get; set; }

        public decimal? Price { get; set; }

        public string Errorinfo { get; set; }
    }
}
