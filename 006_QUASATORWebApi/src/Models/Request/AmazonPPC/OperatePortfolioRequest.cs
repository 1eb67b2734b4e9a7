/*
 * Request bodies for adding an advertising portfolio. The two classes have the same members and
 * differ only in base class: AddPortfolioRequest takes a ProfileIdList and AppAddPortfolioRequest
 * takes one required ProfileId. Name is the only member validated as required.
 */
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.Enum.AmazonPPC;
using System;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.AmazonPPC
{
    /// <summary>
    /// 增加 组合
    /// </summary>
    public class AddPortfolioRequest : AdvertBaseRequest
    {
        /// <summary>
        /// 预算组ID
        /// </summary>
        public string PortfolioId { get; set; }
        /// <summary>
        /// 广告组合名称
        /// </summary>
        [Required(ErrorMessage = "广告组合名称不能为空!")]
        public string Name { get; set; }
        public string Policy { get; set; }
        /// <summary>
        /// Initialized to true, so it stays true when the request body omits it.
        /// </summary>
        public bool IsPolicy { get; set; } = true;
        public string Amount { get; set; }

        /// <summary>
        /// Nullable, so an omitted date stays null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

    }

    /// <summary>
    /// 增加 组合
    /// </summary>
    public class AppAddPortfolioRequest : AppAdvertBaseRequest
    {
        /// <summary>
        /// 预算组ID
        /// </summary>
        public string PortfolioId { get; set; }
        /// <summary>
        /// 广告组合名称
        /// </summary>
        [Required(ErrorMessage = "广告组合名称不能为空!")]
        public string Name { get; set; }
        public string Policy { get; set; }
        public bool IsPolicy { get; set; } = true;
        public string Amount { get; set; }

        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

    }
}
