/*
 * Pairs a product type Code with an OrderID, and SaveOrderRequest sends a list of these pairs to
 * be saved.
 */
namespace QUASATOR.Model.BaseData.Request
{
    using System.Collections.Generic;

    public class ProductTypeOrder
    {
        public string Code { get; set; }
        /// <summary>
        /// OrderID is a string, so numeric ordering needs parsing.
        /// </summary>
        public string OrderID { get; set; }
        public ProductTypeOrder()
        {
        }
    }


    public class SaveOrderRequest {
	    public List<ProductTypeOrder> OrderData { get; set; }
        public SaveOrderRequest()
	    {
	    }
    }
}
