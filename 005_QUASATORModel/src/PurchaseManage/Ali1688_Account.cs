/*
 * Holds one seller identifier as a plain string, with no validation.
 */
namespace QUASATOR.Model.PurchaseManage
{
    public class Ali1688_Account
    {
        public Ali1688_Account()
        {

        }

        public string SellerID { get; set; }
    }
}
