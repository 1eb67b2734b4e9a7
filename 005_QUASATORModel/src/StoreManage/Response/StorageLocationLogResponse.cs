namespace QUASATOR.Model.StoreManage.Response
{
    /// <summary>
    /// One storage-location change for a product in a store, with the old and new location.
    /// </summary>
    public class StorageLocationLogResponse
    {
        /// <summary>
        /// 序号
        /// </summary>
        public string RowNumber { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 仓库
        /// </summary>
        public string StoreID { get; set; }
        /// <summary>
        /// 原库位
        /// </summary>
        public string OldStorageLocation { get; set; }
        /// <summary>
        /// 新库位
        /// </summary>
        public string NewStorageLocation { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
        /// <summary>
        /// 修改人ID
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// 修改人
        /// </summary>
        public string InputUserName { get; set; }
        /// <summary>
        /// 修改日期
        /// </summary>
        public string InputDate { get; set; }



    }
}
