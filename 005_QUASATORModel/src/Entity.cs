/*
 * Shared request and response shapes. JsonResult<T> wraps a payload with a status, numeric code
 * and message through two factory methods. The request bases carry paging, sorting and seller
 * filters, and PaginationResultDto returns DataTable pages with totals and a time range. The
 * PostMultipleForm family pairs a required token with two or three typed payloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.Model
{  
    public class JsonResult<T>
    {
        public EnumStatus Status { get; set; }
        public int Code { get; set; }
        public string Msg { get; set; }
        public T Data { get; set; }
         

        /// <summary>
        /// Always returns Code 200 and EnumStatus.Success. Because msg defaults to an empty string,
        /// Msg becomes "ok" only when null is passed explicitly, so Success(x) leaves Msg empty.
        /// </summary>
        public static JsonResult<T> Success(T data = default(T), string msg = "")
        {
            return new JsonResult<T>
            {
                Code = 200,
                Status = EnumStatus.Success,
                Msg = msg ?? "ok",
                Data = data,
            };
        }

        /// <summary>
        /// Code defaults to 0 rather than to an error code. For example, Fail(null, 500, null)
        /// gives Code 500, EnumStatus.Fail and Msg "fail", while Fail() gives Code 0 and an empty
        /// Msg.
        /// </summary>
        public static JsonResult<T> Fail(T data = default(T), int code = 0, string msg = "")
        {
            return new JsonResult<T>
            {
                Code = code,
                Status = EnumStatus.Fail,
                Msg = msg ?? "fail",
                Data = data,
            };
        }
    }

    public class BussinessBaseRequest
    { 
        public string SellerID { get; set; }
        public QUASATOR.Model.Enum.App.OperPlatformTypeEnum platformType { get; set; }
    }
    public class PageBaseModelRequest
    {
        /// <summary>
        /// 页码
        /// </summary>
        public int PageNum { get; set; }

        /// <summary>
        /// 每页显示行数
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// 排序类型
        /// </summary>
        public string SortType { get; set; }

        /// <summary>
        /// 排序字段
        /// </summary>
        public string SortField { get; set; }

        /// <summary>
        /// 卖家登录ID(数据库中的SellerID)
        /// </summary>
        public string SellerID { get; set; }

        /// <summary>
        /// 卖家登录ID列表
        /// </summary>
        public List<string> SellerIDList { get; set; }

        /// <summary>
        /// 操作平台类型
        /// </summary>
        public QUASATOR.Model.Enum.App.OperPlatformTypeEnum platformType { get; set; }
    }

    /// <summary>
    /// TotalCount is not derived from the tables, so it need not equal the row count of
    /// CurrentPageDataTable; every DataTable is null until assigned.
    /// </summary>
    public class PaginationResultDto
    {
        public int TotalCount { get; set; }
       
        public System.Data.DataTable CurrentPageDataTable { get; set; }
        public System.Data.DataTable CurrentPageDetailDataTable { get; set; }
        public System.Data.DataTable CurrentPageOtherDetailDataTable { get; set; }

        public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }

        public System.Data.DataTable SumDataTable { get; set; }
        public System.Data.DataTable SmallSumDataTable { get; set; }
       
    }


    /// <summary>
    /// web前端请求类
    /// </summary>
    public class PostMultipleForm
    {
       /// <summary>
       /// RequiredAttribute only takes effect when validation is run, for example by model binding
       /// or by Validator. It then rejects a null, empty or whitespace-only Token with this
       /// message.
       /// </summary>
       [Required(ErrorMessage = "token不能为空!")]
       public string Token { get; set; }
    }
    /// <summary>
    /// Adds two typed payloads beside the inherited Token. They are not validated here and stay at
    /// their type's default until set.
    /// </summary>
    public class PostMultipleForm<Zero,One> : PostMultipleForm
    {
        public Zero Data_0 { get; set; }
        public One Data_1 { get; set; }
    }
    public class PostMultipleForm<Zero, One,Two> : PostMultipleForm
    {
        public Zero Data_0 { get; set; }
        public One Data_1 { get; set; }
        public Two Data_2 { get; set; }
    }
}
