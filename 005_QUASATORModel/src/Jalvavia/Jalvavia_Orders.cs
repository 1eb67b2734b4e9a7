/*
 * Plain data record for one Jalvavia order: order identity, buyer, shipping address, ship node,
 * total amount and audit fields. Every public property reads and writes its own private backing
 * field with no checks, so values are stored exactly as assigned and nothing ties related fields
 * together.
 */
using System;
namespace QUASATOR.Model.Jalvavia
{
	/// <summary>
	/// 沃尔玛 订单 
	/// </summary>
	public class Jalvavia_Orders
	{
		/// <summary>
		/// Does nothing beyond field defaults: ID starts at 0, strings start null and every
		/// nullable date or amount starts without a value.
		/// </summary>
		public Jalvavia_Orders()
		{}
		#region Model
		/// <summary>
		/// Each backing field is reached only through its matching property; the int _ID can never
		/// be null, unlike the string and nullable fields.
		/// </summary>
		private int _ID;
		private string _SellerID;
		private string _PurchaseOrderId;
		private string _CustomerOrderId;
		private string _CustomerEmailId;
		private string _OrderType;
		private string _OriginalCustomerOrderID;
		/// <summary>
		/// Nullable, so a missing order date stays distinct from a real date; code reading
		/// OrderDate has to handle HasValue being false.
		/// </summary>
		private DateTime? _OrderDate;
		private string _BuyerId;
		private string _ShippingPhone;
		private DateTime? _EstimatedDeliveryDate;
		private DateTime? _EstimatedShipDate;
		private string _MethodCode;
		private string _ShippingName;
		private string _ShippingAddress1;
		private string _ShippingAddress2;
		private string _ShippingCity;
		private string _ShippingState;
		private string _ShippingPostalCode;
		private string _ShippingCountry;
		private string _ShipNode_Type;
		private string _ShipNode_Name;
		private string _ShipNode_Id;
		/// <summary>
		/// TotalAmount is stored apart from _CurrencyUnit, so setting one leaves the other
		/// unchanged and nothing here checks that they match.
		/// </summary>
		private decimal? _TotalAmount;
		private string _CurrencyUnit;
		private DateTime? _CInputDate;
		private string _Updater;
		private DateTime? _UpdateTime;
		/// <summary>
		/// Record identifier; an unassigned value reads as 0.
		/// </summary>
		public int ID
		{
			set{ _ID=value;}
			get{return _ID;}
		}
		/// <summary>
		/// 卖家编号
		/// </summary>
		public string SellerID
		{
			set{ _SellerID=value;}
			get{return _SellerID;}
		}
		/// <summary>
		/// 采购订单id
		/// </summary>
		public string PurchaseOrderId
		{
			set{ _PurchaseOrderId=value;}
			get{return _PurchaseOrderId;}
		}
        /// <summary>
		/// 客人订单号
		/// </summary>
		public string CustomerOrderId
		{
			set{ _CustomerOrderId=value;}
			get{return _CustomerOrderId;}
		}
		/// <summary>
		/// 客户邮箱
		/// </summary>
		public string CustomerEmailId
		{
			set{ _CustomerEmailId=value;}
			get{return _CustomerEmailId;}
		}
		/// <summary>
		/// 订单类型
		/// </summary>
		public string OrderType
		{
			set{ _OrderType=value;}
			get{return _OrderType;}
		}
		/// <summary>
		/// 原始客户订单ID
		/// </summary>
		public string OriginalCustomerOrderID
		{
			set{ _OriginalCustomerOrderID=value;}
			get{return _OriginalCustomerOrderID;}
		}
		/// <summary>
		/// 下单日期
		/// </summary>
		public DateTime? OrderDate
		{
			set{ _OrderDate=value;}
			get{return _OrderDate;}
		}
		/// <summary>
		/// 买家Id
		/// </summary>
		public string BuyerId
		{
			set{ _BuyerId=value;}
			get{return _BuyerId;}
		}
        /// <summary>
		/// 收件人电话
		/// </summary>
		public string ShippingPhone
		{
			set{ _ShippingPhone=value;}
			get{return _ShippingPhone;}
		}
		/// <summary>
		/// 预计送达时间：从如下订单生成时：
		///创建时间 + 1天（如果规定时间后拆分成两个子订单，将会分别给出）
		/// </summary>
		public DateTime? EstimatedDeliveryDate
		{
			// Setter keeps whatever date is given; the estimate rule in the summary above is not
			// applied here.
			set{ _EstimatedDeliveryDate=value;}
			get{return _EstimatedDeliveryDate;}
		}
		/// <summary>
		/// 预计发货日期：从如下订单生成时：创建时间 + 1天（如果规定时间后拆分成两个子订单，将会分别给出）
		/// </summary>
		public DateTime? EstimatedShipDate
		{
			set{ _EstimatedShipDate=value;}
			get{return _EstimatedShipDate;}
		}
		/// <summary>
		/// 物流方式
		/// </summary>
		public string MethodCode
		{
			set{ _MethodCode=value;}
			get{return _MethodCode;}
		}
		/// <summary>
		/// 收件人
		/// </summary>
		public string ShippingName
		{
			set{ _ShippingName=value;}
			get{return _ShippingName;}
		}
		/// <summary>
		/// 收件人地址
		/// </summary>
		public string ShippingAddress1
		{
			set{ _ShippingAddress1=value;}
			get{return _ShippingAddress1;}
		}
		/// <summary>
		/// Second address line, kept separate from ShippingAddress1 and free to stay null.
		/// </summary>
		public string ShippingAddress2
		{
			set{ _ShippingAddress2=value;}
			get{return _ShippingAddress2;}
		}
		/// <summary>
		/// 收件人地址的城市
		/// </summary>
		public string ShippingCity
		{
			set{ _ShippingCity=value;}
			get{return _ShippingCity;}
		}
		/// <summary>
		/// 收件人地址的城市的州
		/// </summary>
		public string ShippingState
		{
			set{ _ShippingState=value;}
			get{return _ShippingState;}
		}
		/// <summary>
		/// 收件人的城市的州的邮政编码
		/// </summary>
		public string ShippingPostalCode
		{
			set{ _ShippingPostalCode=value;}
			get{return _ShippingPostalCode;}
		}
		/// <summary>
		/// 收件人的城市的国家代码
		/// </summary>
		public string ShippingCountry
		{
			set{ _ShippingCountry=value;}
			get{return _ShippingCountry;}
		}
		/// <summary>
		/// 知道订单发起卖家信息
		/// </summary>
		public string ShipNode_Type
		{
			// ShipNode_Type, ShipNode_Name and ShipNode_Id are independent strings; the dependency
			// described in their summaries is not enforced by these setters.
			set{ _ShipNode_Type=value;}
			get{return _ShipNode_Type;}
		}
		/// <summary>
		/// 如果 sellerType 则为 SellerName，否则为仅履行中心 ID
		/// </summary>
		public string ShipNode_Name
		{
			set{ _ShipNode_Name=value;}
			get{return _ShipNode_Name;}
		}
		/// <summary>
		/// 履行中心 ID。如果发起订单的 ShipNode 类型为“WFS”，或者如果 ShipNode 类型为“SellerFulfillment”，则仅限卖家 ID。
		/// </summary>
		public string ShipNode_Id
		{
			set{ _ShipNode_Id=value;}
			get{return _ShipNode_Id;}
		}
		/// <summary>
		/// 货币金额
		/// </summary>
		public decimal? TotalAmount
		{
			set{ _TotalAmount=value;}
			get{return _TotalAmount;}
		}
        /// <summary>
		/// 货币的币种
		/// </summary>
		public string CurrencyUnit
		{
			set{ _CurrencyUnit=value;}
			get{return _CurrencyUnit;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CInputDate
		{
			// CInputDate, Updater and UpdateTime are audit fields that nothing here stamps
			// automatically, so each stays null until assigned.
			set{ _CInputDate=value;}
			get{return _CInputDate;}
		}
		/// <summary>
		/// 修改人
		/// </summary>
		public string Updater
		{
			set{ _Updater=value;}
			get{return _Updater;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime? UpdateTime
		{
			set{ _UpdateTime=value;}
			get{return _UpdateTime;}
		}
		#endregion Model

	}
}
