/*
 * Generic result shapes: a Total count with a List of items, and a variant that also carries a
 * summary object in TotalData. Total is set separately from List, so it can report a full count
 * while List holds only one page.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.Response
{
    public class BaseDataListResponse<T>
    {
        public int Total { get; set; }

        public List<T> List { get; set; }
    }


    /// <summary>
    /// 合计和数据集结果
    /// </summary>
    /// <typeparam name="TSum">合计类型</typeparam>
    /// <typeparam name="TData">数据类型</typeparam>
    public class DataResponse<TSum, TData>
    {

        public int Total { get; set; }

        public TSum TotalData { get; set; }

        public List<TData> List { get; set; }
    }
}
