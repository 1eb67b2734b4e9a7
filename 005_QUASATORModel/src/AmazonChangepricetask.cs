using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 实体类AmazonChangepricetask (属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("Amazon_ChangePriceTask")]
    public class AmazonChangepricetask
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:卖家MerchantID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:MSKU
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Sku")]
        public string Sku { get; set; }

        /// <summary>
        /// Desc:price
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ListingPrice")]
        public decimal? ListingPrice { get; set; }

        /// <summary>
        /// Desc:库存
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "QuantityAvailable")]
        public int? QuantityAvailable { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "AddUser")]
        public string AddUser { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CheckUserID")]
        public string CheckUserID { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CheckDate")]
        public DateTime? CheckDate { get; set; }

        /// <summary>
        /// Desc:状态 1已上传 0未上传 2结果成功 9修改失败
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }

        /// <summary>
        /// Desc:错误信息
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "ErrorMessage")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Desc:纪录了修改价格时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "RecordID")]
        public Guid? RecordID { get; set; }

        /// <summary>
        /// Desc:修改价格前的价格
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OldPrice")]
        public decimal? OldPrice { get; set; }

        /// <summary>
        /// Desc:修改价格前的库存
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "OldQuantity")]
        public int? OldQuantity { get; set; }

        /// <summary>
        /// Desc:序列
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "FeedSubmissionId")]
        public string FeedSubmissionId { get; set; }

        /// <summary>
        /// Desc:提交价格生效时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "EffectTime")]
        public DateTime? EffectTime { get; set; }

        /// <summary>
        /// Desc:sale price
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SalePrice")]
        public decimal? SalePrice { get; set; }

        /// <summary>
        /// Desc:Sale Start Date
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SaleStartDate")]
        public DateTime? SaleStartDate { get; set; }

        /// <summary>
        /// Desc:Sale End Date
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SaleEndDate")]
        public DateTime? SaleEndDate { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "DataType")]
        public string DataType { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MinPrice")]
        public decimal? MinPrice { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MaxPrice")]
        public decimal? MaxPrice { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "BusinessPrice")]
        public decimal? BusinessPrice { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "quantityPriceType")]
        public string QuantityPriceType { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "minquantity1")]
        public int? Minquantity1 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "quantityPrice1")]
        public decimal? QuantityPrice1 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "minquantity2")]
        public int? Minquantity2 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "quantityPrice2")]
        public decimal? QuantityPrice2 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "minquantity3")]
        public int? Minquantity3 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "quantityPrice3")]
        public decimal? QuantityPrice3 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "minquantity4")]
        public int? Minquantity4 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "quantityPrice4")]
        public decimal? QuantityPrice4 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "minquantity5")]
        public int? Minquantity5 { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "quantityPrice5")]
        public decimal? QuantityPrice5 { get; set; }

    }
}
