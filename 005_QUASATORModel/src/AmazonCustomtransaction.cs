using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 实体类AmazonCustomtransaction (属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("Amazon_CustomTransaction")]
    public class AmazonCustomtransaction
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "PRecordID")]
        public string PRecordID { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "posteddatetime")]
        public DateTime? Posteddatetime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "settlementid")]
        public string Settlementid { get; set; }

        /// <summary>
        /// Desc:Order
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "orderid")]
        public string Orderid { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "description")]
        public string Description { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "quantity")]
        public int? Quantity { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "marketplace")]
        public string Marketplace { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "fulfillment")]
        public string Fulfillment { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ordercity")]
        public string Ordercity { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "orderstate")]
        public string Orderstate { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "orderpostal")]
        public string Orderpostal { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "productsales")]
        public decimal? Productsales { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "shippingcredits")]
        public decimal? Shippingcredits { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "giftwrapcredits")]
        public decimal? Giftwrapcredits { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "promotionalrebates")]
        public decimal? Promotionalrebates { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "salestaxcollected")]
        public decimal? Salestaxcollected { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "sellingfees")]
        public decimal? Sellingfees { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "fbafees")]
        public decimal? Fbafees { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "othertransactionfees")]
        public decimal? Othertransactionfees { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "other")]
        public decimal? Other { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "total")]
        public decimal? Total { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }

        /// <summary>
        /// Desc:OnLoading-onloading的数据库记录，只能被卸货单使用，onunload:卸货单创建销毁的status为onloading的记录跟随出货单状态随之更变 																				
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }

        /// <summary>
        /// Desc:adjusment type为转账的amountcurrency值为联盟分销佣金，需要excel导入
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "amountcurrency")]
        public string Amountcurrency { get; set; }

        /// <summary>
        /// Desc:MarketplaceFacilitatorTax-Principal
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MarketplaceFacilitatorTax")]
        public decimal? MarketplaceFacilitatorTax { get; set; }

        /// <summary>
        /// Desc:points 	积分的优惠费用
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "points")]
        public decimal? Points { get; set; }

        /// <summary>
        /// Desc:taxcollectionmodel Principal Shipment Charge 	MarketplaceFacilitator The marketplace collected the tax based on the seller's instructions.
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "taxcollectionmodel")]
        public string Taxcollectionmodel { get; set; }

        /// <summary>
        /// Desc:productsalestax-product value tax
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "productsalestax")]
        public decimal? Productsalestax { get; set; }

        /// <summary>
        /// Desc:shippingcreditstax-product value Shipping fee
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "shippingcreditstax")]
        public decimal? Shippingcreditstax { get; set; }

        /// <summary>
        /// Desc:giftwrapcreditstax-giftwrap total value tax
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "giftwrapcreditstax")]
        public decimal? Giftwrapcreditstax { get; set; }

        /// <summary>
        /// Desc:promotionalrebatestax
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "promotionalrebatestax")]
        public decimal? Promotionalrebatestax { get; set; }

        /// <summary>
        /// Desc:marketplacewithheldtax 所有的 tax 加总
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "marketplacewithheldtax")]
        public decimal? Marketplacewithheldtax { get; set; }

        /// <summary>
        /// Desc:accounttype:Seller or Vendor 仅传输账和发票层级报告支持
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "accounttype")]
        public string Accounttype { get; set; }

    }
}
