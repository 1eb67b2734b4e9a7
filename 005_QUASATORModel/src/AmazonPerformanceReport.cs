/*
 * Maps one row of the AmazonPerformanceReport table to a SqlSugar entity whose properties carry no
 * logic, only column bindings. Each metric is stored as a group of columns sharing a prefix such
 * as ODR_, RDR_, LSR_7Day_ or OTDR_30Day_. Most groups hold a decimal rate, integer valid and
 * total counts, and a start and end time for the window the figures cover. SqlSugar reads and
 * writes rows through the SugarTable and SugarColumn attributes, so the ColumnName strings, not
 * the property names, decide which column each value lands in.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// SugarTable binds the class to this table name, so renaming the class leaves the mapping
    /// intact, while changing this string points every query at a different table.
    /// </summary>
    [SugarTable("AmazonPerformanceReport")]
    public class AmazonPerformanceReport
    {
        
        /// <summary>
        /// IsPrimaryKey makes this the key SqlSugar matches on when updating or deleting an entity.
        /// IsIdentity marks the value as generated by the database, so an insert does not write the
        /// 0 that a new object holds.
        /// </summary>
        [SugarColumn(ColumnName = "ID", IsPrimaryKey = true, IsIdentity = true)]
        public int ID { get; set; }

        /// <summary>
        /// SellerID and ReportID are plain strings with no length or null rule in this class, so
        /// any limit comes from the table itself.
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }

        /// <summary>
        /// AddTime and every window boundary below are non-nullable DateTime values, so a new
        /// object holds DateTime.MinValue in each until it is assigned. Nothing here substitutes
        /// NULL or the current time.
        /// </summary>
        [SugarColumn(ColumnName = "AddTime")]
        public DateTime AddTime { get; set; }

        [SugarColumn(ColumnName = "ReportID")]
        public string ReportID { get; set; }

        /// <summary>
        /// Rates are decimal and counts are int, so a rate keeps the exact value read from its
        /// column without floating-point rounding. The class neither computes a rate nor checks it
        /// against its valid and total counts.
        /// </summary>
        [SugarColumn(ColumnName = "ODR_Rate")]
        public decimal OdrRate { get; set; }

        [SugarColumn(ColumnName = "ODR_ValidNumber")]
        public int OdrValidnumber { get; set; }

        [SugarColumn(ColumnName = "ODR_TotalNumber")]
        public int OdrTotalnumber { get; set; }

        [SugarColumn(ColumnName = "ODR_StartTime")]
        public DateTime OdrStarttime { get; set; }

        [SugarColumn(ColumnName = "ODR_EndTime")]
        public DateTime OdrEndtime { get; set; }

        /// <summary>
        /// The negative feedback, claims and chargebacks groups each split into a rate and a count
        /// under the ODR_ prefix. The property names flatten the column casing, so a search by
        /// column name has to use the ColumnName string.
        /// </summary>
        [SugarColumn(ColumnName = "ODR_NegativeFeedbacks_Rate")]
        public decimal OdrNegativefeedbacksRate { get; set; }

        [SugarColumn(ColumnName = "ODR_NegativeFeedbacks_Count")]
        public int OdrNegativefeedbacksCount { get; set; }

        [SugarColumn(ColumnName = "ODR_Claims_Rate")]
        public decimal OdrClaimsRate { get; set; }

        [SugarColumn(ColumnName = "ODR_Claims_Count")]
        public int OdrClaimsCount { get; set; }

        [SugarColumn(ColumnName = "ODR_Chargebacks_Rate")]
        public decimal OdrChargebacksRate { get; set; }

        [SugarColumn(ColumnName = "ODR_Chargebacks_Count")]
        public int OdrChargebacksCount { get; set; }

        /// <summary>
        /// The RDR_ group repeats the ODR_ layout: an overall rate, valid and total counts, a time
        /// window, then rate and count pairs for its own breakdowns.
        /// </summary>
        [SugarColumn(ColumnName = "RDR_Rate")]
        public decimal RdrRate { get; set; }

        [SugarColumn(ColumnName = "RDR_ValidNumber")]
        public int RdrValidnumber { get; set; }

        [SugarColumn(ColumnName = "RDR_TotalNumber")]
        public int RdrTotalnumber { get; set; }

        [SugarColumn(ColumnName = "RDR_StartTime")]
        public DateTime RdrStarttime { get; set; }

        [SugarColumn(ColumnName = "RDR_EndTime")]
        public DateTime RdrEndtime { get; set; }

        [SugarColumn(ColumnName = "RDR_NegativeReturnFeedback_Rate")]
        public decimal RdrNegativereturnfeedbackRate { get; set; }

        [SugarColumn(ColumnName = "RDR_NegativeReturnFeedback_Count")]
        public int RdrNegativereturnfeedbackCount { get; set; }

        [SugarColumn(ColumnName = "RDR_LateResponse_Rate")]
        public decimal RdrLateresponseRate { get; set; }

        [SugarColumn(ColumnName = "RDR_LateResponse_Count")]
        public int RdrLateresponseCount { get; set; }

        [SugarColumn(ColumnName = "RDR_InvalidRejection_Rate")]
        public decimal RdrInvalidrejectionRate { get; set; }

        [SugarColumn(ColumnName = "RDR_InvalidRejection_Count")]
        public int RdrInvalidrejectionCount { get; set; }

        /// <summary>
        /// The ProductAuthenticity, ProductSafety, ListingPolicy and IntellectualProperty groups
        /// each carry only an int count and a window, with no rate column.
        /// </summary>
        [SugarColumn(ColumnName = "ProductAuthenticity_Count")]
        public int ProductauthenticityCount { get; set; }

        [SugarColumn(ColumnName = "ProductAuthenticity_StartTime")]
        public DateTime ProductauthenticityStarttime { get; set; }

        [SugarColumn(ColumnName = "ProductAuthenticity_EndTime")]
        public DateTime ProductauthenticityEndtime { get; set; }

        [SugarColumn(ColumnName = "ProductSafety_Count")]
        public int ProductsafetyCount { get; set; }

        [SugarColumn(ColumnName = "ProductSafety_StartTime")]
        public DateTime ProductsafetyStarttime { get; set; }

        [SugarColumn(ColumnName = "ProductSafety_EndTime")]
        public DateTime ProductsafetyEndtime { get; set; }

        [SugarColumn(ColumnName = "ListingPolicy_Count")]
        public int ListingpolicyCount { get; set; }

        [SugarColumn(ColumnName = "ListingPolicy_StartTime")]
        public DateTime ListingpolicyStarttime { get; set; }

        [SugarColumn(ColumnName = "ListingPolicy_EndTime")]
        public DateTime ListingpolicyEndtime { get; set; }

        [SugarColumn(ColumnName = "IntellectualProperty_Count")]
        public int IntellectualpropertyCount { get; set; }

        [SugarColumn(ColumnName = "IntellectualProperty_StartTime")]
        public DateTime IntellectualpropertyStarttime { get; set; }

        [SugarColumn(ColumnName = "IntellectualProperty_EndTime")]
        public DateTime IntellectualpropertyEndtime { get; set; }

        /// <summary>
        /// LSR has 7Day and 30Day variants, and CR has only a 7Day variant. Each variant has its
        /// own rate, counts and window, so the periods are separate columns in one row rather than
        /// separate rows.
        /// </summary>
        [SugarColumn(ColumnName = "LSR_7Day_Rate")]
        public decimal Lsr7dayRate { get; set; }

        [SugarColumn(ColumnName = "LSR_7Day_StartTime")]
        public DateTime Lsr7dayStarttime { get; set; }

        [SugarColumn(ColumnName = "LSR_7Day_EndTime")]
        public DateTime Lsr7dayEndtime { get; set; }

        [SugarColumn(ColumnName = "LSR_7Day_ValidNumber")]
        public int Lsr7dayValidnumber { get; set; }

        [SugarColumn(ColumnName = "LSR_7Day_TotalNumber")]
        public int Lsr7dayTotalnumber { get; set; }

        [SugarColumn(ColumnName = "LSR_30Day_Rate")]
        public decimal Lsr30dayRate { get; set; }

        [SugarColumn(ColumnName = "LSR_30Day_StartTime")]
        public DateTime Lsr30dayStarttime { get; set; }

        [SugarColumn(ColumnName = "LSR_30Day_EndTime")]
        public DateTime Lsr30dayEndtime { get; set; }

        [SugarColumn(ColumnName = "LSR_30Day_ValidNumber")]
        public int Lsr30dayValidnumber { get; set; }

        [SugarColumn(ColumnName = "LSR_30Day_TotalNumber")]
        public int Lsr30dayTotalnumber { get; set; }

        [SugarColumn(ColumnName = "CR_7Day_Rate")]
        public decimal Cr7dayRate { get; set; }

        [SugarColumn(ColumnName = "CR_7Day_StartTime")]
        public DateTime Cr7dayStarttime { get; set; }

        [SugarColumn(ColumnName = "CR_7Day_EndTime")]
        public DateTime Cr7dayEndtime { get; set; }

        [SugarColumn(ColumnName = "CR_7Day_ValidNumber")]
        public int Cr7dayValidnumber { get; set; }

        [SugarColumn(ColumnName = "CR_7Day_TotalNumber")]
        public int Cr7dayTotalnumber { get; set; }

        /// <summary>
        /// From the VTR_ groups on, the properties are ordered rate, valid, total, start, end.
        /// Property order has no effect on the mapping, which goes by ColumnName alone.
        /// </summary>
        [SugarColumn(ColumnName = "VTR_7Day_Rate")]
        public decimal Vtr7dayRate { get; set; }

        [SugarColumn(ColumnName = "VTR_7Day_ValidNumber")]
        public int Vtr7dayValidnumber { get; set; }

        [SugarColumn(ColumnName = "VTR_7Day_TotalNumber")]
        public int Vtr7dayTotalnumber { get; set; }

        [SugarColumn(ColumnName = "VTR_7Day_StartTime")]
        public DateTime Vtr7dayStarttime { get; set; }

        [SugarColumn(ColumnName = "VTR_7Day_EndTime")]
        public DateTime Vtr7dayEndtime { get; set; }

        [SugarColumn(ColumnName = "VTR_30Day_Rate")]
        public decimal Vtr30dayRate { get; set; }

        [SugarColumn(ColumnName = "VTR_30Day_ValidNumber")]
        public int Vtr30dayValidnumber { get; set; }

        [SugarColumn(ColumnName = "VTR_30Day_TotalNumber")]
        public int Vtr30dayTotalnumber { get; set; }

        [SugarColumn(ColumnName = "VTR_30Day_StartTime")]
        public DateTime Vtr30dayStarttime { get; set; }

        [SugarColumn(ColumnName = "VTR_30Day_EndTime")]
        public DateTime Vtr30dayEndtime { get; set; }

        /// <summary>
        /// OTDR_7Day and OTDR_30Day follow the same five-column layout as VTR. Adding another
        /// metric means adding a property with its own SugarColumn name that the table must also
        /// have.
        /// </summary>
        [SugarColumn(ColumnName = "OTDR_7Day_Rate")]
        public decimal Otdr7dayRate { get; set; }

        [SugarColumn(ColumnName = "OTDR_7Day_ValidNumber")]
        public int Otdr7dayValidnumber { get; set; }

        [SugarColumn(ColumnName = "OTDR_7Day_TotalNumber")]
        public int Otdr7dayTotalnumber { get; set; }

        [SugarColumn(ColumnName = "OTDR_7Day_StartTime")]
        public DateTime Otdr7dayStarttime { get; set; }

        [SugarColumn(ColumnName = "OTDR_7Day_EndTime")]
        public DateTime Otdr7dayEndtime { get; set; }

        [SugarColumn(ColumnName = "OTDR_30Day_Rate")]
        public decimal Otdr30dayRate { get; set; }

        [SugarColumn(ColumnName = "OTDR_30Day_ValidNumber")]
        public int Otdr30dayValidnumber { get; set; }

        [SugarColumn(ColumnName = "OTDR_30Day_TotalNumber")]
        public int Otdr30dayTotalnumber { get; set; }

        [SugarColumn(ColumnName = "OTDR_30Day_StartTime")]
        public DateTime Otdr30dayStarttime { get; set; }

        /// <summary>
        /// Like every DateTime in this class, this property cannot hold null, so a NULL in the
        /// table has no direct representation here.
        /// </summary>
        [SugarColumn(ColumnName = "OTDR_30Day_EndTime")]
        public DateTime Otdr30dayEndtime { get; set; }
    }
}
