/*
 * Maps rows of the Sa_Order_Test table to objects through SqlSugar attributes. The class attribute
 * names the table, and each property attribute names its column, so queries and writes built from
 * this type use those names rather than the property names. The database generates the integer ID.
 * Every other column is a plain value with no validation or behavior here. Dates and amounts are
 * nullable, so an absent value reads as null rather than as a default.
 */
using SqlSugar;
using System;
using System.Web;

namespace QUASATOR.Model
{
    /// <summary>
    /// Renaming the class or a property leaves the SQL unchanged, because the table and column
    /// names come from these attributes. Changing a ColumnName string changes which column is read
    /// and written.
    /// </summary>
    [SugarTable("Sa_Order_Test")]
    public class SaOrderTest
    {
        /// <summary>
        /// IsIdentity marks ID as generated by the database, so an inserted object need not set it.
        /// As the primary key, it is also what SqlSugar matches on when updating or deleting by
        /// entity.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// Column names here mix styles, such as order_id, service_fee and addTime, so each must be
        /// copied exactly when writing raw SQL against this table.
        /// </summary>
        [SugarColumn(ColumnName = "order_id")]
        public string OrderId { get; set; }

        [SugarColumn(ColumnName = "ASIN")]
        public string ASIN { get; set; }

        [SugarColumn(ColumnName = "AssessmentType")]
        public string AssessmentType { get; set; }

        [SugarColumn(ColumnName = "AssessmentState")]
        public string AssessmentState { get; set; }

        [SugarColumn(ColumnName = "AssessmentUser")]
        public string AssessmentUser { get; set; }

        [SugarColumn(ColumnName = "AssessmentTime")]
        public DateTime? AssessmentTime { get; set; }

        [SugarColumn(ColumnName = "AssessmentUrl")]
        public string AssessmentUrl { get; set; }

        [SugarColumn(ColumnName = "BuyHome")]
        public string BuyHome { get; set; }

        [SugarColumn(ColumnName = "BuyFacebook")]
        public string BuyFacebook { get; set; }

        [SugarColumn(ColumnName = "RefundType")]
        public string RefundType { get; set; }

        [SugarColumn(ColumnName = "RefundEmail")]
        public string RefundEmail { get; set; }

        /// <summary>
        /// Amounts are decimal?, so an unrecorded refund stays null and can be told apart from a
        /// refund of 0.
        /// </summary>
        [SugarColumn(ColumnName = "RefundAmount")]
        public decimal? RefundAmount { get; set; }

        [SugarColumn(ColumnName = "RefundState")]
        public string RefundState { get; set; }

        [SugarColumn(ColumnName = "RefundTime")]
        public DateTime? RefundTime { get; set; }

        [SugarColumn(ColumnName = "RefundAdAmount")]
        public decimal? RefundAdAmount { get; set; }

        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }

        [SugarColumn(ColumnName = "ARState")]
        public string ARState { get; set; }

        [SugarColumn(ColumnName = "addTime")]
        public DateTime? AddTime { get; set; }

        [SugarColumn(ColumnName = "addUser")]
        public string AddUser { get; set; }

        [SugarColumn(ColumnName = "updateTime")]
        public DateTime? UpdateTime { get; set; }

        [SugarColumn(ColumnName = "updateUserID")]
        public string UpdateUserID { get; set; }

        [SugarColumn(ColumnName = "ReturnState")]
        public string ReturnState { get; set; }

        [SugarColumn(ColumnName = "AssessmentLink")]
        public string AssessmentLink { get; set; }

        [SugarColumn(ColumnName = "AssessmentSource")]
        public string AssessmentSource { get; set; }

        [SugarColumn(ColumnName = "service_fee")]
        public decimal? ServiceFee { get; set; }

        [SugarColumn(ColumnName = "broker_fee")]
        public decimal? BrokerFee { get; set; }

        [SugarColumn(ColumnName = "rate")]
        public decimal? Rate { get; set; }

        [SugarColumn(ColumnName = "currency")]
        public string Currency { get; set; }

        [SugarColumn(ColumnName = "RefundMethod")]
        public string RefundMethod { get; set; }

        [SugarColumn(ColumnName = "PurchaseDate")]
        public DateTime? PurchaseDate { get; set; }

        [SugarColumn(ColumnName = "SalesChannel")]
        public string SalesChannel { get; set; }

        [SugarColumn(ColumnName = "Title")]
        public string Title { get; set; }

        [SugarColumn(ColumnName = "order_Status")]
        public string OrderStatus { get; set; }

        [SugarColumn(ColumnName = "amount")]
        public decimal? Amount { get; set; }

        /// <summary>
        /// IsAudit is stored as a string, not a bool, so its values are whatever text callers
        /// write.
        /// </summary>
        [SugarColumn(ColumnName = "IsAudit")]
        public string IsAudit { get; set; }
        [SugarColumn(ColumnName = "SellerSKU")]
        public string SellerSKU { get; set; }
        [SugarColumn(ColumnName = "TypeRemark")]
        public string TypeRemark { get; set; }
    }
}
