using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Models.StoreManage.Request
{
    /// <summary>
    /// 刷新FBA库存进度请求
    /// </summary>
    public class FBAInventoryRequest : QUASATOR.Model.PageBaseModelRequest
    {
        /// <summary>
        /// 搜索方式：SKU：FNSKU：productName：asin
        /// </summary>
        public string SearchMode { get; set; }

        /// <summary>
        /// 搜索关键字
        /// </summary>
        public string KeyWords { get; set; }

        /// <summary>
        /// 是否近30天销量，近30天没有销量的产品是否需要出现在列表里面
        /// </summary>
        public int IsStaSales { get; set; }

        /// <summary>
        /// 是否FBA在途，FBA调拨在途的产品是否需要出现在列表里面
        /// </summary>
        public int IsStaStoreOnRoad { get; set; }

        /// <summary>
        /// 是否是导出
        /// </summary>
        public bool IsExcel { get; set; }

    }
}
