using System;
namespace QUASATOR.Model.Jalvavia
{
	/// <summary>
	/// 沃尔玛货品库存
	/// </summary>
	public class Jalvavia_WFSInventory
	{
		/// <summary>
		/// Holds one stock row per seller and item, with both an available-to-sell count and an
		/// on-hand count.
		/// </summary>
		public Jalvavia_WFSInventory()
		{}
		#region Model
		private int _ID;
		private string _SellerID;
		private string _Wpid;
		private string _Upc;
		private string _Sku;
		private DateTime? _ModifiedDate;
		/// <summary>
		/// The two quantities are nullable, so a null count means "not reported", which is distinct
		/// from a real zero.
		/// </summary>
		private int? _AvailToSellQty;
		private int? _OnHandQty;
		/// <summary>
		/// This is stored as free text, not an enum, so values are compared as strings.
		/// </summary>
		private string _ShipNodeType;
		private DateTime? _CInputDate;
		private DateTime? _UpdateTime;
		private string _Updater;
		private string _InputUser;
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
		/// jalvavia产品标识符
		/// </summary>
		public string Wpid
		{
			set{ _Wpid=value;}
			get{return _Wpid;}
		}
		/// <summary>
		/// 全球贸易项目 (ITEM) 号码 (GTIN)
		/// </summary>
		public string Upc
		{
			set{ _Upc=value;}
			get{return _Upc;}
		}
		/// <summary>
		/// UPC 相关联的货品编号
		/// </summary>
		public string Sku
		{
			set{ _Sku=value;}
			get{return _Sku;}
		}
		/// <summary>
		/// 履行中心上次修改时间（沃尔玛配送中心上次修改时间）
		/// </summary>
		public DateTime? ModifiedDate
		{
			set{ _ModifiedDate=value;}
			get{return _ModifiedDate;}
		}
		/// <summary>
		/// 可销售编号
		/// </summary>
		public int? AvailToSellQty
		{
			set{ _AvailToSellQty=value;}
			get{return _AvailToSellQty;}
		}
		/// <summary>
		/// 沃尔玛配送中心内数量
		/// </summary>
		public int? OnHandQty
		{
			set{ _OnHandQty=value;}
			get{return _OnHandQty;}
		}
		/// <summary>
		/// 发货类型
		/// </summary>
		public string ShipNodeType
		{
			set{ _ShipNodeType=value;}
			get{return _ShipNodeType;}
		}
		/// <summary>
		/// 创建时间
		/// </summary>
		public DateTime? CInputDate
		{
			set{ _CInputDate=value;}
			get{return _CInputDate;}
		}
		/// <summary>
		/// 修改时间
		/// </summary>
		public DateTime? UpdateTime
		{
			set{ _UpdateTime=value;}
			get{return _UpdateTime;}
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
		/// 产生库存的操作人员
		/// </summary>
		public string InputUser
		{
			set{ _InputUser=value;}
			get{return _InputUser;}
		}
		#endregion Model

	}
}
