/*
 * Maps the FBAPackageLoader table through SqlSugar: the packed weight and box dimensions for an
 * FNSKU under a seller, with input and last-change audit fields.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊FBA装箱清单表
    /// </summary>
    [SugarTable("FBAPackageLoader")]
    public class FBAPackageLoader
    {
        /// <summary>
        /// Filled by the database on insert, but not part of the key.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsIdentity = true)]
        public int ID { get; set; }
        /// <summary>
        /// FNSKU
        /// </summary>
        [SugarColumn(ColumnName = "FNSKU", IsPrimaryKey = true)]
        public string FNSKU { get; set; }
        /// <summary>
        /// SellerID and FNSKU are both marked as primary key, forming a composite key, so a row is
        /// identified by the pair.
        /// </summary>
        [SugarColumn(ColumnName = "SellerID", IsPrimaryKey = true)]
        public string SellerID { get; set; }
        /// <summary>
        /// 箱内产品的重量
        /// </summary>
        [SugarColumn(ColumnName = "PackWeight")]
        public decimal PackWeight { get; set; }
        /// <summary>
        /// Box length; non-nullable, so an unset value is stored as 0.
        /// </summary>
        [SugarColumn(ColumnName = "PackageLength")]
        public decimal PackageLength { get; set; }
        /// <summary>
        /// Box width, non-nullable like the length.
        /// </summary>
        [SugarColumn(ColumnName = "PackageWidth")]
        public decimal PackageWidth { get; set; }
        /// <summary>
        /// Box height, non-nullable like the length.
        /// </summary>
        [SugarColumn(ColumnName = "PackageHeight")]
        public decimal PackageHeight { get; set; }
        /// <summary>
        /// 录入日期
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }
        /// <summary>
        /// 录入人
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// 最后修改日期
        /// </summary>
        [SugarColumn(ColumnName = "LastDate")]
        public DateTime LastDate { get; set; }
        /// <summary>
        /// 最后修改人
        /// </summary>
        [SugarColumn(ColumnName = "LastUserID")]
        public string LastUserID { get; set; }
    }
}
