/*
 * Small request shapes: one image URL, a list of image URLs, and a vendor ID.
 */
namespace QUASATOR.Model.BaseData.Request
{
    using System.Collections.Generic;

    public class ProductImageUrl
    {
        public string Url { get; set; }
        public ProductImageUrl()
        {
        }


    }
    public class ProductImageUrlList
    {
        public List<string> UrlList { get; set; }
        public ProductImageUrlList()
        {
        }


    }


    /// <summary>
    /// Vendor declares no constructor and relies on the default one.
    /// </summary>
    public  class Vendor
    {
       public  string VendorID { get; set; }
    }




}
