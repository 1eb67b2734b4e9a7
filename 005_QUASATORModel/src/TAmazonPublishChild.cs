/*
 * Maps T_Amazon_Publish_Child rows. Each row is a child listing tied by Pid to a parent and
 * carries its own SKU, price, currency, inventory, sale window, images, condition, title, ASIN and
 * product code. Most numeric and date columns are nullable, so absent values are stored as null,
 * not zero.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// :T_Amazon_Publish_Child
    /// </summary>
    [SugarTable("T_Amazon_Publish_Child")]
    public class TAmazonPublishChild
    {
        /// <summary>
        /// The database assigns this on insert; SqlSugar skips it in the INSERT.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        ///<summary>
        ///父商品ID
        ///</summary>
        [SugarColumn(ColumnName = "Pid")]
        public int Pid { get; set; }
        /// <summary>
        /// Currency is stored apart from Price, so a price can only be read correctly together with
        /// this code, and either one may be null.
        /// </summary>
        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }
        /// <summary>
        /// A null here means no inventory figure was stored, which is not the same as a stored 0.
        /// </summary>
        [SugarColumn(ColumnName = "Inventory")]
        public int? Inventory { get; set; }
        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }
        ///<summary>
        ///SKU
        ///</summary>
        [SugarColumn(ColumnName = "Sku")]
        public string Sku { get; set; }
        [SugarColumn(ColumnName = "ImgID")]
        public string ImgID { get; set; }
        [SugarColumn(ColumnName = "VariantsValue")]
        public string VariantsValue { get; set; }
        /// <summary>
        /// The column name starts in lowercase while the property is PascalCase. ColumnName keeps
        /// them bound, so renaming only one side breaks the mapping.
        /// </summary>
        [SugarColumn(ColumnName = "fulfillmentLatency")]
        public int? FulfillmentLatency { get; set; }
        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        [SugarColumn(ColumnName = "UPC")]
        public string UPC { get; set; }
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
        [SugarColumn(ColumnName = "SwitchFulfillmentTo")]
        public string SwitchFulfillmentTo { get; set; }
        /// <summary>
        /// SaleStartDate, SaleEndDate and SalePrice are each nullable. Nothing in this class
        /// requires them to be set together or the start to come before the end.
        /// </summary>
        [SugarColumn(ColumnName = "SaleStartDate")]
        public DateTime? SaleStartDate { get; set; }
        [SugarColumn(ColumnName = "SaleEndDate")]
        public DateTime? SaleEndDate { get; set; }
        [SugarColumn(ColumnName = "SalePrice")]
        public decimal? SalePrice { get; set; }
        [SugarColumn(ColumnName = "ImgContent")]
        public string ImgContent { get; set; }
        /// <summary>
        ///成色
        /// </summary>
        [SugarColumn(ColumnName = "ConditionType")]
        public string ConditionType { get; set; }
        /// <summary>
        ///描述
        /// </summary>
        [SugarColumn(ColumnName = "ConditionNote")]
        public string ConditionNote { get; set; }
        /// <summary>
        ///标题
        /// </summary>
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }
        /// <summary>
        ///ASIN
        /// </summary>
        [SugarColumn(ColumnName = "ASIN")]
        public string ASIN { get; set; }
        /// <summary>
        ///产品编码
        /// </summary>
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }
    }
}
