/*
 * Serves one POST endpoint that returns sales-trend data for a date range and a set of stores. The
 * request first needs a valid token, then a start and end date in the right order. The requested
 * seller IDs are narrowed to the ones the token's user may access. The surviving IDs go to
 * AmazonSaleCurveBussiness both as a list and as a quoted, comma-separated string, along with a
 * flag saying whether every store was asked for.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Http;

using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.WebApi.Models;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSaleCurve;
using QUASATOR.Business.Reports.AmazonSaleStatisticsMain;
using QUASATOR.Business;

namespace QUASATOR.WebApi.Controllers.Reports.AmazonSaleStatisticsMain
{
    /// <summary>
    /// 亚马逊销售报告——销量走势
    /// </summary>
    [RoutePrefix("api/Reports/SaleStatistic/SaleCurve")]
    public class AmazonSaleCurveController : BaseController
    {
        /// <summary>
        /// 获取列表数据
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        [Route("GetSaleCurveData"), HttpPost]
        public IHttpActionResult GetSaleCurveData(InputDto input)
        {
            ReturnResponse<OutputDto> response = new ReturnResponse<OutputDto>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(this.Token());//获取token信息
            if (tokenResponse == null)
            {
                // A missing token throws a TokenException instead of returning a message code, so
                // this failure leaves through the exception path, not through the response body.
                throw new TokenException("");
            }
            //参数判空
            if (input.StartTime == DateTime.MinValue)
            {
                // Validation failures return code 4002 with a message and leave Data unset.
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能为空";
                return response.GetResponse();
            }
            if (input.EndTime == DateTime.MinValue)
            {
                response.MessageCode = 4002;
                response.MessageContent = "结束时间不能为空";
                return response.GetResponse();
            }
            // Only the date parts are compared, so a start of 10:00 and an end of 09:00 on the
            // same day pass.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }

            bool IsAllStoreQueryFlag = false;//是否全部店铺查询标记
            var sellerIDList = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            var allowedSellerIDList = sellerIDList.Select(x => x.SellerID).ToList();
            // An empty or missing list means all permitted stores, and the flag is set. Otherwise
            // the request keeps its own order and duplicates but drops IDs the user may not
            // access.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                IsAllStoreQueryFlag = true;//全部店铺查询标记 为true
                input.SellerIDList = allowedSellerIDList;
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => allowedSellerIDList.Contains(x)).ToList();
            }
            // When the user has no stores, or none of the requested ones are permitted, the
            // response comes back without data or an error code.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                return response.GetResponse();
            }
            input.SellerID = ToQuotedList(input.SellerIDList);



            //返回数据
            response.Data = new AmazonSaleCurveBussiness(tokenResponse).GetSaleCurveData(input, IsAllStoreQueryFlag);
            return response.GetResponse();
        }

        /// <summary>
        /// Wraps each ID in single quotes, joins them with commas and doubles any embedded quote,
        /// e.g. ["A", "B'C"] gives 'A','B''C'. A null ID becomes an empty quoted entry, and an
        /// empty sequence gives ''.
        /// </summary>
        private static string ToQuotedList(IEnumerable<string> ids)
        {
            return "'" + string.Join("','", ids.Select(x => x == null ? x : x.Replace("'", "''"))) + "'";
        }
    }

}
