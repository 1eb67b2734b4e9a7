/*
 * Exposes a Vendor as a response type and adds no members of its own.
 */
namespace QUASATOR.Model.PurchaseManage.Response
{
    public class VendorResponse : Vendor
    {
       
    }
}
