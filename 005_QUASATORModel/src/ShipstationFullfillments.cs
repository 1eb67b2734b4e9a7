/*
 * Maps one row of the Shipstation_fullfillments table to an object. The SugarTable attribute
 * supplies the table name, since the class name differs from it. A row holds a fulfillment's ids,
 * tracking number, dates, carrier and service codes, fee, void and notification state, and a
 * ship-to address. Every column except the identity key is nullable, so a row that lacks any of
 * them maps to null rather than a default.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model;

/// <summary>
///追踪单号履行信息(平台延迟发货订单物流信息)
/// </summary>
[SugarTable("Shipstation_fullfillments")]
public partial class ShipstationFullfillments
{
	public ShipstationFullfillments()
	{
	}

	/// <summary>
	/// id is the identity key; the database assigns it, and a new object holds 0 until the stored
	/// value is read.
	/// </summary>
	[SugarColumn(ColumnName = "id", IsPrimaryKey = true,  IsIdentity = true)]
	public int Id { get; set; }

	[SugarColumn(ColumnName = "AccountID")]
	public string? AccountID { get; set; }

	[SugarColumn(ColumnName = "fulfillmentId")]
	public string? FulfillmentId { get; set; }

	[SugarColumn(ColumnName = "orderId")]
	public string? OrderId { get; set; }

	[SugarColumn(ColumnName = "orderNumber")]
	public string? OrderNumber { get; set; }

	[SugarColumn(ColumnName = "userId")]
	public string? UserId { get; set; }

	[SugarColumn(ColumnName = "customerEmail")]
	public string? CustomerEmail { get; set; }

	[SugarColumn(ColumnName = "trackingNumber")]
	public string? TrackingNumber { get; set; }

	[SugarColumn(ColumnName = "createDate")]
	public DateTime? CreateDate { get; set; }

	[SugarColumn(ColumnName = "shipDate")]
	public DateTime? ShipDate { get; set; }

	[SugarColumn(ColumnName = "voidDate")]
	public DateTime? VoidDate { get; set; }

	[SugarColumn(ColumnName = "deliveryDate")]
	public DateTime? DeliveryDate { get; set; }

	[SugarColumn(ColumnName = "carrierCode")]
	public string? CarrierCode { get; set; }

	[SugarColumn(ColumnName = "fulfillmentProviderCode")]
	public string? FulfillmentProviderCode { get; set; }

	[SugarColumn(ColumnName = "fulfillmentServiceCode")]
	public string? FulfillmentServiceCode { get; set; }

	[SugarColumn(ColumnName = "fulfillmentFee")]
	public decimal? FulfillmentFee { get; set; }

	/// <summary>
	/// VoidRequested, Voided and MarketplaceNotified are bool? and so have three states. Null is
	/// not the same as false, so tests should compare explicitly with true or false.
	/// </summary>
	[SugarColumn(ColumnName = "voidRequested")]
	public bool? VoidRequested { get; set; }

	[SugarColumn(ColumnName = "voided")]
	public bool? Voided { get; set; }

	[SugarColumn(ColumnName = "marketplaceNotified")]
	public bool? MarketplaceNotified { get; set; }

	/// <summary>
	/// NotifyErrorMessage is independent text; nothing here ties it to MarketplaceNotified.
	/// </summary>
	[SugarColumn(ColumnName = "notifyErrorMessage")]
	public string? NotifyErrorMessage { get; set; }

	[SugarColumn(ColumnName = "shipname")]
	public string? Shipname { get; set; }

	[SugarColumn(ColumnName = "shipcompany")]
	public string? Shipcompany { get; set; }

	[SugarColumn(ColumnName = "shipstreet1")]
	public string? Shipstreet1 { get; set; }

	[SugarColumn(ColumnName = "shipstreet2")]
	public string? Shipstreet2 { get; set; }

	[SugarColumn(ColumnName = "shipstreet3")]
	public string? Shipstreet3 { get; set; }

	[SugarColumn(ColumnName = "shipcity")]
	public string? Shipcity { get; set; }

	[SugarColumn(ColumnName = "shipstate")]
	public string? Shipstate { get; set; }

	[SugarColumn(ColumnName = "shippostalCode")]
	public string? ShippostalCode { get; set; }

	[SugarColumn(ColumnName = "shipcountry")]
	public string? Shipcountry { get; set; }

	[SugarColumn(ColumnName = "shipphone")]
	public string? Shipphone { get; set; }

	[SugarColumn(ColumnName = "shipresidential")]
	public bool? Shipresidential { get; set; }

	/// <summary>
	/// ShipaddressVerified is a string, while Shipresidential above is bool?, so the two flags are
	/// read differently.
	/// </summary>
	[SugarColumn(ColumnName = "shipaddressVerified")]
	public string? ShipaddressVerified { get; set; }
}
