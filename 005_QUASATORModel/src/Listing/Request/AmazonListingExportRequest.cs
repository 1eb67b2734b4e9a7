/*
 * Request shapes sent to listing operations: export, stop sales, batch edits of lister, remark and
 * price, image refresh, fee sync, manual reports, business pricing, flags and edit-page saves.
 * Each class only carries data and does no checking of its own. Lists stay null until they are
 * set, so code reading them has to handle a missing list as well as an empty one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.Listing.Request
{
    /// <summary>
    /// Reuses every field of AmazonListingRequest and adds Ids, a list of string keys.
    /// </summary>
    public class AmazonListingExportRequest : AmazonListingRequest
    {
        public List<string> Ids { set; get; }

    }

    /// <summary>
    /// Wraps a list of stop-sales items; each item carries an integer row ID together with the
    /// seller and the seller SKU.
    /// </summary>
    public class AmazonListingStopSalesRequest
    {
        public List<AmazonListingStopSales> amazonListingStopSales { get; set; }

    }

    public class AmazonListingStopSales
    {
        public int ID { get; set; }
        public string SellerID { get; set; }
        public string SellerSKU { get; set; }
    }
    /// <summary>
    /// A single boolean toggle sent as its own request body.
    /// </summary>
    public class IsDropDownRequest
    {
        public bool IsDropDown { get; set; }
    }

    /// <summary>
    /// Integer Ids pick the rows, ListerUsers is a list of strings, and ListDate is a string, so
    /// any date parsing happens where the request is consumed.
    /// </summary>
    public class UpdateBatchListerRequest
    {
        public List<int> Ids { set; get; }
        public List<string> ListerUsers { set; get; }
        public string ListDate { set; get; }

    }

    /// <summary>
    /// One Remark string is paired with many integer Ids, so a single text applies to every listed
    /// row.
    /// </summary>
    public class UpdateBatchRemarkRequest
    {
        /// <summary>
        /// ids
        /// </summary>
        public List<int> Ids { set; get; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { set; get; }

    }

    /// <summary>
    /// The list property has the same name as its element type, which C# allows.
    /// </summary>
    public class RefreshImageRequest
    {
        public List<RefreshImage> RefreshImage { set; get; }
    }

    public class RefreshImage
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public string SellerID { set; get; }
        /// <summary>
        /// 主ASIN
        /// </summary>
        public string Asin1 { set; get; }

        /// <summary>
        /// sku
        /// </summary>
        public string SellerSKU { set; get; }
    }

    /// <summary>
    /// Carries AmazonProduct items, each with a price, currency, ASIN, seller and fulfilment
    /// channel.
    /// </summary>
    public class SyncShippingFeesCommissionsRequest
    {

        public List<AmazonProduct> amazonProducts { set; get; }
    }

    /// <summary>
    /// AmazonProduct is also the base class of AmazonProductFeesEstimateResponse, so any field
    /// added here appears in that response too.
    /// </summary>
    public class AmazonProduct
    {
        public decimal Price { get; set; }

        public string Currency { set; get; }

        public string Asin { get; set; }

        public string SellerID { get; set; }

        public string FulfillmentChannel { get; set; }

    }

    /// <summary>
    /// ChangePriceType is an unconstrained string, and PriceChange is a non-nullable decimal, so an
    /// omitted change reads as 0.
    /// </summary>
    public class BathUpdatePriceRequest
    {
        public List<int> Ids { set; get; }
        public string ChangePriceType { set; get; }
        public decimal PriceChange { set; get; }
    }


    /// <summary>
    /// Pairs a list of seller IDs with one request type string that applies to all of them.
    /// </summary>
    public class AddAmazonManualReportRequest
    {
        /// <summary>
        /// 店铺ID
        /// </summary>
        public List<string> SellerIDList { get; set; }
        /// <summary>
        /// 类型
        /// </summary>
        public string RequestType { get; set; }


    }

    public class updateListingPriceRequest
    {
        public List<updateListingPrice> updateListings { get; set; }
    }

    /// <summary>
    /// Every value here is nullable, so null can mean "not supplied" as distinct from 0. The
    /// old-prefixed fields sit beside their new counterparts, carrying before and after values for
    /// price, quantity, fulfilment fee and commission rate.
    /// </summary>
    public class updateListingPrice
    {
        public string SellerID { get; set; }
        public string sku { get; set; }

        public decimal? price { get; set; }
        public int? qty { get; set; }
        public decimal? MaxPriceStr { get; set; }
        public decimal? MinPriceStr { get; set; }

        public string FulfillmentChannel { get; set; }

        public decimal? oldprice { get; set; }
        public int? oldqty { get; set; }

        /// <summary>
        /// 新尾程运费
        /// </summary>
        public decimal? FulfillmentFee { get; set; }
        /// <summary>
        /// 旧尾程运费
        /// </summary>
        public decimal? oldFulfillmentFee { get; set; }
        /// <summary>
        /// 新佣金率
        /// </summary>
        public decimal? CommissionRate { get; set; }
        /// <summary>
        /// 旧佣金率
        /// </summary>
        public decimal? oldCommissionRate { get; set; }
    }

    /// <summary>
    /// Inherits PageBaseModelRequest and adds a single Key string.
    /// </summary>
    public class SyncTimeRequest : PageBaseModelRequest
    {
        public string Key { set; get; }
    }

    /// <summary>
    /// Holds a business price plus five numbered tiers. Each tier pairs a nullable minimum quantity
    /// with a nullable price: for example, minquantity2 goes with quantityPrice2. A tier with
    /// either side null carries no complete value.
    /// </summary>
    public class SaveBusinessPriceRequest
    {
        public string SellerID { get; set; }
        public string Sku { get; set; }
        public decimal? BusinessPrice { get; set; }
        public string quantityPriceType { get; set; }
        /// <summary>
        /// 1
        /// </summary>
        public int? minquantity1 { get; set; }
        public decimal? quantityPrice1 { get; set; }
        /// <summary>
        /// 2
        /// </summary>
        public int? minquantity2 { get; set; }
        public decimal? quantityPrice2 { get; set; }
        /// <summary>
        /// 3
        /// </summary>
        public int? minquantity3 { get; set; }
        public decimal? quantityPrice3 { get; set; }
        /// <summary>
        /// 4
        /// </summary>
        public int? minquantity4 { get; set; }
        public decimal? quantityPrice4 { get; set; }
        /// <summary>
        /// 5
        /// </summary>
        public int? minquantity5 { get; set; }
        public decimal? quantityPrice5 { get; set; }
    }

    public class DeleteSkuRelationalRequest
    {
        public string SellerID { set; get; }
        public string SellerSKU { set; get; }
    }
    /// <summary>
    /// ListingID is nullable, so a request may leave it out.
    /// </summary>
    public class SaveListingRemarkRequest
    {
        public int? ListingID { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { set; get; }
    }
    /// <summary>
    /// Inherits PageBaseModelRequest and adds a nullable ListingID filter.
    /// </summary>
    public class AmazonListingRemarkRequest : PageBaseModelRequest
    {
        public int? ListingID { set; get; }

    }

    public class AmazonListingsFollowImportRequest
    {
        public string SellerID { get; set; }

    }

    public class ListingModelRequest
    {
        public string SellerID { get; set; }

        public string SKU { get; set; }
    }

    public class UpdateFlagRequest
    {
        public List<Flag> Flags { get; set; }
    }

    public class AddFlagRequest
    {
        public string FlagName { get; set; }


    }

    /// <summary>
    /// Deletion takes a list of integer flag codes, so several flags can be removed in one request.
    /// </summary>
    public class DelFlagRequest
    {
        public List<int> FlagCode { get; set; }

    }
    public class getProduct_Amazon_Listing_Attr_Request
    {
        /// <summary>
        /// 主SKU
        /// </summary>
        public string SKU { get; set; }

        /// <summary>
        ///  店铺ID
        /// </summary>
        public string SellerID { set; get; }
        /// <summary>
        /// DataType
        /// </summary>
        public string DataType { set; get; }


    }

    /// <summary>
    /// Holds a main image, a swatch and eight other image URL slots, which is fewer than the twelve
    /// PT slots in AmazonListingImg.
    /// </summary>
    public class ListingEditImgSaveRequst
    {
        public string SellerID { set; get; }
        public string SKU { set; get; }
        /// <summary>
        /// 主图
        /// </summary>
        public string MainImageURL { set; get; }
        public string SwatchImageURL { set; get; }
        public string OtherImageURL1 { set; get; }
        public string OtherImageURL2 { set; get; }
        public string OtherImageURL3 { set; get; }
        public string OtherImageURL4 { set; get; }
        public string OtherImageURL5 { set; get; }
        public string OtherImageURL6 { set; get; }
        public string OtherImageURL7 { set; get; }
        public string OtherImageURL8 { set; get; }


    }

    /// <summary>
    /// amazon listing编辑页面—保存价格
    /// </summary>
    public class ListingEditPriceSaveRequst
    {
        /// <summary>
        /// Price and SalePrice are non-nullable, so an absent sale price reads as 0. The sale start
        /// and end dates are strings.
        /// </summary>
        public string SellerID { set; get; }
        public string SKU { set; get; }
        /// <summary>
        /// 标准售价
        /// </summary>
        public decimal Price { get; set; }
        /// <summary>
        /// 促销价格
        /// </summary>
        public decimal SalePrice { get; set; }
        /// <summary>
        /// 促销开始日期
        /// </summary>
        public string SaleStartDate { get; set; }
        /// <summary>
        /// 促销结束日期
        /// </summary>
        public string SaleEndDate { get; set; }
    }

    /// <summary>
    /// IsExists and UseUpshipOrder are ints, not bools, and nothing here limits their values.
    /// </summary>
    public class UploadSKUProductCodeRelationshipRequest
    {
        public int IsExists { set; get; }
        public int UseUpshipOrder { set; get; }
        public string Platform { set; get; }
    }

}
