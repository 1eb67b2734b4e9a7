/*
 * Feeds the sales dashboard. Each POST action under api/MainPage resolves the caller's token,
 * checks its input and hands an InputDto to a MainPageSaleBussiness bound to that token. Most
 * actions share one path: validate the date strings, compare StartTime with EndTime, narrow the
 * requested seller IDs to those SystemBussiness reports as available, and render the survivors
 * into a quoted, comma-separated string in input.SellerID before the business call. Validation
 * failures return code 4002 with a message instead of throwing. Which checks run differs per
 * action, so compare actions before copying one.
 */
using QUASATOR.Business;
using QUASATOR.Business.MainPage.MainPageSale;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.MainPage.Dto;
using QUASATOR.Model.MainPage.Dto.ProfitStatistics;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Http;
using System.Web.Http.Description;

namespace QUASATOR.WebApi.Controllers.MainPage
{
    /// <summary>
    /// 主页：销售相关
    /// </summary>
    [RoutePrefix("api/MainPage")]
    public class MainPageSaleController : BaseController
    {
        /// <summary>
        /// 实时销量统计
        /// </summary>
        /// <returns></returns>
        [Route("GetInstantSaleData")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost()]
        public IHttpActionResult GetInstantSaleData(InputDto input)
        {
            // The response is created first so that every early return below, whether an error or
            // an empty result, goes through the same GetResponse wrapper.
            var response = new ReturnResponse<Model.MainPage.Dto.InstantSale.InstantSaleOutputDto>();
            // A null token result throws TokenException. It is the only check in this action that
            // throws instead of returning code 4002.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            DateTime theTodayDate;
            // TodayDateStr only has to be non-empty and parseable by DateTime.TryParse under the
            // server's current culture. The parsed value is discarded, and the raw string stays in
            // input for the business layer.
            if (string.IsNullOrEmpty(input.TodayDateStr) || !DateTime.TryParse(input.TodayDateStr, out theTodayDate))
            {
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }


            // The allowed sellers are fetched on every call from the token's IsRegister flag and
            // UserID.
            List<SellerIDResponse> availableSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                // A missing or empty request list means all available sellers.
                input.SellerIDList = availableSellerIDs.Select(x => x.SellerID).ToList();
            }
            else
            {
                // Otherwise a requested ID survives only if it matches an available ID, ignoring
                // case. Survivors keep the caller's casing and order, and duplicates stay.
                // Example: a request of ["abc", "x9"] against available ["ABC"] leaves ["abc"].
                input.SellerIDList = input.SellerIDList.Where(x => availableSellerIDs.Any(s => string.Equals(s.SellerID, x, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            // This is reached when the user has no sellers, or when none of the requested ones are
            // allowed. The response goes out without Data and without an error code set here.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                //自己没有店铺
                return response.GetResponse();
            }


            // Each ID is wrapped in single quotes, any embedded quote is doubled, and a null
            // becomes an empty string; the pieces are then joined with commas. Example: ["A1",
            // "O'B"] becomes 'A1','O''B'. The business layer receives both this string and
            // SellerIDList.
            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? string.Empty).Replace("'", "''"))) + "'";


            try
            {
                int tempCompanyID = tokenResponse.CompanyID;
            }
            catch (Exception ex)
            {
                response.MessageCode = 4002;
                response.MessageContent = "CompanyID不存在；" + ex;
                return response.GetResponse();
            }
            // CompanyID is passed to the business call as its own argument, and a value of 0 is
            // refused with 4002.
            if (tokenResponse.CompanyID == 0)
            {
                response.MessageCode = 4002;
                response.MessageContent = "CompanyID不能等于0；";
                return response.GetResponse();
            }

            // Of the actions here, only this one and GetSaleStatisticData pass CompanyID as an
            // argument.
            response.Data = new MainPageSaleBussiness(tokenResponse).GetInstantSaleData(input, tokenResponse.CompanyID);
            return response.GetResponse();
        }

