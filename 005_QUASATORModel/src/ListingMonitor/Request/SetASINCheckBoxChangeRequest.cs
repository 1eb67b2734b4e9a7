/*
 * Sets one product's checkbox flag; the product is identified by the integer productID.
 */
namespace QUASATOR.Model.ListingMonitor.Request
{
    /// <summary>
    /// 修改CheckBox
    /// </summary>
    public class SetASINCheckBoxChangeRequest
    {
        public int productID { get; set; }

        public bool ischecked { get; set; }
    }
}
