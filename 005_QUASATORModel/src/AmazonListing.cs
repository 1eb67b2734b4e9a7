using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one row of Amazon_Listing. The ID is an identity key that the database assigns on
    /// insert. Every other column is nullable, so a caller must treat a null price, quantity, date
    /// or size as "not known" and never as zero. The package (p) and item (i) dimensions each carry
    /// their own unit strings. Any sum or comparison across rows must check those units first, or
    /// centimetres will be mixed with inches and grams with pounds.
    /// </summary>
    [SugarTable("Amazon_Listing")]
    public class AmazonListing {
        /// <summary>
        /// Desc:自增ID
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:卖家ID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// Desc:标题
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemName")]
        public string ItemName { get; set; }
        /// <summary>
        /// Desc:描述
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemDesc")]
        public string ItemDesc { get; set; }
        /// <summary>
        /// Desc:ListingID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ListingID")]
        public string ListingID { get; set; }
        /// <summary>
        /// Desc:SellerSKU
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerSKU")]
        public string SellerSKU { get; set; }
        /// <summary>
        /// Desc:价格
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Price")]
        public decimal? Price { get; set; }
        /// <summary>
        /// Desc:运费
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ShippingPrice")]
        public decimal? ShippingPrice { get; set; }
        /// <summary>
        /// Desc:货币
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Currency")]
        public string Currency { get; set; }
        /// <summary>
        /// Desc:数量
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Quantity")]
        public int? Quantity { get; set; }
        /// <summary>
        /// Desc:OpenDate
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OpenDate")]
        public DateTime? OpenDate { get; set; }
        /// <summary>
        /// Desc:图片地址
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ImageURL")]
        public string ImageURL { get; set; }
        /// <summary>
        /// Desc:ItemIsMarketplace
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemIsMarketplace")]
        public string ItemIsMarketplace { get; set; }
        /// <summary>
        /// Desc:ProductIDType
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductIDType")]
        public string ProductIDType { get; set; }
        /// <summary>
        /// Desc:ZshopShippingFee
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ZshopShippingFee")]
        public decimal? ZshopShippingFee { get; set; }
        /// <summary>
        /// Desc:备注
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemNote")]
        public string ItemNote { get; set; }
        /// <summary>
        /// Desc:产品情况
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemCondition")]
        public string ItemCondition { get; set; }
        /// <summary>
        /// Desc:ZshopCategory1
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ZshopCategory1")]
        public string ZshopCategory1 { get; set; }
        /// <summary>
        /// Desc:ZshopBrowsePath
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ZshopBrowsePath")]
        public string ZshopBrowsePath { get; set; }
        /// <summary>
        /// Desc:ZshopStorefrontFeature
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ZshopStorefrontFeature")]
        public string ZshopStorefrontFeature { get; set; }
        /// <summary>
        /// Desc:Asin1
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Asin1")]
        public string Asin1 { get; set; }
        /// <summary>
        /// Desc:Asin2
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Asin2")]
        public string Asin2 { get; set; }
        /// <summary>
        /// Desc:Asin3
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Asin3")]
        public string Asin3 { get; set; }
        /// <summary>
        /// Desc:WillShipInternationally
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "WillShipInternationally")]
        public string WillShipInternationally { get; set; }
        /// <summary>
        /// Desc:ExpeditedShipping
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ExpeditedShipping")]
        public string ExpeditedShipping { get; set; }
        /// <summary>
        /// Desc:ZshopBoldface
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ZshopBoldface")]
        public string ZshopBoldface { get; set; }
        /// <summary>
        /// Desc:ProductID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductID")]
        public string ProductID { get; set; }
        /// <summary>
        /// Desc:BidForFeaturedPlacement
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BidForFeaturedPlacement")]
        public string BidForFeaturedPlacement { get; set; }
        /// <summary>
        /// Desc:AddDelete
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "AddDelete")]
        public string AddDelete { get; set; }
        /// <summary>
        /// Desc:PendingQuantity
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PendingQuantity")]
        public int? PendingQuantity { get; set; }
        /// <summary>
        /// Desc:FulfillmentChannel
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FulfillmentChannel")]
        public string FulfillmentChannel { get; set; }
        /// <summary>
        /// Desc:Updater
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }
        /// <summary>
        /// Desc:UpdateTime
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }
        /// <summary>
        /// Desc:采购成本
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemCost")]
        public decimal? ItemCost { get; set; }
        /// <summary>
        /// Desc:ItemCostUpdateTime
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ItemCostUpdateTime")]
        public DateTime? ItemCostUpdateTime { get; set; }
        /// <summary>
        /// Desc:状态
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
        /// <summary>
        /// Desc:CategoryID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CategoryID")]
        public string CategoryID { get; set; }
        /// <summary>
        /// Desc:CategoryName
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CategoryName")]
        public string CategoryName { get; set; }
        /// <summary>
        /// Desc:RootCategoryID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "RootCategoryID")]
        public string RootCategoryID { get; set; }
        /// <summary>
        /// Desc:RootCategroyName
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "RootCategroyName")]
        public string RootCategroyName { get; set; }
        /// <summary>
        /// Desc:ProductCode
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ProductCode")]
        public string ProductCode { get; set; }
        /// <summary>
        /// Desc:备忘录
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// Desc:Rank1
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Rank1")]
        public int? Rank1 { get; set; }
        /// <summary>
        /// Desc:Rank1CategoryID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Rank1CategoryID")]
        public string Rank1CategoryID { get; set; }
        /// <summary>
        /// Desc:UpdateRankTime
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateRankTime")]
        public DateTime? UpdateRankTime { get; set; }
        /// <summary>
        /// Desc:FBAReplenishmentRemark
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FBAReplenishmentRemark")]
        public string FBAReplenishmentRemark { get; set; }
        /// <summary>
        /// Desc:Lister
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Lister")]
        public string Lister { get; set; }
        /// <summary>
        /// Desc:ListDate
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ListDate")]
        public DateTime? ListDate { get; set; }
        /// <summary>
        /// Desc:SmallImageUrl
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SmallImageUrl")]
        public string SmallImageUrl { get; set; }
        /// <summary>
        /// Desc:UpdateSmallImageUrlTime
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateSmallImageUrlTime")]
        public DateTime? UpdateSmallImageUrlTime { get; set; }
        /// <summary>
        /// Desc:PurchasePeriod
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PurchasePeriod")]
        public int? PurchasePeriod { get; set; }
        /// <summary>
        /// Desc:PlanDays
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PlanDays")]
        public int? PlanDays { get; set; }
        /// <summary>
        /// Desc:PurArriveDays
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PurArriveDays")]
        public int? PurArriveDays { get; set; }
        /// <summary>
        /// Desc:SendOffDate
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SendOffDate")]
        public DateTime? SendOffDate { get; set; }
        /// <summary>
        /// Desc:Flagged
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Flagged")]
        public int? Flagged { get; set; }
        /// <summary>
        /// Desc:FBAStoreQtyMin
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FBAStoreQtyMin")]
        public int? FBAStoreQtyMin { get; set; }
        /// <summary>
        /// Desc:FBAStoreQtyMax
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FBAStoreQtyMax")]
        public int? FBAStoreQtyMax { get; set; }
        /// <summary>
        /// Desc:包装长度
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "pLength")]
        public decimal? PLength { get; set; }
        /// <summary>
        /// Desc:包装宽度
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "pWidth")]
        public decimal? PWidth { get; set; }
        /// <summary>
        /// Desc:包装高度
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "pHeight")]
        public decimal? PHeight { get; set; }
        /// <summary>
        /// Desc:包装高度单位
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "pHeightUnit")]
        public string PHeightUnit { get; set; }
        /// <summary>
        /// Desc:包装重量
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "pWeight")]
        public decimal? PWeight { get; set; }
        /// <summary>
        /// Desc:包装重量单位
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "pWeightUnit")]
        public string PWeightUnit { get; set; }
        /// <summary>
        /// Desc:iLength
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "iLength")]
        public decimal? ILength { get; set; }
        /// <summary>
        /// Desc:iWidth
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "iWidth")]
        public decimal? IWidth { get; set; }
        /// <summary>
        /// Desc:iHeight
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "iHeight")]
        public decimal? IHeight { get; set; }
        /// <summary>
        /// Desc:iHeightUnit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "iHeightUnit")]
        public string IHeightUnit { get; set; }
        /// <summary>
        /// Desc:iWeight
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "iWeight")]
        public decimal? IWeight { get; set; }
        /// <summary>
        /// Desc:iWeightUnit
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "iWeightUnit")]
        public string IWeightUnit { get; set; }
        /// <summary>
        /// Desc:CommissionRate
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CommissionRate")]
        public decimal? CommissionRate { get; set; }
        /// <summary>
        /// Desc:FulfillmentFee
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FulfillmentFee")]
        public decimal? FulfillmentFee { get; set; }
        /// <summary>
        /// Desc:expectedfulfilmentfee
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "expectedfulfilmentfee")]
        public decimal? Expectedfulfilmentfee { get; set; }
        /// <summary>
        /// Desc:PASIN
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PASIN")]
        public string PASIN { get; set; }

        /// <summary>
        /// 二级类目
        /// </summary>
        [SugarColumn(ColumnName = "Rank2CategoryID")]
        public string Rank2CategoryID { get; set; }

        /// <summary>
        /// Second-level sales rank. It pairs with Rank2CategoryID in the same way that Rank1 pairs
        /// with Rank1CategoryID. A rank is only meaningful within its own category, so compare two
        /// ranks only when their category IDs match.
        /// </summary>
        [SugarColumn(ColumnName = "Rank2")]
        public int? Rank2 { get; set; }

        /// <summary>
        /// 最高价和最低价
        /// </summary>
        [SugarColumn(ColumnName = "MinPrice")]
        public decimal? MinPrice { get; set; }

        /// <summary>
        /// Upper bound of the price range, paired with MinPrice. Nothing in this class forces
        /// MinPrice to be no greater than MaxPrice, and either one may be null.
        /// </summary>
        [SugarColumn(ColumnName = "MaxPrice")]
        public decimal? MaxPrice { get; set; }
    }
}
