/*
 * Maps one row of the Shipstation_OrderItems table. It holds an identity id plus an order line's
 * order and item ids, SKU, name, image link, value, units, quantity, prices, tax, shipping amount,
 * warehouse location, product data, and create and modify times. Every column except the key is
 * nullable.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model;

/// <summary>
///追踪单号订单明细
/// </summary>
[SugarTable("Shipstation_OrderItems")]
public partial class ShipstationOrderitems
{
	public ShipstationOrderitems()
	{
	}

	[SugarColumn(ColumnName = "id", IsPrimaryKey = true,  IsIdentity = true)]
	public int Id { get; set; }

	[SugarColumn(ColumnName = "orderId")]
	public string? OrderId { get; set; }

	[SugarColumn(ColumnName = "orderNumber")]
	public string? OrderNumber { get; set; }

	[SugarColumn(ColumnName = "orderItemId")]
	public string? OrderItemId { get; set; }

	[SugarColumn(ColumnName = "lineItemKey")]
	public string? LineItemKey { get; set; }

	[SugarColumn(ColumnName = "sku")]
	public string? Sku { get; set; }

	[SugarColumn(ColumnName = "name")]
	public string? Name { get; set; }

	[SugarColumn(ColumnName = "imageUrl")]
	public string? ImageUrl { get; set; }

	/// <summary>
	/// Value, UnitPrice, TaxAmount and ShippingAmount are separate nullable decimals; nothing here
	/// derives one from another, such as Value from Quantity times UnitPrice.
	/// </summary>
	[SugarColumn(ColumnName = "value")]
	public decimal? Value { get; set; }

	/// <summary>
	/// Units is text while WeightUnits is int?, so the two are read differently and are not
	/// interchangeable.
	/// </summary>
	[SugarColumn(ColumnName = "units")]
	public string? Units { get; set; }

	[SugarColumn(ColumnName = "WeightUnits")]
	public int? WeightUnits { get; set; }

	[SugarColumn(ColumnName = "quantity")]
	public int? Quantity { get; set; }

	[SugarColumn(ColumnName = "unitPrice")]
	public decimal? UnitPrice { get; set; }

	[SugarColumn(ColumnName = "taxAmount")]
	public decimal? TaxAmount { get; set; }

	[SugarColumn(ColumnName = "shippingAmount")]
	public decimal? ShippingAmount { get; set; }

	[SugarColumn(ColumnName = "warehouseLocation")]
	public string? WarehouseLocation { get; set; }

	[SugarColumn(ColumnName = "productId")]
	public string? ProductId { get; set; }

	[SugarColumn(ColumnName = "fulfillmentSku")]
	public string? FulfillmentSku { get; set; }

	[SugarColumn(ColumnName = "adjustment")]
	public bool? Adjustment { get; set; }

	[SugarColumn(ColumnName = "upc")]
	public string? Upc { get; set; }

	[SugarColumn(ColumnName = "createDate")]
	public DateTime? CreateDate { get; set; }

	[SugarColumn(ColumnName = "modifyDate")]
	public DateTime? ModifyDate { get; set; }
}
