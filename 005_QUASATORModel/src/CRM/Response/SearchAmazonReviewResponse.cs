/*
 * Extends Amazon_Review with display fields and three computed read-only properties. RemarkOrderID
 * pulls an order-number pattern out of Remark. TipStr and ChangeContent test the same two
 * conditions in the same order, deletion first and then a star change, so a tag and its message
 * always agree.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

namespace QUASATOR.Model.CRM.Response
{
    public class SearchAmazonReviewResponse : Amazon_Review
    {
        /// <summary>
        /// Each instance builds its own Regex, matched unanchored so the pattern is found anywhere,
        /// e.g. Remark "order 112-2222222-3333333 refunded" gives "112-2222222-3333333".
        /// </summary>
        private Regex regOrder = new Regex(@"(\d{3}-\d{7}-\d{7})");
        /// <summary>
        /// Only the first match is returned. A null or empty Remark, or one with no match, gives an
        /// empty string, never null.
        /// </summary>
        public string RemarkOrderID
        {
            get
            {
                if (!string.IsNullOrEmpty(Remark) && regOrder.IsMatch(Remark))
                {
                    string result = regOrder.Match(Remark).Value;
                    return (result);
                }

                return ("");
            }
        }

        public string MarketplaceName { get; set; }

        public string SellerSKU { get; set; }

        public string SmallImageUrl { get; set; }

        public string ProductCode { get; set; }

        public string FlagName { get; set; }

        public string bgColor { get; set; }

        public decimal TotalStar { get; set; }

        public int Ratings { get; set; }

        public List<string> OrderIDS { get; set; }

        /// <summary>
        /// A deleted review reports IsDelete even if its star also changed. A change counts only
        /// when OldChangedStar has a value that differs from Star.
        /// </summary>
        public string TipStr
        {
            get
            {
                if (IsDelete==true)
                {
                    return "IsDelete";
                }
                else if (OldChangedStar != null && Star != OldChangedStar.Value)
                {
                    return "IsChanged";
                }

                return "";
            }
        }

        /// <summary>
        /// Builds text meant for HTML display, and a title change with an unchanged star gives an
        /// empty string. The date prefix appears only when ChangedDate is set, formatted
        /// yyyy-MM-dd. E.g. with OldChangedStar 5, Star 3 and no ChangedDate, the text is the plain
        /// detection prefix followed by the star change from 5 to 3.
        /// </summary>
        public string ChangeContent
        {
            get
            {
                if (IsDelete == true)
                {
                    string str = "检测到已删除";
                    if (ChangedDate != null)
                    {
                        str = "检测时间："+ ChangedDate.Value.ToString("yyyy-MM-dd") +",已删除";
                    }

                    return (str);
                }
                else if (OldChangedStar != null && Star != OldChangedStar.Value)
                {
                    string str = "检测到";

                    if (ChangedDate != null)
                    {
                        str = "检测时间：" + ChangedDate.Value.ToString("yyyy-MM-dd") + ",";
                    }

                    str += $"评分从 {OldChangedStar.Value} 改为 {Star} ";

                    // The title line is added only after a star change, when the old title is not
                    // empty and differs. Both titles are HTML-encoded because the lines are joined
                    // with an HTML line-break tag.
                    if (OldChangedTitle != "" && Title!= OldChangedTitle)
                    {
                        str += "<br/>" + $"标题从{WebUtility.HtmlEncode(OldChangedTitle)} 改为 {WebUtility.HtmlEncode(Title)}";
                    }

                    return (str);
                }
                else
                {
                    return "";
                }
            }
        }
    }
}
