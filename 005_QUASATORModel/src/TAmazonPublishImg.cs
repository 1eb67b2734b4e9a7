/*
 * Maps T_Amazon_Publish_Img rows, one per image entry, with its type, URL, SKU, store code,
 * operation type, remark, GUID and a status for whether the listing worked. Status is a
 * non-nullable int, so an object saved without setting it stores 0, the failure value.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊_上传商品图片表:T_Amazon_Publish_Img
    /// </summary>
    [SugarTable("T_Amazon_Publish_Img")]
    public class TAmazonPublishImg
    {
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 图片类型
        /// </summary>
        [SugarColumn(ColumnName = "ImgType")]
        public string ImgType { get; set; }
        [SugarColumn(ColumnName = "ImgUrl")]
        public string ImgUrl { get; set; }
        /// <summary>
        /// 0：刊登异常，1：刊登成功
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int Status { get; set; }
        [SugarColumn(ColumnName = "Sku")]
        public string Sku { get; set; }
        /// <summary>
        /// 店铺编码
        /// </summary>
        [SugarColumn(ColumnName = "SellerId")]
        public string SellerId { get; set; }
        /// <summary>
        /// 图片操作类型
        /// </summary>
        [SugarColumn(ColumnName = "OperationType")]
        public string OperationType { get; set; }
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// GUID is a plain string; nothing in this class generates it or checks its format.
        /// </summary>
        [SugarColumn(ColumnName = "GUID")]
        public string GUID { get; set; }
    }
}