        /// <summary>
        /// 销量统计
        /// </summary>
        /// <returns></returns>
        [Route("GetSaleStatisticData")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost()]
        public IHttpActionResult GetSaleStatisticData(InputDto input)
        {
            var response = new ReturnResponse<Model.MainPage.Dto.SaleStatistic.SaleStatisticOutputDto>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            DateTime theOrderDate;
            // Both OrderDateFrom and OrderDateTo must be non-empty and must parse. The shared out
            // variable is overwritten and never read, so only validity counts. Both emptiness
            // checks run before either string is parsed.
            if (string.IsNullOrEmpty(input.OrderDateFrom)
                || string.IsNullOrEmpty(input.OrderDateTo)
                || !DateTime.TryParse(input.OrderDateFrom, out theOrderDate)
                || !DateTime.TryParse(input.OrderDateTo, out theOrderDate))
            {
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }

            // The order check reads input.StartTime and input.EndTime, not the strings validated
            // above, and compares date parts only. Example: a start at 18:00 and an end at 09:00
            // on the same date is accepted.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }

            // Seller narrowing works as in GetInstantSaleData: an empty request means all
            // available sellers, otherwise the list is filtered ignoring case, and an empty result
            // returns without Data.
            List<SellerIDResponse> availableSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = availableSellerIDs.Select(x => x.SellerID).ToList();
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => availableSellerIDs.Any(s => string.Equals(s.SellerID, x, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                //自己没有店铺
                return response.GetResponse();
            }


            // Same quoting as in GetInstantSaleData: for example, ["S1", "S2"] becomes 'S1','S2'.
            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? string.Empty).Replace("'", "''"))) + "'";


            try
            {
                int tempCompanyID = tokenResponse.CompanyID;
            }
            catch (Exception ex)
            {
                response.MessageCode = 4002;
                response.MessageContent = "CompanyID不存在；" + ex;
                return response.GetResponse();
            }
            // Zero is refused here as well, because CompanyID is handed to GetSaleStatisticData
            // below.
            if (tokenResponse.CompanyID == 0)
            {
                response.MessageCode = 4002;
                response.MessageContent = "CompanyID不能等于0；";
                return response.GetResponse();
            }


            response.Data = new MainPageSaleBussiness(tokenResponse).GetSaleStatisticData(input, tokenResponse.CompanyID);
            return response.GetResponse();
        }

        /// <summary>
        /// 买家地图
        /// </summary>
        /// <returns></returns>
        [Route("GetBuyerMapData")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost()]
        public IHttpActionResult GetBuyerMapData(InputDto input)
        {
            var response = new ReturnResponse<Model.MainPage.Dto.BuyerMap.BuyerMapOutputDto>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");


            // This action runs no date or order checks and goes straight to seller narrowing, so
            // any date fields reach the business layer as sent.
            List<SellerIDResponse> availableSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = availableSellerIDs.Select(x => x.SellerID).ToList();
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => availableSellerIDs.Any(s => string.Equals(s.SellerID, x, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            // An empty allowed list returns without Data and without an error code, as in the
            // other actions.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                //自己没有店铺
                return response.GetResponse();
            }


            // The quoted string is built the same way as elsewhere and is the only change made to
            // input besides SellerIDList.
            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? string.Empty).Replace("'", "''"))) + "'";



            // No CompanyID is passed and there is no zero check before this call.
            response.Data = new MainPageSaleBussiness(tokenResponse).GetBuyerMapData(input);
            return response.GetResponse();
        }

        /// <summary>
        /// 销售异动
        /// </summary>
        /// <returns></returns>
        [Route("GetSaleAbnormalFluctuationData")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost()]
        public IHttpActionResult GetSaleAbnormalFluctuationData(InputDto input)
        {
            var response = new ReturnResponse<Model.MainPage.Dto.SaleAbnormalFluctuation.SaleAbnormalFluctuationOutputDto>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");


            // Like GetBuyerMapData, this action skips date validation and only narrows sellers.
            List<SellerIDResponse> availableSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = availableSellerIDs.Select(x => x.SellerID).ToList();
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => availableSellerIDs.Any(s => string.Equals(s.SellerID, x, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                //自己没有店铺
                return response.GetResponse();
            }


            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? string.Empty).Replace("'", "''"))) + "'";



            // The business call also receives IsRegister and UserID, the same pair used above to
            // choose the available sellers.
            response.Data = new MainPageSaleBussiness(tokenResponse).GetSaleAbnormalFluctuationData(input, tokenResponse.IsRegister, tokenResponse.UserID);
            return response.GetResponse();
        }

        /// <summary>
        /// 销售前十
        /// </summary>
        /// <returns></returns>
        [Route("GetSaleTop10Data")]
        [ModulePrivilegeAuthorize(ModulesID = "401101")]
        [HttpPost()]
        public IHttpActionResult GetSaleTop10Data(InputDto input)
        {
            var response = new ReturnResponse<Model.MainPage.Dto.SaleTop10.SaleTop10Output>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            DateTime theDate;
            // Validation matches GetSaleStatisticData: both date strings must be present and
            // parseable, and the parsed value is unused.
            if (string.IsNullOrEmpty(input.OrderDateFrom)
                || string.IsNullOrEmpty(input.OrderDateTo)
                || !DateTime.TryParse(input.OrderDateFrom, out theDate)
                || !DateTime.TryParse(input.OrderDateTo, out theDate))
            {
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }

            // Only calendar dates are compared, so a start and end on the same day always pass
            // this check.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }


            // Narrowing is identical to the other actions; a caller with no allowed sellers gets
            // an empty response instead of a top-ten list.
            List<SellerIDResponse> availableSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = availableSellerIDs.Select(x => x.SellerID).ToList();
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => availableSellerIDs.Any(s => string.Equals(s.SellerID, x, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                //自己没有店铺
                return response.GetResponse();
            }


            // Builds the same quoted, comma-separated form, for example 'S1','S2'.
            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? string.Empty).Replace("'", "''"))) + "'";



            response.Data = new MainPageSaleBussiness(tokenResponse).GetSaleTop10Data(input);
            return response.GetResponse();
        }

        /// <summary>
        /// 订单日期统计
        /// </summary>
        /// <returns></returns>
        [Route("GetOrderDateAnalysisData")]
        [ModulePrivilegeAuthorize(ModulesID = "310701")]
        [HttpPost()]
        public IHttpActionResult GetOrderDateAnalysisData(InputDto input)
        {
            // This action is gated by module 310701 instead of the 401101 used by the sales cards.
            // Otherwise it runs the same date, order and seller steps as GetSaleStatisticData,
            // without the CompanyID checks.
            var response = new ReturnResponse<Model.MainPage.Dto.OrderDateAnalysis.OrderDateAnalysisOutputDto>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            DateTime theOrderDate;
            if (string.IsNullOrEmpty(input.OrderDateFrom)
                || string.IsNullOrEmpty(input.OrderDateTo)
                || !DateTime.TryParse(input.OrderDateFrom, out theOrderDate)
                || !DateTime.TryParse(input.OrderDateTo, out theOrderDate))
            {
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }

            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }

            List<SellerIDResponse> availableSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = availableSellerIDs.Select(x => x.SellerID).ToList();
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => availableSellerIDs.Any(s => string.Equals(s.SellerID, x, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            // An empty allowed list returns without Data, before the quoted string is built.
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                //自己没有店铺
                return response.GetResponse();
            }


            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? string.Empty).Replace("'", "''"))) + "'";



            // Unlike GetInstantSaleData and GetSaleStatisticData, this call gets no CompanyID
            // argument.
            response.Data = new MainPageSaleBussiness(tokenResponse).GetOrderDateAnalysisData(input);
            return response.GetResponse();
        }

        /// <summary>
        /// 功能更新
        /// </summary>
        /// <returns></returns>
        [Route("GetUpdateLogData")]
        [HttpPost()]
        public IHttpActionResult GetUpdateLogData(InputDto input)
        {
            // This action has no privilege attribute, no date checks and no seller narrowing, so
            // input, including any SellerID the client sent, is forwarded as received.
            var response = new ReturnResponse<List<Model.MainPage.Dto.UpdateLog.UpdateLogOutputDto>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");


            // Only the token decides which MainPageSaleBussiness serves the request; the InputDto
            // is not touched before this call.
            response.Data = new MainPageSaleBussiness(tokenResponse).GetUpdateLogData(input);
            return response.GetResponse();
        }

        /// <summary>
        /// 评价信息
        /// </summary>
        /// <returns></returns>
        [Route("GetReviewData")]
        [ModulePrivilegeAuthorize(ModulesID = "800201")]
        [HttpPost()]
        public IHttpActionResult GetReviewInfoData(InputDto input)
        {
            // This action is gated by module 800201 and runs the full date, order and seller
            // checks.
            var response = new ReturnResponse<Model.MainPage.Dto.ReviewInfo.ReviewInfoOutput>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            DateTime theOrderDate;
            if (string.IsNullOrEmpty(input.OrderDateFrom)
                || string.IsNullOrEmpty(input.OrderDateTo)
                || !DateTime.TryParse(input.OrderDateFrom, out theOrderDate)
                || !DateTime.TryParse(input.OrderDateTo, out theOrderDate))
            {
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }

            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }


            List<SellerIDResponse> availableSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = availableSellerIDs.Select(x => x.SellerID).ToList();
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => availableSellerIDs.Any(s => string.Equals(s.SellerID, x, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                //自己没有店铺
                return response.GetResponse();
            }


            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? string.Empty).Replace("'", "''"))) + "'";

            // SellerID now holds only allowed IDs in quoted form; SellerIDList holds the same IDs
            // unquoted.
            response.Data = new MainPageSaleBussiness(tokenResponse).GetReviewInfoData(input);
            return response.GetResponse();
        }

        /// <summary>
        /// 店铺信息
        /// </summary>
        /// <returns></returns>
        [Route("GetStoreInfoData")]
        [ModulePrivilegeAuthorize(ModulesID = "501001")]
        [HttpPost()]
        public IHttpActionResult GetStoreInfoData(InputDto input)
        {
            // Gated by module 501001, this action skips date validation and only narrows sellers.
            var response = new ReturnResponse<Model.MainPage.Dto.StoreInfo.StoreInfoOutput>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");


            List<SellerIDResponse> availableSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = availableSellerIDs.Select(x => x.SellerID).ToList();
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => availableSellerIDs.Any(s => string.Equals(s.SellerID, x, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                //自己没有店铺
                return response.GetResponse();
            }


            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? string.Empty).Replace("'", "''"))) + "'";



            // The result depends only on the narrowed seller set and the token.
            response.Data = new MainPageSaleBussiness(tokenResponse).GetStoreInfoData(input);
            return response.GetResponse();
        }


        /// <summary>
        /// 利润统计
        /// </summary>
        /// <returns></returns>
        [Route("GetProfitStatisticsData")]
        [ModulePrivilegeAuthorize(ModulesID = "603701")]
        [HttpPost()]
        [ResponseType(typeof(IEnumerable<DataListResponse<ProfitStatisticsInfoOutput>>))]
        public IHttpActionResult GetProfitStatisticsData(InputDto input)
        {
            // The full date and order checks run as in GetSaleStatisticData, followed by seller
            // narrowing, without the CompanyID checks.
            var response = new ReturnResponse<ProfitStatisticsInfoOutput>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            DateTime theOrderDate;
            if (string.IsNullOrEmpty(input.OrderDateFrom)
                || string.IsNullOrEmpty(input.OrderDateTo)
                || !DateTime.TryParse(input.OrderDateFrom, out theOrderDate)
                || !DateTime.TryParse(input.OrderDateTo, out theOrderDate))
            {
                response.MessageCode = 4002;
                response.MessageContent = "查询日期为空或者格式不合法";
                return response.GetResponse();
            }

            // Example: a StartTime of the 10th and an EndTime of the 9th is refused with 4002,
            // while the same date for both is accepted.
            if (input.StartTime.Date > input.EndTime.Date)
            {
                response.MessageCode = 4002;
                response.MessageContent = "起始时间不能大于结束时间";
                return response.GetResponse();
            }

            List<SellerIDResponse> availableSellerIDs = new SystemBussiness(tokenResponse).GetAllSellerID(tokenResponse.IsRegister, tokenResponse.UserID);
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                input.SellerIDList = availableSellerIDs.Select(x => x.SellerID).ToList();
            }
            else
            {
                input.SellerIDList = input.SellerIDList.Where(x => availableSellerIDs.Any(s => string.Equals(s.SellerID, x, StringComparison.OrdinalIgnoreCase))).ToList();
            }
            if (input.SellerIDList == null || input.SellerIDList.Count == 0)
            {
                //自己没有店铺
                return response.GetResponse();
            }


            input.SellerID = "'" + string.Join("','", input.SellerIDList.Select(x => (x ?? string.Empty).Replace("'", "''"))) + "'";



            // Data is the single ProfitStatisticsInfoOutput returned by the business layer.
            response.Data = new MainPageSaleBussiness(tokenResponse).GetProfitStatisticsData(input);
            return response.GetResponse();
        }
    }
}
