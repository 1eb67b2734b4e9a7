/*
 * Wraps a result List with Currency text and a Total that is set separately, not computed from
 * List.
 */
using System.Collections.Generic;

// 必须加载以下命名空间
using QUASATOR.Model;
namespace QUASATOR.Model.Response
{
    public class DataListResponse<T> 
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        public int Total { get; set; }

        public string Currency { get; set; }

        /// <summary>
        /// 数据源
        /// </summary>
        public List<T> List { get; set; }
    }
}
