namespace QUASATOR.Model.Listing.Response
{
    /// <summary>
    /// Id is long, so callers must not narrow it to int.
    /// </summary>
    public class AddListingProductBlackResult
    {
        /// <summary>
        /// 是否成功
        /// </summary>
        public bool IsSuccess { get; set; }
        /// <summary>
        /// 数据ID
        /// </summary>
        public long Id { get; set; }
    }
}
