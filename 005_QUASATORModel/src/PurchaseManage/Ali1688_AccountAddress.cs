/*
 * Pairs a record ID with a seller address, both unvalidated strings.
 */
namespace QUASATOR.Model.PurchaseManage
{
    public class Ali1688_AccountAddress
    {
        public Ali1688_AccountAddress()
        {

        }

        public string ID { get; set; }

        public string SellerAddress { get; set; }
    }
}
