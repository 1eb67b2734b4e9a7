/*
 * Maps rows of the LocalProductLabelSet table to objects through SqlSugar, one property per
 * column. Each column is bound by the explicit ColumnName in its SugarColumn attribute rather than
 * by the property name, so a property can be renamed without touching the table, but the attribute
 * string must stay in step with the schema. The class holds only data: page and single-label
 * sizes, which elements to print, their heights, and audit fields. No property is marked as
 * primary key or identity. The print switches are stored as int rather than bool, and nothing here
 * limits them to 0 or 1, so the code that reads them decides which values count as on.
 * Non-nullable properties hold 0 or DateTime.MinValue on a new object until set, while the
 * nullable ones stay null.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 产品本地化标签设置
    /// </summary>
    [SugarTable("LocalProductLabelSet")]
    public class LocalProductLabelSet
    {
        /// <summary>
        /// 记录ID
        /// </summary>  
        [SugarColumn(ColumnName = "RecordID")]
        public string RecordID { get; set; }
         
        /// <summary>
        /// 标签名称
        /// </summary>  
        [SugarColumn(ColumnName = "LableName")]
        public string LableName { get; set; }
         
        /// <summary>
        /// 页面宽度
        /// </summary>  
        [SugarColumn(ColumnName = "PageWidth")]
        public  decimal PageWidth { get; set; }
         
        /// <summary>
        /// 页面高度
        /// </summary>  
        [SugarColumn(ColumnName = "PageHeight")]
        public  decimal PageHeight { get; set; }
         
        /// <summary>
        /// 标签单页宽度
        /// </summary>  
        [SugarColumn(ColumnName = "ObjectWidth")]
        public  decimal ObjectWidth { get; set; }
         
        /// <summary>
        /// 标签单页高度
        /// </summary>  
        [SugarColumn(ColumnName = "ObjectHeight")]
        public  decimal ObjectHeight { get; set; }
         
        /// <summary>
        /// 是否打印条码
        /// </summary>  
        [SugarColumn(ColumnName = "IsPrintBarcode")]
        public  int IsPrintBarcode { get; set; }
         
        /// <summary>
        /// 是否打印产品名称
        /// </summary>  
        [SugarColumn(ColumnName = "IsPrintProductName")]
        public  int IsPrintProductName { get; set; }
         
        /// <summary>
        /// Carries no description, unlike its neighbours, but follows the same int switch pattern
        /// as IsPrintBarcode and IsPrintProductName. Being a plain int, it is 0 on any object built
        /// without setting it, whereas the later IsPrintSKU and IsPrintCNProductName switches are
        /// int? and can hold null.
        /// </summary>
        [SugarColumn(ColumnName = "IsPrintKCapacity")]
        public  int IsPrintKCapacity { get; set; }
         
        /// <summary>
        /// 创建人
        /// </summary>  
        [SugarColumn(ColumnName = "InputUserID")]
        public  string InputUserID { get; set; }
         
        /// <summary>
        /// 创建时间
        /// </summary>  
        [SugarColumn(ColumnName = "InputDate")]
        public  DateTime InputDate { get; set; }
         
        /// <summary>
        /// 修改人
        /// </summary>  
        [SugarColumn(ColumnName = "UpdateUserID")]
        public  string UpdateUserID { get; set; }
         
        /// <summary>
        /// 修改时间
        /// </summary>  
        [SugarColumn(ColumnName = "UpdateDate")]
        public  DateTime? UpdateDate { get; set; }
         
        /// <summary>
        /// 条码宽度
        /// </summary>  
        [SugarColumn(ColumnName = "BarcodeWidth")]
        public  decimal? BarcodeWidth { get; set; }
         
        /// <summary>
        /// 条码高度
        /// </summary>  
        [SugarColumn(ColumnName = "BarcodeHeight")]
        public  decimal? BarcodeHeight { get; set; }
         
        /// <summary>
        /// 产品名称高度
        /// </summary>  
        [SugarColumn(ColumnName = "ProductNameHeight")]
        public  decimal? ProductNameHeight { get; set; }
         
        /// <summary>
        /// 标签类型：sku=SKU标签；item=ITEM标签
        /// </summary>  
        [SugarColumn(ColumnName = "LabelType")]
        public  string LabelType { get; set; }
         
        /// <summary>
        /// 是否打印sku
        /// </summary>  
        [SugarColumn(ColumnName = "IsPrintSKU")]
        public  int? IsPrintSKU { get; set; }
         
        /// <summary>
        /// 是否默认
        /// </summary>  
        [SugarColumn(ColumnName = "isDefault")]
        public  int? IsDefault { get; set; }
         
        /// <summary>
        /// 是否打印产品中文名称
        /// </summary>  
        [SugarColumn(ColumnName = "IsPrintCNProductName")]
        public  int? IsPrintCNProductName { get; set; }
         
        /// <summary>
        /// 产品中文名称高度
        /// </summary>  
        [SugarColumn(ColumnName = "CNProductNameHeight")]
        public  decimal? CNProductNameHeight { get; set; }
         
        /// <summary>
        /// 字体大小
        /// </summary>  
        [SugarColumn(ColumnName = "FontSize")]
        public  int? FontSize { get; set; }
           
    }
}
