/*
 * Maps each StoreDetail row to one object holding a store code and the sender name, three address
 * lines, city, country code, state or region, postal code and phone number for that store.
 * SqlSugar binds each property to the column named in its attribute, and every text field is a
 * plain string with no length or format rule in this class.
 */
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// 店铺发件人地址信息:StoreDetail
    /// </summary>
    [SugarTable("StoreDetail")]
    public class StoreDetail
    {
        /// <summary>
        /// The database generates Id on insert, so SqlSugar leaves it out of the INSERT. It is not
        /// flagged as primary key, so SqlSugar finds no key on this class, and updates or deletes
        /// by entity need the caller to name the columns to match on.
        /// </summary>
        [SugarColumn(ColumnName = "Id", IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// 店铺编码
        /// </summary>
        [SugarColumn(ColumnName = "StoreCode")]
        public string StoreCode { get; set; }
        /// <summary>
        /// 发件人姓名
        /// </summary>
        [SugarColumn(ColumnName = "AddressName")]
        public string AddressName { get; set; }
        /// <summary>
        /// 地址1
        /// </summary>
        [SugarColumn(ColumnName = "AddressFieldOne")]
        public string AddressFieldOne { get; set; }
        /// <summary>
        /// 地址2
        /// </summary>
        [SugarColumn(ColumnName = "AddressFieldTwo")]
        public string AddressFieldTwo { get; set; }
        /// <summary>
        /// 地址3
        /// </summary>
        [SugarColumn(ColumnName = "AddressFieldThree")]
        public string AddressFieldThree { get; set; }
        /// <summary>
        /// 城市
        /// </summary>
        [SugarColumn(ColumnName = "AddressCity")]
        public string AddressCity { get; set; }
        /// <summary>
        /// 国家code
        /// </summary>
        [SugarColumn(ColumnName = "AddressCountryCode")]
        public string AddressCountryCode { get; set; }
        /// <summary>
        /// 州/地区
        /// </summary>
        [SugarColumn(ColumnName = "AddressStateOrRegion")]
        public string AddressStateOrRegion { get; set; }
        /// <summary>
        /// 邮编
        /// </summary>
        [SugarColumn(ColumnName = "AddressPostalCode")]
        public string AddressPostalCode { get; set; }
        /// <summary>
        /// 发件人联系方式
        /// </summary>
        [SugarColumn(ColumnName = "ContactPhoneNumber")]
        public string ContactPhoneNumber { get; set; }
    }
}
