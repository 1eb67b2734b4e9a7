namespace QUASATOR.Model.CommonUtils
{
    /// <summary>
    /// 聚在上的下拉选择框dto
    /// </summary>
    public class SellerDataValueDto
    {
        /// <summary>
        /// Seller ID, kept alongside the store short name and store code.
        /// </summary>
        public string SellerId { get; set; }
        /// <summary>
        /// 店铺简称
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// 店铺代码
        /// </summary>
        public string Value { get; set; }
        /// <summary>
        /// 排序
        /// </summary>
        public int Sort { get; set; }
    }
}
