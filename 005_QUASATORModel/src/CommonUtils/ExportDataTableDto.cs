using System.Data;

namespace QUASATOR.Model.CommonUtils
{
    /// <summary>
    /// 导出excel返回值
    /// </summary>
    public class ExportDataTableDto
    {
        /// <summary>
        /// 必须返回的数据
        /// </summary>
        public DataTable TableData { get; set; }

        /// <summary>
        /// 需要导出的明细数据
        /// </summary>
        public DataTable DetailTableData { get; set; }

        /// <summary>
        /// 返回列表数据总数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 需要追加到列表最后一列的数据
        /// </summary>
        public OtherDataDto OtherData { get; set; }
        /// <summary>
        /// 需要追加到列表最后一列的数据(新)
        /// </summary>
        public OtherDataNewDto OtherDataNew { get; set; }
    }
}
