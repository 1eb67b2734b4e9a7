using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 实体类AmazonChangepricelog (属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [SugarTable("Amazon_ChangePriceLog")]
    public class AmazonChangepricelog
    {
        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:SellerID
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:总sku
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "TotalCount")]
        public int? TotalCount { get; set; }

        /// <summary>
        /// Desc:最新更新时间
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// Desc:上次更新人
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Updater")]
        public string Updater { get; set; }

        /// <summary>
        /// Desc:状态 submitted  未刷新
        
        /// Default:
        /// Nullable:
        /// </summary>           
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "LastReadTime")]
        public DateTime? LastReadTime { get; set; }

    }
}
