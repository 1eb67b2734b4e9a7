/*
 * Serves app-level system data: version checks with upgrade mode, the signed-in user's profile,
 * and the user's seller accounts. The version check compares the server's current and minimum
 * versions against the app's own as System.Version values built by ParseVersion. That comparison
 * picks whether an upgrade is offered and whether it is forced. The profile and seller actions
 * both resolve the caller from the request token through authBussiness. Only the seller list
 * throws TokenException when the token is unknown.
 */
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Business.Request;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.App;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;
using System;
using System.Collections.Generic;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.App
{
    /// <summary>
    /// app系统
    /// </summary>
    [RoutePrefix("api/app/system")]
    public class AppSystemController : AppBaseController
    {
        /// <summary>
        /// 获取版本信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [AllowAnonymous]
        [HttpPost]
        [Route("version")]
        public IHttpActionResult Version(WebApi.Models.Request.App.AppVersionRequest request)
        {
            ReturnResponse<VersionResponse> ret = new ReturnResponse<VersionResponse>();

            // A null model means no version record exists for this platform: LoadAppVersion is
            // called with the reported version, and the reply is 2001.
            VersionResponse model = authBussiness.GetAppVersion(request.Platform);
            if (model == null)
            {
                authBussiness.LoadAppVersion(request.Platform, request.VersionNumber);
                ret.MessageCode = 2001;
            }
            else
            {
                //提升到整型进行加减法
                Version sVersionNumber = ParseVersion(model.VersionNumber);
                //请求App的版本
                Version rVersionNumber = ParseVersion(request.VersionNumber);
                //提升到整型进行加减法
                Version uVersionNumber = ParseVersion(StringHelper.NullToString(model.MinVersionNumber, model.VersionNumber));
                //是否有新的APP可以升级
                model.IsUpgrade = sVersionNumber > rVersionNumber;
                // UpgradeMode is set only when an upgrade exists; otherwise it keeps the value
                // GetAppVersion returned.
                if (model.IsUpgrade)
                {
                    // Take server 2.0, minimum 1.5. App 1.2 is below the minimum and gets mode 2,
                    // forced. App 1.8 lies between and gets mode 0. App 1.5 equals the minimum and
                    // gets mode 1. App 2.0 gets IsUpgrade false.
                    if (rVersionNumber < uVersionNumber)
                    {
                        //升级方式（强制升级）
                        model.UpgradeMode = 2;
                    }
                    else if (rVersionNumber > uVersionNumber && rVersionNumber < sVersionNumber)
                    {
                        //升级方式（不升级冰箱提示）
                        model.UpgradeMode = 0;
                    }
                    else if (rVersionNumber == uVersionNumber && rVersionNumber < sVersionNumber)
                    {
                        //升级方式（会升级灰冰箱提示）
                        model.UpgradeMode = 1;
                    }
                }

                // Any known platform answers 2000, whether or not an upgrade is offered.
                ret.MessageCode = 2000;
                ret.Data = model;
            }

            return ret.GetResponse();
        }

        /// <summary>
        /// 获取个人信息
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        [Route("personal")]
        public IHttpActionResult PersonalInfo()
        {
            ReturnResponse<object> ret = new ReturnResponse<object>();

            // GetPersonalInfo returns null for an unknown token, and that is reported as 2001
            // rather than thrown.
            TokenResponse token = authBussiness.GetPersonalInfo(Token());
            if (token == null)
            {
                ret.MessageCode = 2001;
            }
            else
            {
                ret.MessageCode = 2000;
                // Only selected fields are exposed. A Tel value exactly 36 characters long is sent
                // back as empty, and CompanyName is always an empty string.
                ret.Data = new
                {
                    UserID = token.UserID,
                    UserName = token.UserName,
                    Tel = token.Tel.Length == 36 ? "" : token.Tel,
                    Email = token.Email,
                    ExpirationTime = token.ExpirationTime,
                    IsRegister = token.IsRegister,
                    CompanyName = "",
                };
            }

            return ret.GetResponse();
        }

        /// <summary>
        /// 获取全部的sellerid
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [HttpPost]
        [Route("sellerlist")]
        public IHttpActionResult GetAllSeller(AppBaseRequest request)
        {
            ReturnResponse<DataListResponse<SellerIDResponse>> ret = new ReturnResponse<DataListResponse<SellerIDResponse>>();

            TokenResponse token = authBussiness.GetAppTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }

            // The same lookup QueryMails uses when no seller is given, keyed on registration
            // status and user ID.
            List<SellerIDResponse> list = new SystemBussiness(token).GetAllSellerID(token.IsRegister, token.UserID);
            ret.Data = new DataListResponse<SellerIDResponse>();
            // Total is the full list count; no paging is applied.
            ret.Data.Total = list.Count;
            // Each seller is enriched in place with a country name and marketplace type derived
            // from its MarketplaceId.
            list.ForEach(u =>
                {
                    u.CountryName = CurrencyHelper.GetCountryByMarketplaceId(u.MarketplaceId);
                    u.MarketplaceType = CurrencyHelper.GetMarketplaceTypeByMarketplaceId(u.MarketplaceId);
                }
            );
            ret.Data.List = list;

            return ret.GetResponse();
        }

        private static Version ParseVersion(string value)
        {
            string[] parts = value.Split('.');
            int[] n = new int[4];
            // Parts beyond the fourth are ignored, and missing parts stay 0: "3.1.4.1.5" becomes
            // 3.1.4.1.
            for (int i = 0; i < parts.Length && i < 4; i++)
            {
                // Convert.ToInt32 throws FormatException on a non-numeric part such as "1.2a" or
                // an empty one such as "1..2".
                n[i] = Convert.ToInt32(parts[i]);
            }
            return new Version(n[0], n[1], n[2], n[3]);
        }
    }
}
