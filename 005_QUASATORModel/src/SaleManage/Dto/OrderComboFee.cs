/*
 * One fee amount of an order, with its type code and a description.
 */
namespace QUASATOR.Model.SaleManage.Dto
{
   public class OrderComboFee
    {
        public string AmountType { get; set; }

        public decimal Amount { get; set; }

        public string AmountDescription { get; set; }

    }
}
