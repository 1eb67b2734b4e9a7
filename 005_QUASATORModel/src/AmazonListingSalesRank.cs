using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps one rank snapshot in Amazon_ListingSalesRank, so an ASIN collects many rows over time.
    /// Rank is a non-nullable int, which means an unset rank is saved as 0 instead of null. A 0
    /// must not be read as a real position. A rank only compares with another rank in the same
    /// RankCategory. InputDateTime takes its GETDATE() default only when an insert leaves the
    /// column out. An explicit null is stored as null. IsValid is a string and not a bool, so
    /// filters must match the stored text exactly.
    /// </summary>
    [SugarTable("Amazon_ListingSalesRank")]
    public class AmazonListingsalesrank
    {
        /// <summary>
        /// Desc:记录ID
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
        /// Desc:ASIN
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Asin")]
        public string Asin { get; set; }
        /// <summary>
        /// Desc:排名
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "Rank")]
        public int Rank { get; set; }
        /// <summary>
        /// Desc:大类
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "RankCategory")]
        public string RankCategory { get; set; }
        /// <summary>
        /// Desc:记录日期
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// Desc:记录时间
        /// Default:GETDATE()
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "InputDateTime")]
        public DateTime? InputDateTime { get; set; }
        /// <summary>
        /// Desc:记录人
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// Desc:IsValid
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "IsValid")]
        public string IsValid { get; set; }
    }
}
