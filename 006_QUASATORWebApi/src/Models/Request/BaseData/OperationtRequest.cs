/*
 * Generic request that passes selected row keys, a record id and the selected rows typed as T.
 */
using QUASATOR.WebApi.Models.Request;
using System.Collections.Generic;

namespace QUASATOR.WebApi.Models.Request.BaseData
{
    /// <summary>
    /// 操作请求类
    /// </summary>
    public class OperationtRequest<T> : BaseRequest
    {
        public List<string> SelectedRowKeys { get; set; }
        public string RecordID { get; set; }
        /// <summary>
        /// Rows of type T, sent alongside their keys in SelectedRowKeys.
        /// </summary>
        public List<T> SelectedRows { get; set; }
    }
}
