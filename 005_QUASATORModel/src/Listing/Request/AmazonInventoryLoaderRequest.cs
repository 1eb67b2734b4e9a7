/*
 * Extends the inventory loader entity with a Token that model validation rejects when it is null,
 * empty or whitespace.
 */
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model.Listing.Request
{
    public class AmazonInventoryLoaderRequest : Amazon_InventoryLoader
    {
        [Required(ErrorMessage = "token不能为空!")] public string Token { get; set; }
    }
}
