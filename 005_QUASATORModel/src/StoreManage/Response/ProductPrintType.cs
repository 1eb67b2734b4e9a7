/*
 * A label type option with its RecordID, LableName and a bool isDefault.
 */
namespace QUASATOR.Model.StoreManage.Response
{
    public class ProductPrintType
    {

        public string RecordID { get; set; }
        public string LableName { get; set; }

        public bool isDefault { get; set; }
    }
}
