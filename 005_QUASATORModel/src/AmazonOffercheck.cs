using System;
using SqlSugar;

///<summary>
///表Amazon_OfferCheck
///</summary>
namespace QUASATOR.Model
{
    /// <summary>
    /// One row per offer check, with a nullable identity ID as key. Nothing here stops the same SKU
    /// and ASIN from being checked more than once.
    /// </summary>
    [SugarTable("Amazon_OfferCheck")]
    public class AmazonOffercheck
    {

        /// <summary>
        /// Desc:主键ID自增包含别名和数据库映射属性
        /// Default:
        /// Nullable:False
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:接口访问日志编号GUID
        /// Default:
        /// Nullable:True
        /// </summary>      
        [SugarColumn(ColumnName = "LogID")]
        public string LogID { get; set; }

        /// <summary>
        /// Desc:店铺名称
        /// Default:
        /// Nullable:True
        /// </summary>      
        [SugarColumn(ColumnName = "sellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:MSKU,品专
        /// Default:
        /// Nullable:True
        /// </summary>      
        [SugarColumn(ColumnName = "sku")]
        public string Sku { get; set; }

        /// <summary>
        /// Desc:SkuASIN
        /// Default:
        /// Nullable:True
        /// </summary>      
        [SugarColumn(ColumnName = "asin")]
        public string Asin { get; set; }

        /// <summary>
        /// Desc:getItemOffers接口数据BuyBox价格
        /// Default:
        /// Nullable:True
        /// </summary>      
        [SugarColumn(ColumnName = "buyboxprice")]
        public decimal? Buyboxprice { get; set; }

        /// <summary>
        /// Desc:是否属于acc
        /// Default:
        /// Nullable:True
        /// </summary>      
        [SugarColumn(ColumnName = "belongsToRequester")]
        public bool? BelongsToRequester { get; set; }

        /// <summary>
        /// Desc:数量
        /// Default:
        /// Nullable:True
        /// </summary>      
        [SugarColumn(ColumnName = "offerCount")]
        public int? OfferCount { get; set; }

        /// <summary>
        /// Desc:备注说明
        /// Default:
        /// Nullable:True
        /// </summary>      
        [SugarColumn(ColumnName = "remark")]
        public string Remark { get; set; }
    }
}
