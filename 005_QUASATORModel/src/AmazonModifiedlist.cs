using System;
using SqlSugar;
namespace QUASATOR.Model
{
    ///<summary>
    ///亚马逊商品调价表
    ///</summary>
    [SugarTable("Amazon_ModifiedList")]
    public class AmazonModifiedlist
    {
           /// <summary>
           /// Empty constructor. MaxSellingPrice and MinSellingPrice are non-nullable decimals, so
           /// an unset limit is 0. Map is nullable and stays null when unset. Code that reads these
           /// limits must tell a 0 limit apart from a real one. Fba and SellingVenue are "Y"/"N"
           /// strings, not booleans, and can be null.
           /// </summary>
           public AmazonModifiedlist(){


           }

            /// <summary>
            /// Maps the lowercase "id" column as an identity key assigned by the database. Several
            /// column names here are camelCase or lowercase, while the property names are
            /// PascalCase. The ColumnName value, not the property name, decides the column, so edit
            /// those strings with care.
            /// </summary>
            [SugarColumn(ColumnName="id" ,IsPrimaryKey = true, IsIdentity = true)]
             public int Id { get; set; }

            /// <summary>
            /// Desc:商户编号
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="sellerID")]
            public string SellerID { get; set; }

            /// <summary>
            /// Desc:SKU编号
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="sku")]
            public string Sku { get; set; }

            /// <summary>
            /// Desc:ASIN编号
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="asin")]
            public string Asin { get; set; }

            /// <summary>
            /// Desc:最高限价 默认值 0.0
            /// Default:
            /// Nullable:False
            /// </summary>           
            [SugarColumn(ColumnName="maxSellingPrice")]
            public decimal MaxSellingPrice { get; set; }

            /// <summary>
            /// Desc:最低限价 默认值0.0
            /// Default:
            /// Nullable:False
            /// </summary>           
            [SugarColumn(ColumnName="minSellingPrice")]
            public decimal MinSellingPrice { get; set; }

            /// <summary>
            /// Desc:MAP 默认值0.0
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="map")]
            public decimal? Map { get; set; }

            /// <summary>
            /// Desc:库存数量
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="quantity")]
            public int? Quantity { get; set; }

            /// <summary>
            /// Desc:Y表示在FBA，N表示在FBM
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="fba")]
            public string Fba { get; set; }

            /// <summary>
            /// Desc:Y表示在Amazon，N表示不在
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="SellingVenue")]
            public string SellingVenue { get; set; }

            /// <summary>
            /// Desc:运费
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="Shippingfee")]
            public decimal? Shippingfee { get; set; }

            /// <summary>
            /// Desc:货币
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="Currency")]
            public string Currency { get; set; }

            /// <summary>
            /// Desc:操作人
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="Updater")]
            public string Updater { get; set; }

            /// <summary>
            /// Desc:最近修改日期
            /// Default:CURRENT_TIMESTAMP
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="lastUpdateTime")]
            public DateTime? LastUpdateTime { get; set; }

            /// <summary>
            /// Desc:无变化遍历的次数
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="NoIncreaseTime")]
            public DateTime? NoIncreaseTime { get; set; }

            /// <summary>
            /// Desc:开启自动绑定
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="Binding")]
            public string Binding { get; set; }

            /// <summary>
            /// Desc:组名
            /// Default:
            /// Nullable:True
            /// </summary>           
            [SugarColumn(ColumnName="ProductGroup")]
            public string ProductGroup { get; set; }
    }
}
