/*
 * Pairs a plan type's record ID with its display name.
 */
namespace QUASATOR.Model.PurchaseManage
{
    public class PurchasePlanType
    {
        public string RecordID { get; set; }

        /// <summary>
        /// 计划类型
        /// </summary>
        public string CName { get; set; }
    }
}
