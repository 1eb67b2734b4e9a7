using System;
using SqlSugar;

namespace QUASATOR.Model
{
    /// <summary>
    /// Maps product groups per seller to AliExpress_ProductGroup. All identifiers are strings,
    /// including PID and Level, so any comparison or ordering on them is textual: "10" sorts before
    /// "9". The Desc lines show sample values (for example PID 0 and Level 1) rather than rules
    /// about which values are allowed. GroupID is the group key that other records refer to, while
    /// ID is only the local identity. IndByAll is a decimal? even though its sample value is -1.
    /// </summary>
    [SugarTable("AliExpress_ProductGroup")]
    public class AliexpressProductgroup
    {
        /// <summary>
        /// Desc:自增ID 
        /// Default:
        /// Nullable:False
        /// </summary>           
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// Desc:sellerId
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Desc:<MMT> ,<MMT> ,<MMT>
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "GroupID")]
        public string GroupID { get; set; }

        /// <summary>
        /// Desc:目前显示的中文名
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "GroupName")]
        public string GroupName { get; set; }

        /// <summary>
        /// Desc:160
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CompanyId")]
        public string CompanyId { get; set; }

        /// <summary>
        /// Desc:MMT
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Type")]
        public string Type { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "MemberSeq")]
        public string MemberSeq { get; set; }

        /// <summary>
        /// Desc:-1
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "IndByAll")]
        public decimal? IndByAll { get; set; }

        /// <summary>
        /// Desc:2021/9/8 11:32:00
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "CreateTime")]
        public DateTime? CreateTime { get; set; }

        /// <summary>
        /// Desc:
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "UpdateTime")]
        public DateTime? UpdateTime { get; set; }

        /// <summary>
        /// Desc:0
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }

        /// <summary>
        /// Desc:0
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "PID")]
        public string PID { get; set; }

        /// <summary>
        /// Desc:1
        /// Default:
        /// Nullable:True
        /// </summary>           
        [SugarColumn(ColumnName = "Level")]
        public string Level { get; set; }

    }
}
