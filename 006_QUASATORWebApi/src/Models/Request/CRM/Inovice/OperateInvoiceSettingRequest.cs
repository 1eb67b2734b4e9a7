/*
 * Carries one seller's invoice settings, with OperateType choosing the action: company and address
 * details, VAT number and rate, optional logo bytes and a set of text fields. Model validation
 * rejects the request when the seller, company name, first address line, VAT rate or postal code
 * is missing. The StringLength attributes cap the lengths of the address, contact and VAT number
 * fields. VATRate is nullable so that Required can tell an omitted rate apart from a rate of zero.
 */
using QUASATOR.Model.Enum.AmazonPPC;
using System;
using System.ComponentModel.DataAnnotations;
 

namespace QUASATOR.WebApi.Models.Request.CRM.Inovice
{
    /// <summary>
    /// OperateInvoiceSetting
    /// </summary>
    public class OperateInvoiceSettingRequest : BaseRequest
    {
        /// <summary>
        /// Selects the action the handler takes with these settings; no attribute validates it
        /// here.
        /// </summary>
        public OperateTypeEnum OperateType { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary>
        [Required(ErrorMessage = "店铺不能为空!")]
        public string SellerID { get; set; }

        /// <summary>
        /// 流水号
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 公司名称
        /// </summary>
        [Required(ErrorMessage = "公司名称不能为空!")]
        public string CompanyName { get; set; }

        /// <summary>
        /// VAT模板
        /// </summary>
        public string VATTemplate { get; set; }

        /// <summary>
        /// 一般模板
        /// </summary>
        public string NormalTemplate { get; set; }

        /// <summary>
        /// 地址1
        /// </summary>
        [Required(ErrorMessage = "地址1不能为空!")]
        [StringLength(100, ErrorMessage = "Address1不能长于100")]
        public string Address1 { get; set; }

        /// <summary>
        /// 地址2
        /// </summary>
        [StringLength(100, ErrorMessage = "Address2不能长于100")]
        public string Address2 { get; set; }

        /// <summary>
        /// 城市
        /// </summary>
        [StringLength(100, ErrorMessage = "城市名称不能长于50")]
        public string City { get; set; }

        /// <summary>
        /// 州省
        /// </summary>
        [StringLength(100, ErrorMessage = "州省名称不能长于50")]
        public string State { get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        [StringLength(100, ErrorMessage = "国家名称不能长于100")]
        public string Country { get; set; }

        /// <summary>
        /// 联系电话
        /// </summary>
        [StringLength(50, ErrorMessage = "国家名称不能长于100")]
        public string Tel { get; set; }

        /// <summary>
        /// 邮箱
        /// </summary>
        [StringLength(50, ErrorMessage = "邮编不能长于50")]
        public string Email { get; set; }

        /// <summary>
        /// VAT税号
        /// </summary>
        [StringLength(50, ErrorMessage = "Vat税号不能长于50")]
        public string VATNumber { get; set; }

        /// <summary>
        /// VAT税率（例如：得是20%，就填写20）
        /// </summary>
        [Required(ErrorMessage = "Vat税率不能为空!")]
        public decimal? VATRate { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 更新人
        /// </summary>
        public string UpdateUserID { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// Logo as raw bytes; JSON serializers commonly read a byte array from a base64 string, so
        /// a client sends the image encoded that way.
        /// </summary>
        public byte[] LogoImage { get; set; }

        /// <summary>
        /// INVOICE through GrandTotal are plain strings with no attributes, so each may be null or
        /// empty and no length limit applies.
        /// </summary>
        public string INVOICE { get; set; }

        public string VAT { get; set; }

        public string InvoiceNumber { get; set; }

        public string Date { get; set; }

        public string BillTo { get; set; }

        public string Description { get; set; }

        /// <summary>
        /// Quantity, Price and the amounts that follow are strings, so they arrive unparsed and the
        /// request accepts any text format for them.
        /// </summary>
        public string Quantity { get; set; }

        public string Price { get; set; }

        public string Shipping { get; set; }

        public string Amount { get; set; }

        public string PurchaseExVAT { get; set; }

        public string ShippingExVAT { get; set; }

        public string Purchase { get; set; }

        public string VATTotal { get; set; }

        public string GrandTotal { get; set; }

        /// <summary>
        /// Postal code is required but, unlike the address fields above, has no length cap.
        /// </summary>
        [Required(ErrorMessage = "邮编不能为空!")]
        public string PostalCode { get; set; }

        /// <summary>
        /// CurrencySymbol and the Title properties below are optional strings with no length
        /// limits, so any of them may be null.
        /// </summary>
        public string CurrencySymbol { get; set; }

        public string VATNumberTitle { get; set; }

        public string UnitPriceExclVATTitle { get; set; }

        public string UnitPriceInclVATTitle { get; set; }

        public string VATRateTitle { get; set; }

        public string SubTotalInclVATTitle { get; set; }

        public string SubTotalExclVATTitle { get; set; }

        public string VATSubTotalTitle { get; set; }

        public string OrderDateTitle { get; set; }

        public string OrderNoTitle { get; set; }

        public string InvDateTitle { get; set; }

        public string DeliveryTitle { get; set; }

        public string ShippingChargeTitle { get; set; }

        public string GiftWrapTitle { get; set; }

        public string PromotionsTitle { get; set; }
    }
}
