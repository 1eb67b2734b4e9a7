/*
 * Extends the new-product entity with a Token that model validation rejects when it is null, empty
 * or whitespace.
 */
using System.ComponentModel.DataAnnotations;
using QUASATOR.Model.Listing;

namespace QUASATOR.Model.Listing.Request
{
    public class Amazon_Add_New_ProductRequest : Amazon_Add_New_Product
    {
        [Required(ErrorMessage = "token不能为空!")] public string Token { get; set; }
    }
}
