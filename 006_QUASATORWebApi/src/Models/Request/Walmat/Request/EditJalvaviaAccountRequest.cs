/*
 * Edit request for a Jalvavia account: the account fields plus the record Id and the validity
 * flag, both marked required.
 */
using QUASATOR.WebApi.Models.Jalvavia.Request;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.Walmat.Request
{
    /// <summary>
    /// Inherits the length limits declared on the base account request.
    /// </summary>
    public class EditJalvaviaAccountRequest: JalvaviaAccountRequest
    {
        /// <summary>
        /// ID
        /// </summary>
        [Required(ErrorMessage = "ID不可为空")]
        [Display(Name = "ID")]
        public  int Id { get; set; }

        /// <summary>
        /// 是否可用
        /// </summary>
        [Required(ErrorMessage = "是否可用不可为空")]
        public string IsValid { get; set; }


    }
}
