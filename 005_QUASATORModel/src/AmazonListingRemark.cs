/*
 * Maps each row of the Amazon_Listing_Remark table to one object through SqlSugar column
 * attributes.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    [SugarTable("Amazon_Listing_Remark")]
    public class AmazonListingRemark {

        /// <summary>
        /// IsIdentity lets the database assign this key on insert.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }
        [SugarColumn(ColumnName = "ListingID")]
        public int ListingID { get; set; }
        /// <summary>
        /// Non-nullable, so an unset value is DateTime.MinValue, never null.
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime InputDate { get; set; }
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        [SugarColumn(ColumnName = "IP")]
        public string IP { get; set; }
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
    }
}
