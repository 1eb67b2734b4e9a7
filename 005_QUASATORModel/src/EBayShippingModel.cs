using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 物流模板表
    /// </summary>
    [SugarTable("eBayShippingModel")]
    public class EBayShippingModel
    {
        /// <summary>
        ///ID
        /// </summary>
        [SugarColumn(ColumnName = "Id", IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }
        /// <summary>
        /// 说明
        /// </summary>
        [SugarColumn(ColumnName = "Notes")]
        public string Notes { get; set; }
        /// <summary>
        /// 是否默认，是否默认，1=默认，0=否
        /// </summary>
        [SugarColumn(ColumnName = "IfDefault")]
        public string IfDefault { get; set; }
        /// <summary>
        /// 是否启用，是否启用，1=启用，0=禁用
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
        /// <summary>
        /// 卖家帐号
        /// </summary>
        [SugarColumn(ColumnName = "SellerId")]
        public string SellerId { get; set; }
        /// <summary>
        /// 站点
        /// </summary>
        [SugarColumn(ColumnName = "SiteId")]
        public string SiteId { get; set; }

        /// <summary>
        /// 添加日期
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 添加人
        /// </summary>
        [SugarColumn(ColumnName = "CreaterUser")]
        public string CreaterUser { get; set; }

        /// <summary>
        /// 发送时间
        /// </summary>
        [SugarColumn(ColumnName = "DispatchTimeMax")]
        public int? DispatchTimeMax { get; set; }

        /// <summary>
        /// 首位主要运送服务的运费
        /// </summary>
        [SugarColumn(ColumnName = "ShippingServiceCost")]
        public decimal? ShippingServiceCost { get; set; }
        /// <summary>
        /// 首位额外采购运费
        /// </summary>
        [SugarColumn(ColumnName = "ShippingAdditionalCost")]
        public decimal? ShippingAdditionalCost { get; set; }
        /// <summary>
        /// 第二运费
        /// </summary>
        [SugarColumn(ColumnName = "ShippingServiceCost1")]
        public decimal? ShippingServiceCost1 { get; set; }
        /// <summary>
        /// 第二运费额外采购运费
        /// </summary>
        [SugarColumn(ColumnName = "ShippingAdditionalCost1")]
        public decimal? ShippingAdditionalCost1 { get; set; }
        /// <summary>
        /// 第三运费
        /// </summary>
        [SugarColumn(ColumnName = "ShippingServiceCost2")]
        public decimal? ShippingServiceCost2 { get; set; }
        /// <summary>
        /// 第三运费额外采购运费
        /// </summary>
        [SugarColumn(ColumnName = "ShippingAdditionalCost2")]
        public decimal? ShippingAdditionalCost2 { get; set; }
        /// <summary>
        /// 主要运送服务运费的币种
        /// </summary>
        [SugarColumn(ColumnName = "ShippingServiceCostCurrencyID")]
        public string ShippingServiceCostCurrencyID { get; set; }

        /// <summary>
        /// 国家
        /// </summary>
        [SugarColumn(ColumnName = "Country")]
        public string Country { get; set; }
        /// <summary>
        /// 地址
        /// </summary>
        [SugarColumn(ColumnName = "Location")]
        public string Location { get; set; }
        /// <summary>
        /// 首选国内运送服务名称
        /// </summary>
        [SugarColumn(ColumnName = "ShippingDetailsID")]
        public string ShippingDetailsID { get; set; }
        /// <summary>
        /// 禁止送达的地区
        /// </summary>
        [SugarColumn(ColumnName = "ExcludeShipToLocation")]
        public string ExcludeShipToLocation { get; set; }
        /// <summary>
        /// 国内运送服务名称
        /// </summary>
        [SugarColumn(ColumnName = "ShippingDetailsID1")]
        public string ShippingDetailsID1 { get; set; }
        /// <summary>
        /// 国内运送服务名称
        /// </summary>
        [SugarColumn(ColumnName = "ShippingDetailsID2")]
        public string ShippingDetailsID2 { get; set; }

        /// <summary>
        /// 首选的国际运送服务名称
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippingService")]
        public string IntlShippingService { get; set; }

        /// <summary>
        /// 国际运送服务名称
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippingService1")]
        public string IntlShippingService1 { get; set; }

        /// <summary>
        /// 国际运送服务名称
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippingService2")]
        public string IntlShippingService2 { get; set; }

        /// <summary>
        /// 首选国际运送服务的运费
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippinglServiceCost")]
        public decimal? IntlShippinglServiceCost { get; set; }
        /// <summary>
        /// 首选国际运费中，额外单位的采购运费
        /// </summary>
        [SugarColumn(ColumnName = "intlShippingAdditionalCost")]
        public decimal? IntlShippingAdditionalCost { get; set; }

        /// <summary>
        /// 国际运费
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippinglServiceCost1")]
        public decimal? IntlShippinglServiceCost1 { get; set; }
        /// <summary>
        /// 国际运费的额外单位运输成本
        /// </summary>
        [SugarColumn(ColumnName = "intlShippingAdditionalCost1")]
        public decimal? IntlShippingAdditionalCost1 { get; set; }
        /// <summary>
        /// 国际运费
        /// </summary>
        [SugarColumn(ColumnName = "IntlShippinglServiceCost2")]
        public decimal? IntlShippinglServiceCost2 { get; set; }
        /// <summary>
        /// 国际运费的额外单位运输成本
        /// </summary>
        [SugarColumn(ColumnName = "intlShippingAdditionalCost2")]
        public decimal? IntlShippingAdditionalCost2 { get; set; }

        /// <summary>
        /// 送达的国际地区
        /// </summary>
        [SugarColumn(ColumnName = "ShipToLocation")]
        public string ShipToLocation { get; set; }
        /// <summary>
        /// 送达的国际地区
        /// </summary>
        [SugarColumn(ColumnName = "ShipToLocation1")]
        public string ShipToLocation1 { get; set; }
        /// <summary>
        /// 送达的国际地区
        /// </summary>
        [SugarColumn(ColumnName = "ShipToLocation2")]
        public string ShipToLocation2 { get; set; }
        /// <summary>
        ///  运输类型
        /// </summary>
        [SugarColumn(ColumnName = "ShippingType")]
        public string ShippingType { get; set; }
        /// <summary>
        /// 是否启用国际全球物流
        /// </summary>
        [SugarColumn(ColumnName = "IsGlobalShipping")]
        public bool? IsGlobalShipping { get; set; }

        /// <summary>
        /// 国内运输免费，免费/不免费
        /// </summary>
        [SugarColumn(ColumnName = "DomesticFreeShipping")]
        public bool? DomesticFreeShipping { get; set; }
        /// <summary>
        /// 国际运输免费，免费/不免费
        /// </summary>
        [SugarColumn(ColumnName = "IntlFreeShipping")]
        public bool? IntlFreeShipping { get; set; }

        /// <summary>
        /// 币种(USD、GBP、EUR、CAD、AUD、CNY)
        /// </summary>
        [SugarColumn(ColumnName = "CurrencyID")]
        public string CurrencyID { get; set; }

        /// <summary>
        /// 发货地邮编
        /// </summary>
        [SugarColumn(ColumnName = "OriginatingPostalCode")]
        public string OriginatingPostalCode { get; set; }

    }
}
