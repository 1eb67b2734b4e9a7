namespace QUASATOR.Model
{
    /// <summary>
    /// 通用返回结果（用于接口）
    /// </summary>
    public class AjaxResult
    {
        /// <summary>
        /// 请求状态
        /// </summary>
        public bool Status { get; set; }
        /// <summary>
        /// 响应消息
        /// </summary>
        public string Msg { get; set; }
        /// <summary>
        /// Code
        /// </summary>
        public string Code { get; set; }

    }

    /// <summary>
    /// Ajax返回数据类型(用于接口)
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class AjaxResult<T> : AjaxResult
    {
        /// <summary>
        /// 数据对象
        /// </summary>
        public T Data { get; set; }

        /// <summary>
        /// 页面数据列表
        /// </summary>
        public T rows { get; set; }

        /// <summary>
        /// 数据总数(用于分页)
        /// </summary>
        public int total { get; set; }

        /// <summary>
        /// 汇总列表(用于列表汇总)
        /// </summary>
        public T footer { get; set; }

    }

    /// <summary>
    /// 通用返回结果(用于服务层)
    /// </summary>
    public class DataResult
    {
        /// <summary>
        /// 请求状态
        /// </summary>
        public bool Status { get; set; }
        /// <summary>
        /// 响应消息
        /// </summary>
        public string Msg { get; set; }
        /// <summary>
        /// Code
        /// </summary>
        public string Code { get; set; }
    }

    /// <summary>
    /// Ajax返回数据类型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class DataResult<T>
    {
        /// <summary>
        /// 数据对象
        /// </summary>
        public T Data { get; set; }
    }

}
