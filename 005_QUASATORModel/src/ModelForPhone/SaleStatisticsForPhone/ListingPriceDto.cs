/*
 * A listing price with its currency; Price is nullable, so an absent price stays null.
 */
namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone
{
    public class ListingPriceDto
    {
        public decimal? Price { get; set; }

        public string Currency { get; set; }
    }
}
