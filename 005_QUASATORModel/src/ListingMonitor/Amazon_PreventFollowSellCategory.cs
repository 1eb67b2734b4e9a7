/*
 * Follow-sell category lookup made of an integer ID and a name.
 */
namespace QUASATOR.Model.ListingMonitor
{
    /// <summary>
    /// 防跟卖分类表
    /// </summary>
    public class Amazon_PreventFollowSellCategory
    {

        #region Model

        public int ID { get; set; }
        public string Name { get; set; }

        #endregion Model

    }
}
