using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("T_Amazon_Template_Child")]
    public partial class TAmazonTemplateChild
    {

        /// <summary>
        /// Identity key assigned by the database on insert, so a value set here before insert is
        /// not written. Each row is one variant of the listing template whose ID is stored in Pid,
        /// and Status and Remark track each variant's transfer separately from the parent template.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// 父表ID
        /// </summary>
        [SugarColumn(ColumnName = "Pid")]
        public int Pid { get; set; }
        /// <summary>
        /// 货币类型
        /// </summary>
        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }
        /// <summary>
        /// 库存
        /// </summary>
        [SugarColumn(ColumnName = "Inventory")]
        public int? Inventory { get; set; }
        /// <summary>
        /// 价格
        /// </summary>
        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        [SugarColumn(ColumnName = "Sku")]
        public string Sku { get; set; }
        /// <summary>
        /// product code
        /// </summary>
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }
        /// <summary>
        /// 图片编码
        /// </summary>
        [SugarColumn(ColumnName = "ImgID")]
        public string ImgID { get; set; }
        /// <summary>
        /// 变体内容
        /// </summary>
        [SugarColumn(ColumnName = "VariantsValue")]
        public string VariantsValue { get; set; }
        /// <summary>
        /// 处理时间
        /// </summary>
        [SugarColumn(ColumnName = "fulfillmentLatency")]
        public int? FulfillmentLatency { get; set; }
        /// <summary>
        /// 子表传AZ状态(1无需处理2传递中3传递成功4传递失败)
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }
        /// <summary>
        /// 备注(传说失败反馈)
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// UPC
        /// </summary>
        [SugarColumn(ColumnName = "UPC")]
        public string UPC { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 公平履行方SAN告知切换到Self时的状态
        /// </summary>
        [SugarColumn(ColumnName = "SwitchFulfillmentTo")]
        public string SwitchFulfillmentTo { get; set; }
        /// <summary>
        /// 促销开始时间
        /// </summary>
        [SugarColumn(ColumnName = "SaleStartDate")]
        public DateTime? SaleStartDate { get; set; }
        /// <summary>
        /// 促销结束时间
        /// </summary>
        [SugarColumn(ColumnName = "SaleEndDate")]
        public DateTime? SaleEndDate { get; set; }
        /// <summary>
        /// 待售价格
        /// </summary>
        [SugarColumn(ColumnName = "SalePrice")]
        public decimal? SalePrice { get; set; }
        /// <summary>
        /// 图片详情
        /// </summary>
        [SugarColumn(ColumnName = "ImgContent")]
        public string ImgContent { get; set; }
        /// <summary>
        /// 产品品相    例new odd refurbished ucr free
        /// </summary>
        [SugarColumn(ColumnName = "ConditionType")]
        public string ConditionType { get; set; }
        /// <summary>
        /// 品相备注
        /// </summary>
        [SugarColumn(ColumnName = "ConditionNote")]
        public string ConditionNote { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }









    }
}
