/*
 * Serves Amazon order data through three Web API actions: reading an order's info, reading its
 * notes, and saving a note. Each action resolves the caller's token from the request through
 * authBussiness and throws TokenException when none is found. It then builds an
 * AmazonOrderInfoBusiness bound to that token and wraps what it returns in a ReturnResponse.
 */
using QUASATOR.Business.SaleManage;
using QUASATOR.Common.Method;
using QUASATOR.Model.SaleManage.Request;
using QUASATOR.Model.SaleManage.Response;
using QUASATOR.WebApi.Models;
using System.Web.Http;


namespace QUASATOR.WebApi.Controllers.SaleManage
{
    public class AmazonOrderInfoController : BaseController
    {
        /// <summary>
        /// 获取订单信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult GetAmazonOrderInfo(GetAmazonOrderInfoRequest request)
        {
            var returnResponse = new ReturnResponse<GetAmazonOrderInfoResponse>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            AmazonOrderInfoBusiness business = new AmazonOrderInfoBusiness(token);
            var response = business.GetAmazonOrderInfo(request.OrderID, request.ReviewID);
            returnResponse.Data = response;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 获取备注
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public IHttpActionResult GetOrderNotes(string orderId)
        {
            // This action has no HttpGet or HttpPost attribute, so Web API takes the verb from the
            // "Get" prefix of its name, and orderId, a simple type, binds from the query string.
            var returnResponse = new ReturnResponse<GetOrderNotesResponse>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            AmazonOrderInfoBusiness business = new AmazonOrderInfoBusiness(token);
            var response = business.GetOrderNotes(orderId);
            returnResponse.Data = response;
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 保存备注
        /// </summary>
        /// <param name="orderNote"></param>
        /// <returns></returns>
        [HttpPost]
        public IHttpActionResult SaveNotes(OrderNote orderNote)
        {
            var returnResponse = new ReturnResponse<string>();
            var token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            AmazonOrderInfoBusiness business = new AmazonOrderInfoBusiness(token);
            // AddUser is overwritten from the token before saving, so any value the client sent in
            // orderNote is discarded.
            orderNote.AddUser = token.UserID;
            business.AddNote(orderNote);
            // Unlike the two read actions, no data is returned; the reply carries only the
            // explicit success code and a fixed message.
            returnResponse.MessageCode = MessageCode.Success;
            returnResponse.MessageContent = "Save Success";
            return returnResponse.GetResponse();
        }
    }
}
