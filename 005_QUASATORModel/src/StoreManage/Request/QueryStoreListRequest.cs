/*
 * Filters for the paged store inventory list. They cover store and product selectors, name, SKU
 * and vendor searches, category, ABC code and status lists, and a list of page columns. Two
 * advanced-search pairs each combine a content string with a type string that says how the content
 * is searched.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    public class QueryStoreListRequest : PageBaseModelRequest
    {
        public List<string> StoreIDList { get; set; }
        public string ProductCode { get; set; }

        public string ProductCodeExact { get; set; }

        public string ProductCName { get; set; }

        public string ProductEName { get; set; }

        public string SellerSKU { get; set; }

        public string VendorSKU { get; set; }

        /// <summary>
        /// ShowZero, LowerThanSalfQty and IsContainsBadQty are switches carried as strings rather
        /// than bools. The values they accept are therefore set by the code that reads them, not by
        /// this type.
        /// </summary>
        public string ShowZero { get; set; }

        public string LowerThanSalfQty { get; set; }

        public string KCapacity { get; set; }

        public List<string> ProductTypeList { get; set; }

        public string ABCCode { get; set; }

        public string ParentProductCode { get; set; }

        public string IsContainsBadQty { get; set; }

        public List<string> StatusList { get; set; }

        public string ComboSearch { get; set; }

        public List<string> DeletedStoreIDList { get; set; }

        public string VendorID { get; set; }

        public List<string> PageColumnList { get; set; }

        /// <summary>
        /// 产品编码搜索内容
        /// </summary>
        public string ProductCodeSearchContent { get; set; }
        /// <summary>
        /// 产品编码搜索类型
        /// </summary>
        public string ProductCodeSearchType { get; set; }
        /// <summary>
        /// 高级搜索-搜索内容
        /// </summary>
        public string SearchContent { get; set; }
        /// <summary>
        /// 高级搜索搜索类型
        /// </summary>
        public string SearchType { get; set; }
        /// <summary>
        /// 搜索框默认查询的产品类型
        /// </summary>
        public List<string> ExportSelectedItemValueList { get; set; }
    }
}
