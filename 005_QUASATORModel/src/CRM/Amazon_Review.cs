/*
 * Plain data holder for one product review: seller and ASIN keys, buyer identity, title, text and
 * star rating, follow-up handling fields, and audit stamps. Every member is an auto-property with
 * no logic, so each value starts at its type default (null, 0 or false) until it is set.
 */
using System;

namespace QUASATOR.Model.CRM
{
    /// <summary>
    /// 评论
    /// </summary>
    public class Amazon_Review
    {
        /// <summary>
        /// An explicit parameterless constructor that does nothing beyond those defaults.
        /// </summary>
        public Amazon_Review()
        { }
        public int ID { get; set; }
        public string SellerID { get; set; }
        public DateTime? Date { get; set; }
        public string ASIN { get; set; }
        public string BuyerID { get; set; }
        public string Name { get; set; }
        public bool IsRealname { get; set; }
        public bool AmazonVerifiedPurchase { get; set; }
        public string Title { get; set; }
        public string ContentText { get; set; }
        /// <summary>
        /// Star is a non-nullable int, so an unset rating reads as 0, not null.
        /// </summary>
        public int Star { get; set; }
        public DateTime AddDate { get; set; }
        public string Status { get; set; }
        public string Notes { get; set; }
        public string ReviewID { get; set; }
        public string Remark { get; set; }
        public string DealStatus { get; set; }
        /// <summary>
        /// A string property that shares its name with the AmazonRemarkStatusType class in this
        /// namespace; it holds text, not an instance of that class.
        /// </summary>
        public string AmazonRemarkStatusType { get; set; }
        public int? CurFocusOn { get; set; }
        /// <summary>
        /// Unlike Star, OldChangedStar is nullable, so "no earlier rating" can be told apart from
        /// 0.
        /// </summary>
        public int? OldChangedStar { get; set; }
        public string OldChangedTitle { get; set; }
        public DateTime? ChangedDate { get; set; }
        public DateTime? LastUpdateDateTime { get; set; }
        public string LastUpdateUserID { get; set; }
        public string EncryBuyerID { set; get; }
        public bool IsDelete { set; get; }
    }
}
