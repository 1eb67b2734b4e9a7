using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one row of the EUBConfig table holding the sender settings used on the international
    /// postal service's electronic labels. Most address parts come in pairs: an English column and
    /// a CN column for the Chinese text, plus separate code columns for province, city and
    /// district. IsValid is a string holding "1" or "0", not a bool, so comparisons must use the
    /// string values. ShippingMethod selects which of this service's shipping methods the row
    /// applies to.
    /// </summary>
    [SugarTable("EUBConfig")]
    public class EUBConfig
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// CustomerID（美国账户）当LWA授权时，通过美国账户获取CustomerID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 电子面单联系人名称 买家姓名
        /// </summary>
        [SugarColumn(ColumnName = "Contact")]
        public string Contact { get; set; }
        /// <summary>
        /// 电子面单联系人名称(中文)
        /// </summary>
        [SugarColumn(ColumnName = "ContactCN")]
        public string ContactCN { get; set; }
        /// <summary>
        /// 切换为自己的公司
        /// </summary>
        [SugarColumn(ColumnName = "Company")]
        public string Company { get; set; }
        /// <summary>
        /// 切换为自己的公司(中文)
        /// </summary>
        [SugarColumn(ColumnName = "CompanyCN")]
        public string CompanyCN { get; set; }
        /// <summary>
        /// Street字段
        /// </summary>
        [SugarColumn(ColumnName = "Street")]
        public string Street { get; set; }
        /// <summary>
        /// Street字段（中文）
        /// </summary>
        [SugarColumn(ColumnName = "StreetCN")]
        public string StreetCN { get; set; }
        /// <summary>
        /// District字段，当AmazonOrders表中的StateOrRegion为空时使用District
        /// </summary>
        [SugarColumn(ColumnName = "District")]
        public string District { get; set; }
        /// <summary>
        /// District字段（中文）
        /// </summary>
        [SugarColumn(ColumnName = "DistrictCN")]
        public string DistrictCN { get; set; }
        /// <summary>
        /// 区码 使用getDzmdAddressRegulation接口获取
        /// </summary>
        [SugarColumn(ColumnName = "DistrictCode")]
        public string DistrictCode { get; set; }
        /// <summary>
        /// City字段
        /// </summary>
        [SugarColumn(ColumnName = "City")]
        public string City { get; set; }
        /// <summary>
        /// City字段（中文）
        /// </summary>
        [SugarColumn(ColumnName = "CityCN")]
        public string CityCN { get; set; }
        /// <summary>
        /// 市码 使用getDzmdAddressRegulation接口获取
        /// </summary>
        [SugarColumn(ColumnName = "CityCode")]
        public string CityCode { get; set; }
        /// <summary>
        /// 省名称
        /// </summary>
        [SugarColumn(ColumnName = "Province")]
        public string Province { get; set; }
        /// <summary>
        /// 省名称（中文）
        /// </summary>
        [SugarColumn(ColumnName = "ProvinceCN")]
        public string ProvinceCN { get; set; }
        /// <summary>
        /// 省码 使用getDzmdAddressRegulation接口获取
        /// </summary>
        [SugarColumn(ColumnName = "ProvinceCode")]
        public string ProvinceCode { get; set; }
        /// <summary>
        /// 邮编
        /// </summary>
        [SugarColumn(ColumnName = "Postcode")]
        public string Postcode { get; set; }
        /// <summary>
        /// 2位国家代码
        /// </summary>
        [SugarColumn(ColumnName = "CountryCode")]
        public string CountryCode { get; set; }
        /// <summary>
        /// 英文国家名称（必填）	需要和行邮税配置的国家名称一致,纳税人getMailTaxConfigInfo接口中的值
        /// </summary>
        [SugarColumn(ColumnName = "CountryName")]
        public string CountryName { get; set; }
        /// <summary>
        /// 邮箱
        /// </summary>
        [SugarColumn(ColumnName = "Email")]
        public string Email { get; set; }
        /// <summary>
        /// 手机
        /// </summary>
        [SugarColumn(ColumnName = "Mobile")]
        public string Mobile { get; set; }
        /// <summary>
        /// 固定电话
        /// </summary>
        [SugarColumn(ColumnName = "Phone")]
        public string Phone { get; set; }
        /// <summary>
        /// 配货信息录入人
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// 录入时间
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// 配货信息修改人
        /// </summary>
        [SugarColumn(ColumnName = "UpdateUserID")]
        public string UpdateUserID { get; set; }
        /// <summary>
        /// 修改时间
        /// </summary>
        [SugarColumn(ColumnName = "UpdateDate")]
        public DateTime? UpdateDate { get; set; }
        /// <summary>
        /// 是否有效 1为有效 0为无效
        /// </summary>
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }
        /// <summary>
        /// EUB物流方式 EUB纳税订单
        /// </summary>
        [SugarColumn(ColumnName = "ShippingMethod")]
        public string ShippingMethod { get; set; }
    }
}
