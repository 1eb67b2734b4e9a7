/*
 * Maps one row of the ShippingMethod table to a flat object through SqlSugar. Each property is
 * tied by SugarColumn to a column whose name may differ in case from the property, as with
 * postcode and Postcode. ID is a database-assigned identity key. The other columns are named for
 * account codes, sender, ship and return addresses, label and form print settings, per-platform
 * carrier names and audit stamps. The empty constructor sets nothing, so a new instance holds 0 in
 * ID and null in every nullable column.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model;

[SugarTable("ShippingMethod")]
public partial class ShippingMethod
{
	public ShippingMethod()
	{
	}

	/// <summary>
	/// This is an identity column: the database supplies the value, so an instance built in code
	/// keeps 0 here until a stored value is read back.
	/// </summary>
	[SugarColumn(ColumnName = "ID", IsPrimaryKey = true,  IsIdentity = true)]
	public int ID { get; set; }

	/// <summary>
	/// C# forbids a member with the same name as its enclosing type, so the property carries a
	/// leading underscore while ColumnName keeps the column name ShippingMethod.
	/// </summary>
	[SugarColumn(ColumnName = "ShippingMethod")]
	public string? _ShippingMethod { get; set; }

	[SugarColumn(ColumnName = "ShippingName")]
	public string? ShippingName { get; set; }

	[SugarColumn(ColumnName = "Usercode")]
	public string? Usercode { get; set; }

	[SugarColumn(ColumnName = "Password")]
	public string? Password { get; set; }

	[SugarColumn(ColumnName = "Token")]
	public string? Token { get; set; }

	[SugarColumn(ColumnName = "SenderName")]
	public string? SenderName { get; set; }

	/// <summary>
	/// From here on, several ColumnName values are lowercase while the properties are PascalCase;
	/// the attribute, not the property name, decides which column is read.
	/// </summary>
	[SugarColumn(ColumnName = "postcode")]
	public string? Postcode { get; set; }

	[SugarColumn(ColumnName = "phone")]
	public string? Phone { get; set; }

	[SugarColumn(ColumnName = "mobile")]
	public string? Mobile { get; set; }

	[SugarColumn(ColumnName = "country")]
	public string? Country { get; set; }

	[SugarColumn(ColumnName = "province")]
	public string? Province { get; set; }

	[SugarColumn(ColumnName = "city")]
	public string? City { get; set; }

	[SugarColumn(ColumnName = "county")]
	public string? County { get; set; }

	[SugarColumn(ColumnName = "company")]
	public string? Company { get; set; }

	[SugarColumn(ColumnName = "street")]
	public string? Street { get; set; }

	[SugarColumn(ColumnName = "email")]
	public string? Email { get; set; }

	[SugarColumn(ColumnName = "customerCode")]
	public string? CustomerCode { get; set; }

	[SugarColumn(ColumnName = "salesmanCode")]
	public string? SalesmanCode { get; set; }

	/// <summary>
	/// IsPrinting is typed string, not bool, so it takes whatever text the column holds. The same
	/// holds for IsgennewLblByReprint and IsNeedReturn, unlike the bool? form flags further down.
	/// </summary>
	[SugarColumn(ColumnName = "IsPrinting")]
	public string? IsPrinting { get; set; }

	[SugarColumn(ColumnName = "ReportFile")]
	public string? ReportFile { get; set; }

	/// <summary>
	/// ReportFileByte is held as a string rather than byte[], as are CustomsFormBytes and
	/// PickingFormBytes, so the mapping moves text for these columns.
	/// </summary>
	[SugarColumn(ColumnName = "ReportFileByte")]
	public string? ReportFileByte { get; set; }

	[SugarColumn(ColumnName = "CarrierName")]
	public string? CarrierName { get; set; }

	[SugarColumn(ColumnName = "Parameter1")]
	public string? Parameter1 { get; set; }

	[SugarColumn(ColumnName = "Parameter2")]
	public string? Parameter2 { get; set; }

	[SugarColumn(ColumnName = "IsgennewLblByReprint")]
	public string? IsgennewLblByReprint { get; set; }

	[SugarColumn(ColumnName = "AliServiceName")]
	public string? AliServiceName { get; set; }

	/// <summary>
	/// Freightdiscount and Fuelsurcharge are nullable decimals; null stays distinct from 0, so a
	/// reader has to decide how to treat a missing value.
	/// </summary>
	[SugarColumn(ColumnName = "Freightdiscount")]
	public decimal? Freightdiscount { get; set; }

	[SugarColumn(ColumnName = "Fuelsurcharge")]
	public decimal? Fuelsurcharge { get; set; }

	[SugarColumn(ColumnName = "TrackingNoPreserved")]
	public string? TrackingNoPreserved { get; set; }

	[SugarColumn(ColumnName = "PaperSize")]
	public string? PaperSize { get; set; }

	[SugarColumn(ColumnName = "AliServiceTrackWebsite")]
	public string? AliServiceTrackWebsite { get; set; }

	[SugarColumn(ColumnName = "PackageCode")]
	public string? PackageCode { get; set; }

	/// <summary>
	/// The Ship block here and the Return block below each hold the same eleven name, company,
	/// address and contact fields, every one its own nullable string with no shared type.
	/// </summary>
	[SugarColumn(ColumnName = "ShipName")]
	public string? ShipName { get; set; }

	[SugarColumn(ColumnName = "ShipCompany")]
	public string? ShipCompany { get; set; }

	[SugarColumn(ColumnName = "ShipCountry")]
	public string? ShipCountry { get; set; }

	[SugarColumn(ColumnName = "ShipProvince")]
	public string? ShipProvince { get; set; }

	[SugarColumn(ColumnName = "ShipCity")]
	public string? ShipCity { get; set; }

	[SugarColumn(ColumnName = "ShipCounty")]
	public string? ShipCounty { get; set; }

	[SugarColumn(ColumnName = "ShipStreet")]
	public string? ShipStreet { get; set; }

	[SugarColumn(ColumnName = "ShipPostCode")]
	public string? ShipPostCode { get; set; }

	[SugarColumn(ColumnName = "ShipMobile")]
	public string? ShipMobile { get; set; }

	[SugarColumn(ColumnName = "ShipPhone")]
	public string? ShipPhone { get; set; }

	[SugarColumn(ColumnName = "ShipEmail")]
	public string? ShipEmail { get; set; }

	[SugarColumn(ColumnName = "ReturnName")]
	public string? ReturnName { get; set; }

	[SugarColumn(ColumnName = "ReturnCompany")]
	public string? ReturnCompany { get; set; }

	[SugarColumn(ColumnName = "ReturnCountry")]
	public string? ReturnCountry { get; set; }

	[SugarColumn(ColumnName = "ReturnProvince")]
	public string? ReturnProvince { get; set; }

	[SugarColumn(ColumnName = "ReturnCity")]
	public string? ReturnCity { get; set; }

	[SugarColumn(ColumnName = "ReturnCounty")]
	public string? ReturnCounty { get; set; }

	[SugarColumn(ColumnName = "ReturnStreet")]
	public string? ReturnStreet { get; set; }

	[SugarColumn(ColumnName = "ReturnPostCode")]
	public string? ReturnPostCode { get; set; }

	[SugarColumn(ColumnName = "ReturnMobile")]
	public string? ReturnMobile { get; set; }

	[SugarColumn(ColumnName = "ReturnPhone")]
	public string? ReturnPhone { get; set; }

	[SugarColumn(ColumnName = "ReturnEmail")]
	public string? ReturnEmail { get; set; }

	[SugarColumn(ColumnName = "LanShouType")]
	public string? LanShouType { get; set; }

	[SugarColumn(ColumnName = "IsNeedReturn")]
	public string? IsNeedReturn { get; set; }

	[SugarColumn(ColumnName = "PrintLableType")]
	public string? PrintLableType { get; set; }

	[SugarColumn(ColumnName = "PrintPaperSize")]
	public string? PrintPaperSize { get; set; }

	/// <summary>
	/// InputDate, UpdateDate and their user IDs are plain nullable columns; nothing in this class
	/// fills them when a row is inserted or updated.
	/// </summary>
	[SugarColumn(ColumnName = "InputDate")]
	public DateTime? InputDate { get; set; }

	[SugarColumn(ColumnName = "InputUserID")]
	public string? InputUserID { get; set; }

	[SugarColumn(ColumnName = "UpdateDate")]
	public DateTime? UpdateDate { get; set; }

	[SugarColumn(ColumnName = "UpdateUserID")]
	public string? UpdateUserID { get; set; }

	/// <summary>
	/// Amazon, eBay and Wish each get a carrier column and an Other column, and Amazon has a
	/// service column too; each is an independent nullable string.
	/// </summary>
	[SugarColumn(ColumnName = "AmazonCarrier")]
	public string? AmazonCarrier { get; set; }

	[SugarColumn(ColumnName = "AmazonCarrierOther")]
	public string? AmazonCarrierOther { get; set; }

	[SugarColumn(ColumnName = "AmazonShippingSrevice")]
	public string? AmazonShippingSrevice { get; set; }

	[SugarColumn(ColumnName = "eBayCarrier")]
	public string? EBayCarrier { get; set; }

	[SugarColumn(ColumnName = "eBayCarrierOther")]
	public string? EBayCarrierOther { get; set; }

	[SugarColumn(ColumnName = "WishCarrier")]
	public string? WishCarrier { get; set; }

	[SugarColumn(ColumnName = "WishCarrierOther")]
	public string? WishCarrierOther { get; set; }

	[SugarColumn(ColumnName = "CusShipAddress")]
	public string? CusShipAddress { get; set; }

	[SugarColumn(ColumnName = "CusReturnAddress")]
	public string? CusReturnAddress { get; set; }

	[SugarColumn(ColumnName = "CusName")]
	public string? CusName { get; set; }

	[SugarColumn(ColumnName = "CusPhone")]
	public string? CusPhone { get; set; }

	[SugarColumn(ColumnName = "CusPostCode")]
	public string? CusPostCode { get; set; }

	[SugarColumn(ColumnName = "AgreementCustomers")]
	public string? AgreementCustomers { get; set; }

	[SugarColumn(ColumnName = "ReportFileImage")]
	public string? ReportFileImage { get; set; }

	[SugarColumn(ColumnName = "CustomsFormCode")]
	public string? CustomsFormCode { get; set; }

	[SugarColumn(ColumnName = "CustomsFormImage")]
	public string? CustomsFormImage { get; set; }

	[SugarColumn(ColumnName = "CustomsFormBytes")]
	public string? CustomsFormBytes { get; set; }

	/// <summary>
	/// IsEnabledCustomsForm is bool?, so a row can hold true, false or null; code that tests it
	/// must handle null, for example by comparing with true.
	/// </summary>
	[SugarColumn(ColumnName = "IsEnabledCustomsForm")]
	public bool? IsEnabledCustomsForm { get; set; }

	[SugarColumn(ColumnName = "PickingFormCode")]
	public string? PickingFormCode { get; set; }

	[SugarColumn(ColumnName = "PickingFormImage")]
	public string? PickingFormImage { get; set; }

	[SugarColumn(ColumnName = "PickingFormBytes")]
	public string? PickingFormBytes { get; set; }

	[SugarColumn(ColumnName = "IsEnabledPickingForm")]
	public bool? IsEnabledPickingForm { get; set; }

	[SugarColumn(ColumnName = "MainFormCode")]
	public string? MainFormCode { get; set; }

	[SugarColumn(ColumnName = "CusPaperSize")]
	public string? CusPaperSize { get; set; }

	[SugarColumn(ColumnName = "AdditionalPrintSKU")]
	public string? AdditionalPrintSKU { get; set; }

	/// <summary>
	/// PeriodicToken and PeriodicExpiresTime are separate nullable columns; this class neither
	/// keeps them in step nor compares the time with the clock.
	/// </summary>
	[SugarColumn(ColumnName = "PeriodicToken")]
	public string? PeriodicToken { get; set; }

	[SugarColumn(ColumnName = "PeriodicExpiresTime")]
	public DateTime? PeriodicExpiresTime { get; set; }

	[SugarColumn(ColumnName = "SoldToAccount")]
	public string? SoldToAccount { get; set; }

	[SugarColumn(ColumnName = "PickUpAccount")]
	public string? PickUpAccount { get; set; }

	[SugarColumn(ColumnName = "ShopifyServiceName")]
	public string? ShopifyServiceName { get; set; }

	[SugarColumn(ColumnName = "ShopifyTrackWebsite")]
	public string? ShopifyTrackWebsite { get; set; }

	[SugarColumn(ColumnName = "synctordertype")]
	public string? Synctordertype { get; set; }

	/// <summary>
	/// BRVatNumber and GBVatNumber are stored as free text, with no format check in this mapping.
	/// </summary>
	[SugarColumn(ColumnName = "BRVatNumber")]
	public string? BRVatNumber { get; set; }

	[SugarColumn(ColumnName = "GBVatNumber")]
	public string? GBVatNumber { get; set; }

	[SugarColumn(ColumnName = "AmazonShippingMethod")]
	public string? AmazonShippingMethod { get; set; }
}
