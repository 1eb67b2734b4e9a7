/*
 * An empty request type with no properties, so it carries no data.
 */
namespace QUASATOR.Model.ModelForPhone.SaleStatisticsForPhone.ForSaleQtyStatistics
{
    public class PasinInputDto 
    {   
    }
}
