/*
 * Declares an empty class with default internal access, visible only inside its own assembly.
 */
namespace QUASATOR.Model.SaleManage.Response
{
    class SaveMFCOrderResponse
    {
    }
}
