namespace QUASATOR.Model.CustomerDefinedColumn
{
    /// <summary>
    /// Per its comment, ID is the row to leave out. It is 0 when not set.
    /// </summary>
    public class CustomerDefinedColumnInputDto
    {
        /// <summary>
        /// 页面URL
        /// </summary>
        public string PageUrl { get; set; }

        /// <summary>
        /// 除当前ID之外的数据
        /// </summary>
        public int ID { get; set; }
    }
}
