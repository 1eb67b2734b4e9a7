/*
 * Maps one row of T_Amazon_Up_Product to a SqlSugar entity keyed by an identity Id.
 * TAmazonTemplateSubject holds bullet points, search terms and platinum keywords each in one
 * string, but this class spreads each across five numbered columns, such as BulletPoints1 to
 * BulletPoints5, so code moving data between the two shapes has to split or join them. The
 * searchTerms and platinumKeywords columns start with a lower-case letter while the properties do
 * not; only the SugarColumn names reach the database. Status is nullable and is documented with
 * the same 1 to 4 codes as the subject table.
 */
using System;
using SqlSugar;

namespace QUASATOR.Model
{
    [SugarTable("T_Amazon_Up_Product")]
    public partial class TAmazonUpProduct
    {
           /// <summary>
           /// Empty constructor: a new instance has Id 0 and every other property null, since all
           /// the remaining members are strings or nullable types.
           /// </summary>
           public TAmazonUpProduct(){


           }

        /// <summary>
        /// Identity primary key: SqlSugar omits it from INSERT statements and the database
        /// generates it, so Id only means something after a row has been read or an insert has
        /// returned the new identity. SqlSugar also uses it to locate the row when an entity is
        /// updated or deleted.
        /// </summary>
        [SugarColumn(ColumnName = "Id", IsPrimaryKey = true, IsIdentity = true)]
        public int Id { get; set; }
        /// <summary>
        /// 店铺ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerId")]
        public string SellerId { get; set; }
        /// <summary>
        /// SKU
        /// </summary>
        [SugarColumn(ColumnName = "SKU")]
        public string SKU { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }
        /// <summary>
        /// 品相备注
        /// </summary>
        [SugarColumn(ColumnName = "ConditionNote")]
        public string ConditionNote { get; set; }
        /// <summary>
        /// 产品描述
        /// </summary>
        [SugarColumn(ColumnName = "Description")]
        public string Description { get; set; }
        /// <summary>
        /// BulletPoints1
        /// </summary>
        [SugarColumn(ColumnName = "BulletPoints1")]
        public string BulletPoints1 { get; set; }
        /// <summary>
        /// BulletPoints2
        /// </summary>
        [SugarColumn(ColumnName = "BulletPoints2")]
        public string BulletPoints2 { get; set; }
        /// <summary>
        /// BulletPoints3
        /// </summary>
        [SugarColumn(ColumnName = "BulletPoints3")]
        public string BulletPoints3 { get; set; }
        /// <summary>
        /// BulletPoints4
        /// </summary>
        [SugarColumn(ColumnName = "BulletPoints4")]
        public string BulletPoints4 { get; set; }
        /// <summary>
        /// BulletPoints5
        /// </summary>
        [SugarColumn(ColumnName = "BulletPoints5")]
        public string BulletPoints5 { get; set; }
        /// <summary>
        /// SearchTerms1
        /// </summary>
        [SugarColumn(ColumnName = "searchTerms1")]
        public string SearchTerms1 { get; set; }
        /// <summary>
        /// SearchTerms2
        /// </summary>
        [SugarColumn(ColumnName = "searchTerms2")]
        public string SearchTerms2 { get; set; }
        /// <summary>
        /// SearchTerms3
        /// </summary>
        [SugarColumn(ColumnName = "searchTerms3")]
        public string SearchTerms3 { get; set; }
        /// <summary>
        /// SearchTerms4
        /// </summary>
        [SugarColumn(ColumnName = "searchTerms4")]
        public string SearchTerms4 { get; set; }
        /// <summary>
        /// SearchTerms5
        /// </summary>
        [SugarColumn(ColumnName = "searchTerms5")]
        public string SearchTerms5 { get; set; }
        /// <summary>
        /// PlatinumKeywords1
        /// </summary>
        [SugarColumn(ColumnName = "platinumKeywords1")]
        public string PlatinumKeywords1 { get; set; }
        /// <summary>
        /// PlatinumKeywords2
        /// </summary>
        [SugarColumn(ColumnName = "platinumKeywords2")]
        public string PlatinumKeywords2 { get; set; }
        /// <summary>
        /// PlatinumKeywords3
        /// </summary>
        [SugarColumn(ColumnName = "platinumKeywords3")]
        public string PlatinumKeywords3 { get; set; }
        /// <summary>
        /// PlatinumKeywords4
        /// </summary>
        [SugarColumn(ColumnName = "platinumKeywords4")]
        public string PlatinumKeywords4 { get; set; }
        /// <summary>
        /// PlatinumKeywords5
        /// </summary>
        [SugarColumn(ColumnName = "platinumKeywords5")]
        public string PlatinumKeywords5 { get; set; }
        /// <summary>
        /// 状态(1待交接2待传递3传递成功4传递失败)
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime? AddTime { get; set; }
        /// <summary>
        /// 状态变更时间
        /// </summary>
        [SugarColumn(ColumnName = "LastTime")]
        public DateTime? LastTime { get; set; }
        /// <summary>
        /// 备注(反馈信息)
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// InputUserID
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }





    }
}
