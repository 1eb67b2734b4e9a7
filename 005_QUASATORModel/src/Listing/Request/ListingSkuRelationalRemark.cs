/*
 * Changes the remark of one relation row, which is picked by its integer ID.
 */
namespace QUASATOR.Model.Listing.Request
{
    /// <summary>
    /// 修改备注
    /// </summary>
    public class ListingSkuRelationalRemark
    {
        public string Remark { get; set; }

        public int ID { get; set; }

    }
}
