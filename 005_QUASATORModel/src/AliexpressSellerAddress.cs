using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps seller shipping or return addresses to Aliexpress_SellerAddress. Unlike the other
    /// tables, the column names here are lower camelCase, so the ColumnName values must match the
    /// database exactly and must not be renamed together with the properties. The address has
    /// several levels: country, province (level 2), city (level 4), county (level 5) and street
    /// (level 6). AddressId is a non-nullable long, so a row loaded with a NULL in that column
    /// would fail to map, and a new row that is never given a value is written as 0. IsDefault,
    /// IsNeedToUpdate and the two Cur...Selected flags are all bool?, so null stands apart from
    /// both true and false. Postcode and TrademanageId are strings, which keeps any leading zeros.
    /// </summary>
    [SugarTable("Aliexpress_SellerAddress")]
    public class AliexpressSelleraddress
    {
        /// <summary>
        /// Desc:自增ID 
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:erp店铺账号
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:四级地址:杭州市
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "city")]
        public string City { get; set; }

        /// <summary>
        /// Desc:国家:CN
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "country")]
        public string Country { get; set; }

        /// <summary>
        /// Desc:email
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "email")]
        public string Email { get; set; }

        /// <summary>
        /// Desc:fax
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "fax")]
        public string Fax { get; set; }

        /// <summary>
        /// Desc:SELLER
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "memberType")]
        public string MemberType { get; set; }

        /// <summary>
        /// Desc:mobile
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "mobile")]
        public string Mobile { get; set; }

        /// <summary>
        /// Desc:姓名
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Desc:电话
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "phone")]
        public string Phone { get; set; }

        /// <summary>
        /// Desc:1133
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "postcode")]
        public string Postcode { get; set; }

        /// <summary>
        /// Desc:二级地址:浙江省
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "province")]
        public string Province { get; set; }

        /// <summary>
        /// Desc:地址
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "streetAddress")]
        public string StreetAddress { get; set; }

        /// <summary>
        /// Desc:0
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "trademanageId")]
        public string TrademanageId { get; set; }

        /// <summary>
        /// Desc:五级地址：余杭区
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "county")]
        public string County { get; set; }

        /// <summary>
        /// Desc:六级地址：五常大道
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "street")]
        public string Street { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "addressId")]
        public long AddressId { get; set; }

        /// <summary>
        /// Desc:是否需要更新
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "isNeedToUpdate")]
        public bool? IsNeedToUpdate { get; set; }

        /// <summary>
        /// Desc:是否默认
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "isDefault")]
        public bool? IsDefault { get; set; }

        /// <summary>
        /// Desc:更新时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// Desc:CurENSelected
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CurENSelected")]
        public bool? CurENSelected { get; set; }

        /// <summary>
        /// Desc:CurCNSelected
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CurCNSelected")]
        public bool? CurCNSelected { get; set; }

        /// <summary>
        /// Desc:状态
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }

    }
}
