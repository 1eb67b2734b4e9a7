using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    ///亚马逊手工SKU月利润统计
    ///</summary>
    [SugarTable("AmazonManualSKUProfitStatistics")]
    public class AmazonManualSKUProfitStatistics
    {
           /// <summary>
           /// Maps the AmazonManualSKUProfitStatistics table. Unlike the other records, this table
           /// name has no underscore and the key property is "Id", not "ID". ColumnName pins every
           /// mapping, so renaming a property does not change its column, but renaming a ColumnName
           /// does. MonthOfStatistics is a string, so filtering and ordering by month compare text,
           /// not dates, and every writer must use one format. Quantities are int? and money
           /// amounts are decimal?. Every field is nullable, and the empty constructor leaves them
           /// all null. Totals such as GrossProfit, and ratios such as GrossProfitRate, ROI,
           /// RefundRate, ReturnRate and AdFeeRate, become null if any nullable term is null,
           /// because lifted arithmetic in C# propagates null: 5m + null is null. A ratio also
           /// needs its divisor checked for null and zero before dividing. Rate and Currency sit
           /// next to amounts that are not labelled with a currency, so converting figures needs
           /// both fields read together.
           /// </summary>
           public AmazonManualSKUProfitStatistics(){


           }

            /// <summary>
            /// Identity key assigned by the database and left out of inserts by SqlSugar. It is not
            /// a business key. A seller, SKU and month combination is not made unique by anything
            /// here, so writing the same statistics twice produces two rows.
            /// </summary>
            [SugarColumn(ColumnName="Id" ,IsPrimaryKey = true, IsIdentity = true)]
             public int Id { get; set; }

            /// <summary>
            /// Desc:统计月份
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="MonthOfStatistics")]
            public string MonthOfStatistics { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SellerSKU")]
            public string SellerSKU { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ASIN")]
            public string ASIN { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SellerID")]
            public string SellerID { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ProductName")]
            public string ProductName { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ProductCode")]
            public string ProductCode { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SalesMan")]
            public string SalesMan { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="Currency")]
            public string Currency { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="Rate")]
            public decimal? Rate { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SalesVolumeFBA")]
            public decimal? SalesVolumeFBA { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SalesVolumeFBM")]
            public decimal? SalesVolumeFBM { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="AdSalesVolume")]
            public decimal? AdSalesVolume { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SalesQuantityFBA")]
            public int? SalesQuantityFBA { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SalesQuantityFBM")]
            public int? SalesQuantityFBM { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="MultiChannelSalesQuantity")]
            public int? MultiChannelSalesQuantity { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ReissueQuantity")]
            public int? ReissueQuantity { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SalesQuantitySD")]
            public int? SalesQuantitySD { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SalesQuantitySP")]
            public int? SalesQuantitySP { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FbaBuyerShippingFee")]
            public decimal? FbaBuyerShippingFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FbmBuyerShippingFee")]
            public decimal? FbmBuyerShippingFee { get; set; }

            /// <summary>
            /// Desc:促销费
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="PromotionalrebatesFee")]
            public decimal? PromotionalrebatesFee { get; set; }

            /// <summary>
            /// Desc:赔偿金
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="GiftwrapcreditsFee")]
            public decimal? GiftwrapcreditsFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FbaInventoryReimbursementQuantity")]
            public int? FbaInventoryReimbursementQuantity { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FbaInventoryReimbursementFee")]
            public decimal? FbaInventoryReimbursementFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FbaInventoryReimbursementShareFee")]
            public decimal? FbaInventoryReimbursementShareFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="COD")]
            public decimal? COD { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="RefundFee")]
            public decimal? RefundFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="RefundQuantity")]
            public int? RefundQuantity { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="RefundRate")]
            public decimal? RefundRate { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ReturnSellableQuantity")]
            public int? ReturnSellableQuantity { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ReturnUnSellableQuantity")]
            public int? ReturnUnSellableQuantity { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ReturnRate")]
            public decimal? ReturnRate { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SoldOrdersSellingFee")]
            public decimal? SoldOrdersSellingFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SoldOrdersFbaFee")]
            public decimal? SoldOrdersFbaFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SoldOrdersFbmFee")]
            public decimal? SoldOrdersFbmFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SoldOrdersOtherFee")]
            public decimal? SoldOrdersOtherFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SoldOrdersTransportationFee")]
            public decimal? SoldOrdersTransportationFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="MultiChannelOrderFBAFee")]
            public decimal? MultiChannelOrderFBAFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="RefundOrderSellingFee")]
            public decimal? RefundOrderSellingFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="RefundOrderFbaFee")]
            public decimal? RefundOrderFbaFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="RefundOrderOtherFee")]
            public decimal? RefundOrderOtherFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="AdFeeSp")]
            public decimal? AdFeeSp { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="AdFeeSd")]
            public decimal? AdFeeSd { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="AdFeeSbShare")]
            public decimal? AdFeeSbShare { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="AdFeeSbvShare")]
            public decimal? AdFeeSbvShare { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="AdFeeGapShare")]
            public decimal? AdFeeGapShare { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="AdFeeRate")]
            public decimal? AdFeeRate { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="PromotionFeeCouponRedemption")]
            public decimal? PromotionFeeCouponRedemption { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="PromotionFeeLightningDeal")]
            public decimal? PromotionFeeLightningDeal { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="PromotionFeeEarlyReviewer")]
            public decimal? PromotionFeeEarlyReviewer { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAInventoryFeeMonthly")]
            public decimal? FBAInventoryFeeMonthly { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAInventoryFeeLongTerm")]
            public decimal? FBAInventoryFeeLongTerm { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAInventoryFeeGapShare")]
            public decimal? FBAInventoryFeeGapShare { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="InventoryStorageOverageFee")]
            public decimal? InventoryStorageOverageFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAAmazonPartneredCarrierShipmentFee")]
            public decimal? FBAAmazonPartneredCarrierShipmentFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAOtherInventoryFeeDisposalQuantity")]
            public decimal? FBAOtherInventoryFeeDisposalQuantity { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAOtherInventoryFeeDisposalFee")]
            public decimal? FBAOtherInventoryFeeDisposalFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAOtherInventoryFeeRemovalQuantity")]
            public int? FBAOtherInventoryFeeRemovalQuantity { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAOtherInventoryFeeRemovalFee")]
            public decimal? FBAOtherInventoryFeeRemovalFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAOtherInventoryFeeReturnFee")]
            public decimal? FBAOtherInventoryFeeReturnFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAOtherInventoryFeeGapShareFee")]
            public decimal? FBAOtherInventoryFeeGapShareFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="InventoryAdjustmentFee")]
            public decimal? InventoryAdjustmentFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="InventoryAdjustmentGapShareFee")]
            public decimal? InventoryAdjustmentGapShareFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAInternationalFreightFee")]
            public decimal? FBAInternationalFreightFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBAInventoryPlacementServiceFee")]
            public decimal? FBAInventoryPlacementServiceFee { get; set; }

            /// <summary>
            /// Desc:订阅费用 退还
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="PlatformOtherSubscriptionFee")]
            public decimal? PlatformOtherSubscriptionFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="PlatformOtherShareFee")]
            public decimal? PlatformOtherShareFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeeHiddenTax")]
            public decimal? TaxFeeHiddenTax { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeeProductsalestax")]
            public decimal? TaxFeeProductsalestax { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeeShippingcreditstax")]
            public decimal? TaxFeeShippingcreditstax { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeeGiftwrapcreditstax")]
            public decimal? TaxFeeGiftwrapcreditstax { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeePromotionalrebatestax")]
            public decimal? TaxFeePromotionalrebatestax { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeeMarketplacewithheldtax")]
            public decimal? TaxFeeMarketplacewithheldtax { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeeLVIG")]
            public decimal? TaxFeeLVIG { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeeWithHolding")]
            public decimal? TaxFeeWithHolding { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeeTCSCGST")]
            public decimal? TaxFeeTCSCGST { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeeTCSSGST")]
            public decimal? TaxFeeTCSSGST { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TaxFeeTCSIGST")]
            public decimal? TaxFeeTCSIGST { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBASoldProductPurchaseCost")]
            public decimal? FBASoldProductPurchaseCost { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBASoldProductFirstFreightFee")]
            public decimal? FBASoldProductFirstFreightFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FBMSoldProductPurchaseCost")]
            public decimal? FBMSoldProductPurchaseCost { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ReissueProductPurchaseCost")]
            public decimal? ReissueProductPurchaseCost { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ReissueProductFirstFreightFee")]
            public decimal? ReissueProductFirstFreightFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="MultiChannelProductPurchaseCost")]
            public decimal? MultiChannelProductPurchaseCost { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="MultiChannelProductFirstFreightFee")]
            public decimal? MultiChannelProductFirstFreightFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="DisposalProductPurchaseCost")]
            public decimal? DisposalProductPurchaseCost { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="DisposalProductFirstFreightFee")]
            public decimal? DisposalProductFirstFreightFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FbaInventoryReimbursementPurchaseCost")]
            public decimal? FbaInventoryReimbursementPurchaseCost { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="FbaInventoryReimbursementFirstFreightFee")]
            public decimal? FbaInventoryReimbursementFirstFreightFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TestOrderFee")]
            public decimal? TestOrderFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="TestOrderRate")]
            public decimal? TestOrderRate { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ProductOtherFee")]
            public decimal? ProductOtherFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ShopOtherFee")]
            public decimal? ShopOtherFee { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="GrossProfit")]
            public decimal? GrossProfit { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="GrossProfitRate")]
            public decimal? GrossProfitRate { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ROI")]
            public decimal? ROI { get; set; }

            /// <summary>
            /// Desc:
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="AddDateTime")]
            public DateTime? AddDateTime { get; set; }
    }
}
