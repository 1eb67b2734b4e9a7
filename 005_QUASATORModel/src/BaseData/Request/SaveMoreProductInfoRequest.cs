/*
 * Carries extra product information as one unstructured string.
 */
namespace QUASATOR.Model.BaseData.Request
{
    public  class SaveMoreProductInfoRequest
    {
        public string MoreInfoStr { get; set; }
        public SaveMoreProductInfoRequest()
        {
        }


    }

  
}
