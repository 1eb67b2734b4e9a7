using System.Collections.Generic;

// 必须加载以下命名空间
namespace QUASATOR.Model.Response
{
    /// <summary>
    /// 实际输出 对象
    /// </summary>
    public class AllDataListResponse<T, TOther>
    {
        /// <summary>
        /// 总记录数
        /// </summary>
        public int Total { get; set; }
        /// <summary>
        /// 数据源
        /// </summary>
        public List<T> List { get; set; }
        /// <summary>
        /// 数据源
        /// </summary>
        public List<T> DetailList { get; set; }
        /// <summary>
        /// 其它数据
        /// </summary>
        public TOther OtherData { get; set; }
    }
}
