/*
 * Request shapes that carry a list of BizProductItem_Keywords, one for creating a title and one
 * for saving keywords.
 */
namespace QUASATOR.Model.BaseData.Request
{
    using QUASATOR.Model.BaseData.Response;
    using System.Collections.Generic;

    public class CreateTitleRequest
    {
        public List<BizProductItem_Keywords> KeywordList { get; set; }
       
        public CreateTitleRequest()
        {
        }
    }
    public class SaveKeywordRequest
    {
        public List<BizProductItem_Keywords> KeywordList { get; set; }
        /// <summary>
        /// Names the product record the keywords are saved to.
        /// </summary>
        public string ProductRecordID { get; set; }
        public SaveKeywordRequest()
        {
        }
    }
}
