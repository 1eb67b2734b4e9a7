using SqlSugar;
namespace QUASATOR.Model
{
    /// <summary>
    /// eBayStore分类
    /// </summary>
    [SugarTable("eBayStoreCategories")]
    public class EBayStoreCategories
    {
        /// <summary>
        /// 分类编号
        /// </summary>
        [SugarColumn(ColumnName = "CategoryID")]
        public string CategoryID { get; set; }
        /// <summary>
        /// 分类名称
        /// </summary>
        [SugarColumn(ColumnName = "Name")]
        public string Name { get; set; }
        /// <summary>
        /// 分类排序
        /// </summary>
        [SugarColumn(ColumnName = "Order")]
        public int? Order { get; set; }
        /// <summary>
        /// 分类父级
        /// </summary>
        [SugarColumn(ColumnName = "CategoryParentID")]
        public string CategoryParentID { get; set; }

        /// <summary>
        /// 是否末级分类
        /// </summary>
        [SugarColumn(ColumnName = "leaf")]
        public bool? Leaf { get; set; }
        /// <summary>
        /// 站点ID
        /// </summary>
        [SugarColumn(ColumnName = "Site")]
        public string Site { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
    }
}
