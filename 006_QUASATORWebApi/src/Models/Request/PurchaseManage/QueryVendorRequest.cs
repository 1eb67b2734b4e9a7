using QUASATOR.WebApi.Models.Request;

namespace QUASATOR.WebApi.Models.Request.PurchaseManage
{
    /// <summary>
    /// 查询供应商请求实体类
    /// </summary>
    public class QueryVendorRequest: PageBaseRequest
    {
        /// <summary>
        /// 供应商编码
        /// </summary>
        public string SupplierID { get; set; }
        /// <summary>
        /// 供应商名称
        /// </summary>
        public string SupplierName { get; set; }
        /// <summary>
        /// 供应商简称
        /// </summary>
        public string ShortName { get; set; }
        /// <summary>
        /// 供应商地址
        /// </summary>
        public string Address { get; set; }
        /// <summary>
        /// 供应商分类
        /// </summary>
        public string Class { get; set; }
        /// <summary>
        /// 状态
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// 产品类型
        /// </summary>
        public string ProductType { get; set; }
        /// <summary>
        /// 1688店铺
        /// </summary>
        public string VendorCompanyName1688 { get; set; }
    }

}
