/*
 * A text and value pair for an export option list.
 */
namespace QUASATOR.Model.StoreManage.Response
{
    public class ExportStoreCheckItem
    {
    
        public string Text { get; set; }

       
        public string Value { get; set; }
    }
}
