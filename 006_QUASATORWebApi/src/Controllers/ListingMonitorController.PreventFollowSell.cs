/*
 * Exposes HTTP POST endpoints for keyword monitoring and for the prevent-follow-sell (跟卖) watch
 * list. Each action first resolves the caller through authBussiness.GetTokenResponse and throws
 * TokenException when no token matches. It then validates the request and hands the work to
 * ListingMonitorBussiness or Amazon_PreventFollowSellListNewBussiness, wrapping the outcome in
 * ReturnResponse with MessageCode 2000 or 4002. Both save actions split pasted text into lines,
 * collect every per-line error, and write nothing if any error exists. Otherwise they run a quota
 * check, fill title and image from GetApiAmazon_ASIN_List, and persist. The list query and the
 * Excel export apply the same company setting that can narrow the Lister filter to the caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Http;
using System.Web.Http.Description;
using Newtonsoft.Json;
using QUASATOR.Business;
using QUASATOR.Business.ListingMonitor;
using QUASATOR.Business.SystemFrameWork;
using QUASATOR.Common;
using QUASATOR.Common.Excel;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.ListingMonitor;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.ListingMonitor.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using QUASATOR.WebApi.Models.Request;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// 监控控制器
    /// </summary>
    public partial class ListingMonitorController : BaseController
    {

        #region 关键词监控

        /// <summary>
        /// 关键词监控-保存关键词
        /// </summary>

        [ModulePrivilegeAuthorize(ModulesID = "801802")]
        [Route("SaveKeywords")]
        [HttpPost]
        public IHttpActionResult SaveKeywords(SaveKeywordsRequest request)
        {
            // Validation runs as an if/else chain, so only the first failing check is reported and
            // nothing reaches the business layer. Only the final else branch parses keywords,
            // checks quota, fetches Amazon data and saves.
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            // A missing token is thrown as TokenException rather than returned as a 4002 response,
            // so an invalid session never reaches validation.
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
                throw new TokenException("");

            // The ASIN must be an uppercase "B" followed by 8 to 10 uppercase letters or digits,
            // so 9 to 11 characters in all. "B00002N8CZ" (B plus 9) passes. A lowercase
            // "b00002n8cz" fails, because no IgnoreCase option is given.
            Regex regChk = new Regex(@"^B[A-Z0-9]{8,10}$");
            if (string.IsNullOrEmpty(QUASATOR.Common.StringHelper.NullToString(request.MarketPlaceName)))
            {
                returnResponse.MessageCode = 4002; returnResponse.MessageContent = "市场不能为空！";
            }
            else if (string.IsNullOrEmpty(request.ASIN))
            {
                returnResponse.MessageCode = 4002; returnResponse.MessageContent = "ASIN不能为空！";
            }
            else if (!regChk.IsMatch(request.ASIN))
            {
                returnResponse.MessageCode = 4002; returnResponse.MessageContent = "ASIN格式不正确！";
            }
            else if (string.IsNullOrEmpty(request.KeywordsContent))
            {
                returnResponse.MessageCode = 4002; returnResponse.MessageContent = "关键词不能为空！";
            }
            else
            {
                #region 补充亚马逊数据API

                //获取关键词
                List<string> keywords = new List<string>();
                //获取商品信息
                DataTable dtApi = new DataTable();
                // dtApi describes the single monitored ASIN and is passed to AddKeywords with the
                // keyword models. Title, ImageUrl and PASIN stay empty until the Amazon lookup
                // fills them.
                dtApi.Columns.Add("MarketPlaceName");
                dtApi.Columns.Add("ASIN");
                dtApi.Columns.Add("Title");
                dtApi.Columns.Add("ImageUrl");
                dtApi.Columns.Add("IsParent");
                dtApi.Columns.Add("PASIN");
                DataRow dr = dtApi.NewRow();
                dr["ASIN"] = request.ASIN;
                dr["MarketPlaceName"] = request.MarketPlaceName;
                // -1 marks the parent flag as not yet known (待确认). It is replaced only when the
                // Amazon lookup returns a result. The column has no declared type, so ADO.NET
                // stores the value as a string.
                dr["IsParent"] = -1;//待确认

                dtApi.Rows.Add(dr);

                //获取关键词
                List<string> lstKeywordInfo = new List<string>();
                List<Amazon_KeywordsMonitoring> keywordsMonitorModelList = new List<Amazon_KeywordsMonitoring>();
                // Keywords are one per line, split on "\n" only. Blank results of the split are
                // dropped, and lines that are only spaces are skipped inside the loop.
                string[] ArrKeywords = request.KeywordsContent.Trim().Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string strKeywords in ArrKeywords)
                {
                    if (!string.IsNullOrEmpty(strKeywords.Trim()))
                    {
                        // The length limits are measured on the line as split, before trimming.
                        // Lengths 3 to 100 pass: "ab" gives the "不能小于3" message and a
                        // 101-character line gives "不能大于100". An error does not stop the model
                        // from being built, but any error blocks the whole save below.
                        if (strKeywords.Length > 100)
                            lstKeywordInfo.Add("'Keyword:" + strKeywords + "  长度不能大于100！'<br/>");
                        else if (strKeywords.Length < 3)
                            lstKeywordInfo.Add("'Keyword:" + strKeywords + "  长度不能小于3！'<br/>");
                        // Duplicates are found by exact, case-sensitive comparison of the trimmed
                        // text against keywords already accepted in this request. For
                        // "shoe\nshoe", the second line is reported as 已重复.
                        if (keywords.Contains(strKeywords.Trim()))
                            lstKeywordInfo.Add("'Keyword:" + strKeywords + "  已重复！'<br/>");

                        // One monitoring record is built per keyword line. Each gets a new GUID
                        // RecordID, the caller's company and user, Status 1 and IsValid "1", and
                        // the trimmed keyword as SearchKeywords.
                        Amazon_KeywordsMonitoring keywordsMonitorModel = new Amazon_KeywordsMonitoring();
                        keywordsMonitorModel.CompanyID = tokenResponse.CompanyID;
                        keywordsMonitorModel.RecordID = QUASATOR.Common.DefaultFunction.GetGuid();
                        keywordsMonitorModel.MarketPlaceName = request.MarketPlaceName;
                        keywordsMonitorModel.Asin = request.ASIN;
                        keywordsMonitorModel.InputDate = DateTime.Now;
                        keywordsMonitorModel.IsPPC = 0;//0为否 1为是
                        keywordsMonitorModel.InputUserID = tokenResponse.UserID;
                        keywordsMonitorModel.Status = 1;
                        keywordsMonitorModel.IsValid = "1";
                        keywordsMonitorModel.SearchKeywords = strKeywords.Trim();
                        keywordsMonitorModel.CategoryName = request.CategoryName;

                        // The responsible-user list is stored as comma-wrapped IDs. It starts out
                        // holding only the caller, e.g. user 12 gives ",12,".
                        keywordsMonitorModel.Lister = "," + tokenResponse.UserID + ",";

                        keywordsMonitorModelList.Add(keywordsMonitorModel);
                        keywords.Add(strKeywords.Trim());
                    }
                }
                // When any line failed, all messages are returned joined by "<br/>" and nothing is
                // saved. MessageCode is not assigned on this path.
                if (lstKeywordInfo != null && lstKeywordInfo.Count > 0)
                {
                    returnResponse.MessageContent = string.Join("<br/>", lstKeywordInfo.ToArray());
                }
                else
                {
                    if (dtApi.Rows.Count == 0)
                    {
                        returnResponse.MessageCode = 4002;
                        returnResponse.MessageContent = "未检测到有效数据";
                    }
                    else
                    {
                        try
                        {
                            // CheckKeywords returns the keywords already stored for this company,
                            // market and ASIN. Those are removed from the list by exact
                            // SearchKeywords match. Example: submitting a, b, c while b exists
                            // leaves a and c to save, and the reply reports 2 added and b as
                            // existing.
                            List<string> ExistKeywords = new QUASATOR.Business.ListingMonitor.ListingMonitorBussiness().CheckKeywords(tokenResponse.CompanyID, request.MarketPlaceName, request.ASIN, keywords);
                            if (ExistKeywords != null && ExistKeywords.Count > 0)
                            {
                                keywordsMonitorModelList = keywordsMonitorModelList.Where(s => !ExistKeywords.Contains(s.SearchKeywords)).ToList();
                            }

                            if (keywordsMonitorModelList != null && keywordsMonitorModelList.Count > 0)
                            {
                                // Quota is checked against keywords.Count, the number of keywords
                                // submitted, including any already stored. A non-empty string is a
                                // refusal text and ends the request with 4002 before any Amazon
                                // lookup or write.
                                string canAddService = new QUASATOR.Business.ListingMonitor.ListingMonitorBussiness().CheckIsCanAddReviewOrASIN(tokenResponse.CompanyID, keywords.Count, "KeywordsMonitor");
                                if (!string.IsNullOrEmpty(canAddService))
                                {
                                    returnResponse.MessageCode = 4002;
                                    returnResponse.MessageContent = canAddService;
                                    return returnResponse.GetResponse();
                                }

                                //获取亚马逊数据
                                List<Amazon_ASIN> amazonAsinModelList = new QUASATOR.Business.ListingMonitor.ListingMonitorBussiness().GetApiAmazon_ASIN_List(request.MarketPlaceName, new List<string>() { request.ASIN }, Token());
                                if (amazonAsinModelList != null && amazonAsinModelList.Count > 0)
                                {
                                    // The first lookup result is copied into every row of dtApi;
                                    // dtApi was given exactly one row above.
                                    foreach (DataRow rows in dtApi.Rows)
                                    {
                                        rows["Title"] = amazonAsinModelList[0].Title;
                                        rows["ImageUrl"] = amazonAsinModelList[0].ImageUrl;
                                        rows["IsParent"] = amazonAsinModelList[0].IsParent;
                                        rows["PASIN"] = amazonAsinModelList[0].PASIN;
                                    }
                                }

                                // Only the filtered, new keyword models are saved. The success
                                // count therefore excludes keywords reported as already existing.
                                new QUASATOR.Business.ListingMonitor.ListingMonitorBussiness().AddKeywords(keywordsMonitorModelList, dtApi);
                                returnResponse.MessageContent = string.Format("成功添加关键词{0}个！", keywordsMonitorModelList.Count.ToString());
                                if (ExistKeywords != null && ExistKeywords.Count > 0)
                                    returnResponse.MessageContent += string.Format("<br/>以下关键词已经存在无法添加：{0}", string.Join(",", ExistKeywords.ToArray()));

                                returnResponse.MessageCode = 2000;
                            }
                            else if (ExistKeywords != null && ExistKeywords.Count > 0)
                            {
                                returnResponse.MessageContent = string.Format("以下关键词已经存在无法添加：{0}", string.Join(",", ExistKeywords.ToArray()));
                            }
                            else
                            {
                                // This is reached when no keyword line survived parsing, e.g.
                                // KeywordsContent of only spaces, which trims to an empty string
                                // and yields no lines.
                                returnResponse.MessageContent = "请确认是否已经输入关键词";
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the checks, the Amazon lookup or the save becomes
                            // a 4002 reply carrying ex.Message. It is logged with the raw keyword
                            // text as the parameter.
                            returnResponse.MessageCode = 4002;
                            returnResponse.MessageContent = ex.Message;
                            LogHelper.LogError(Request.RequestUri.AbsoluteUri, tokenResponse, "Amazon 关键词监控", "添加关键词", "参数:" + JsonConvert.SerializeObject(request.KeywordsContent), ex.ToString());
                        }
                    }
                }
                #endregion
            }
            return returnResponse.GetResponse();
        }
        #endregion

        #region 防跟卖提醒

        /// <summary>
        /// 防跟卖-查询
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "810201")]
        [Route("GetAmazon_PreventFollowSellListNew")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<Amazon_PreventFollowSellListNewResponse>>))]
        public IHttpActionResult GetAmazon_PreventFollowSellListNew(Amazon_PreventFollowSellListNewRequest request)
        {
            ReturnResponse<DataListResponse<Amazon_PreventFollowSellListNewResponse>> returnResponse = new ReturnResponse<DataListResponse<Amazon_PreventFollowSellListNewResponse>>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");
            // The company from the token replaces whatever CompanyID the client sent, so the query
            // is scoped to the caller's company.
            request.CompanyID = tokenResponse.CompanyID;

            //获取公司设置-防跟卖listing列表的负责人是否只显示本人
            var apiBusiness = new QUASATOR.Business.SystemFrameWork.ControlsHelper(tokenResponse);
            // The company setting IsAmzListingLister equal to "1" forces the Lister filter to the
            // caller's own user ID. This applies unless the token's IsRegister flag is set.
            // Otherwise the Lister value sent by the client is used unchanged.
            string isAmzListingLister = apiBusiness.FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");
            if (isAmzListingLister == "1" && !tokenResponse.IsRegister)
            {
                request.Lister = tokenResponse.UserID;
            }

            Amazon_PreventFollowSellListNewBussiness amazonRatingMonitorBussiness = new Amazon_PreventFollowSellListNewBussiness();
            DataListResponse<Amazon_PreventFollowSellListNewResponse> dataListResponse = amazonRatingMonitorBussiness.GetAmazon_PreventFollowSellListNew(request);

            //获得企业微信用户信息
            System.Data.DataTable dtWeChat = amazonRatingMonitorBussiness.GetWeChatUserList(tokenResponse.CompanyID);

            if (dataListResponse.List != null && dataListResponse.List.Count > 0)
            {
                // userNameList maps user IDs to display names. It is used to turn the ID lists in
                // Lister and Updater into readable names.
                Dictionary<string, string> userNameList = new SystemBussiness().GetUserListByCompanyID(tokenResponse.CompanyID);

                foreach (Amazon_PreventFollowSellListNewResponse item in dataListResponse.List)
                {
                    //企业微信用户显示名称
                    if (!string.IsNullOrEmpty(item.WechatLoginOpenIdList))
                    {

                        List<string> lstWechatUserNameList = new List<string>();
                        // WechatLoginOpenIdList is a comma-separated list of open IDs. Each ID is
                        // matched with DataTable.Select, with single quotes doubled so the filter
                        // expression stays well formed. IDs with no match are dropped, so "o1,o2"
                        // where only o1 is known yields just o1's user name.
                        foreach (string strWechatLoginOpenId in item.WechatLoginOpenIdList.ToString().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            DataRow[] dr = dtWeChat.Select(" WechatLoginOpenId = '" + strWechatLoginOpenId.Replace("'", "''") + "' ");
                            if (dr != null && dr.Length > 0)
                            {
                                lstWechatUserNameList.Add(dr[0]["UserName"].ToString());
                            }
                        }

                        item.WechatUserName = string.Join(",", lstWechatUserNameList);
                    }

                    // Lister IDs are replaced by names. Empty pieces from the leading and trailing
                    // commas are skipped, and IDs missing from userNameList are kept as the raw
                    // ID. Example: ",5,9," with only 5 known becomes "<name of 5>,9".
                    if (!string.IsNullOrEmpty(item.Lister))
                    {
                        string userid = item.Lister;
                        if (!string.IsNullOrEmpty(userid))
                        {
                            var ids = userid.Split(',').ToList();
                            string updatenameids = "";
                            foreach (var id in ids)
                            {
                                if (!string.IsNullOrEmpty(id))
                                {
                                    // The first name is added without a separator and every later
                                    // one with a leading comma, so the result has no stray commas.
                                    updatenameids += string.IsNullOrEmpty(updatenameids) ? (userNameList.ContainsKey(id) ? userNameList[id] : id) : "," + (userNameList.ContainsKey(id) ? userNameList[id] : id);
                                }
                            }
                            userid = updatenameids;
                        }

                        item.Lister = userid;
                    }
                    // Updater is mapped the same way. An unknown ID is left as it is.
                    item.Updater = (userNameList.ContainsKey(item.Updater) ? userNameList[item.Updater] : item.Updater);
                }
            }

            // The reply is built from a fresh DataListResponse holding only List and Total of the
            // business result.
            returnResponse.Data = new DataListResponse<Amazon_PreventFollowSellListNewResponse>();
            returnResponse.Data.List = dataListResponse.List;
            returnResponse.Data.Total = dataListResponse.Total;

            return returnResponse.GetResponse();
        }


        /// <summary>
        /// 获取企业员工微信用户
        /// </summary>
        [Route("GetWeChatUserList")]
        [HttpPost]
        [ResponseType(typeof(IEnumerable<DataListResponse<Amazon_PreventFollowSellListNewResponse>>))]
        public IHttpActionResult GetWeChatUserList(BaseRequest request)
        {
            // Returns the company's WeChat user table as it is. The list query above uses the same
            // table to turn open IDs into user names.
            ReturnResponse<DataTable> returnResponse = new ReturnResponse<DataTable>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            DataTable dtWeChat = new Amazon_PreventFollowSellListNewBussiness().GetWeChatUserList(tokenResponse.CompanyID);

            returnResponse.Data = dtWeChat;

            return returnResponse.GetResponse();
        }


        /// <summary>
        /// 防跟卖监控-批量导入Asin
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "810202")]
        [Route("SavePreventFollowSell")]
        [HttpPost]
        public IHttpActionResult SavePreventFollowSell(SavePreventFollowSellRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
                throw new TokenException("");

            // A missing market or empty ASIN text ends the request with 4002 and no message
            // content.
            if (string.IsNullOrEmpty(QUASATOR.Common.StringHelper.NullToString(request.MarketPlaceName)) || string.IsNullOrEmpty(QUASATOR.Common.StringHelper.NullToString(request.ASINContent)))
            {
                returnResponse.MessageCode = 4002;
                return returnResponse.GetResponse();
            }

            //--------------两种数据，首先Asin一定存在，而offercount可以为空-------------
            //小于1的肯定是不正常的数据
            List<string> listAsins = new List<string>();

            //DataTable[ASIN,offercount]
            //A.获取全部,B.获取正确数据的asin,然后读取记录
            DataTable dtUpload = new DataTable();
            // dtUpload receives one row per valid line. Title and ImageUrl are filled after the
            // Amazon lookup, and the table is then passed to BatchImportASINNew.
            dtUpload.Columns.Add("ASIN");
            dtUpload.Columns.Add("offercount");

            dtUpload.Columns.Add("Title");
            dtUpload.Columns.Add("ImageUrl");
            dtUpload.Columns.Add("MarketPlaceName");

            Regex regChk = new Regex(@"^B[A-Z0-9]{8,10}$");

            List<string> lstAsinInfo = new List<string>();
            //解析
            string[] ArrAsins = request.ASINContent.Trim().Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string strAsinsInfo in ArrAsins)
            {
                if (!string.IsNullOrEmpty(strAsinsInfo.Trim()))
                {

                    // The ASIN part is the first ten letters or digits at the start of the line
                    // plus one following whitespace character. The whitespace is part of the
                    // matched Value, which is why it is trimmed before use. A line with only an
                    // ASIN and no count does not match.
                    string strAsin = System.Text.RegularExpressions.Regex.Match(strAsinsInfo.Trim(), @"^[a-zA-z0-9]{10}\s", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Value;
                    // The count is the whitespace-led run of digits at the end of the line. For
                    // "B00002N8CZ 1" this gives " 1", and int.TryParse accepts the surrounding
                    // whitespace, giving 1. Lines failing either match are skipped with no
                    // message.
                    string strnum = System.Text.RegularExpressions.Regex.Match(strAsinsInfo.Trim(), @"\s\d+?[\s]*?$", System.Text.RegularExpressions.RegexOptions.IgnoreCase).Value;
                    int offerCountNum = 0;
                    if (strAsin.Trim().Length == 10 && int.TryParse(strnum, out offerCountNum))
                    {
                        // A parsed line is then checked in order: the strict B-prefixed ASIN
                        // format, duplication within this request, and a count below 1. Counts of
                        // 1 and above pass.
                        if (!regChk.IsMatch(strAsin.Trim()))
                            lstAsinInfo.Add("Asin:" + strAsin.Trim() + "  格式不正确！");
                        else if (listAsins.Contains(strAsin.Trim()))
                            lstAsinInfo.Add("Asin:" + strAsin.Trim() + "  已重复！");

                        else if (offerCountNum < 1)
                            lstAsinInfo.Add("Asin:" + strAsin.Trim() + "  预警数量必须大于1！");
                        else
                        {
                            DataRow rows = dtUpload.NewRow();
                            rows["ASIN"] = strAsin.Trim();
                            rows["offercount"] = offerCountNum;

                            //亚马逊爬取数据记录列
                            rows["MarketPlaceName"] = request.MarketPlaceName;

                            dtUpload.Rows.Add(rows);
                            // listAsins holds the accepted ASINs. It drives duplicate detection,
                            // the quota count and the Amazon lookup.
                            listAsins.Add(strAsin.Trim());
                        }
                    }

                }
            }
            // Any rejected line blocks the whole import with 4002 and all messages joined by
            // "<br/>".
            if (lstAsinInfo != null && lstAsinInfo.Count > 0)
            {
                returnResponse.MessageCode = 4002;
                returnResponse.MessageContent = string.Join("<br/>", lstAsinInfo.ToArray());
            }
            else
            {
                // No line matched the expected shape. The reply shows the sample format to follow.
                if (dtUpload.Rows.Count == 0)
                {
                    returnResponse.MessageContent = "未检测到有效数据，请按引号中样式输入“B00002N8CZ 1”";
                    returnResponse.MessageCode = 4002;
                }
                else
                {
                    try
                    {
                        #region 补充亚马逊数据API
                        // Quota is checked for listAsins.Count new ASINs under the "PreventFollow"
                        // service. A non-empty string is a refusal text and ends the request
                        // before any lookup or write.
                        string canAddService = new Amazon_PreventFollowSellListNewBussiness().CheckIsCanAddReviewOrASIN(tokenResponse.CompanyID, listAsins.Count, "PreventFollow");
                        if (!string.IsNullOrEmpty(canAddService))
                        {
                            returnResponse.MessageContent = canAddService; returnResponse.MessageCode = 4002; return returnResponse.GetResponse();
                        }

                        //获取亚马逊数据
                        List<Amazon_ASIN> amazonAsinModelList = new QUASATOR.Business.ListingMonitor.ListingMonitorBussiness().GetApiAmazon_ASIN_List(request.MarketPlaceName, listAsins, Token());
                        if (amazonAsinModelList != null && amazonAsinModelList.Count > 0)
                        {
                            foreach (var amazonAsinModel1 in amazonAsinModelList)
                            {
                                foreach (DataRow rows in dtUpload.Rows)
                                {
                                    if (amazonAsinModel1.ASIN == rows["ASIN"].ToString())
                                    {
                                        rows["Title"] = amazonAsinModel1.Title;
                                        rows["ImageUrl"] = amazonAsinModel1.ImageUrl;
                                        break;
                                    }

                                }
                            }
                        }
                        #endregion

                        // RemindInterval stays null unless WeChat users are given and
                        // RemindInterval parses to a non-zero integer. With users and "30" it
                        // becomes 30; "abc" or "0" leave it null.
                        int? RemindInterval = null;
                        //設置微信提醒用戶
                        if (string.Join(",", request.WeChatUserIDList) != "")
                        {
                            int remindIntervalNum = 0;
                            int.TryParse(request.RemindInterval, out remindIntervalNum);
                            if (remindIntervalNum != 0)
                                RemindInterval = remindIntervalNum;
                        }

                        //存入数据库
                        int DataCount = new Amazon_PreventFollowSellListNewBussiness().BatchImportASINNew(dtUpload, request.MarketPlaceName, tokenResponse.CompanyID, tokenResponse.UserID, request.CategoryName, request.WeChatUserIDList, request.RemindStartTime, request.RemindEndTime, RemindInterval);

                        // Success is reported once BatchImportASINNew returns without throwing.
                        returnResponse.MessageContent = "添加Asin成功！";
                        returnResponse.MessageCode = 2000;
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the quota check, the lookup or the import become a 4002
                        // reply with ex.Message, and they are not logged here.
                        returnResponse.MessageContent = ex.Message; returnResponse.MessageCode = 4002;
                    }
                }
            }
            return returnResponse.GetResponse();
        }


        /// <summary>
        /// 删除防跟卖监控列表数据
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "810203")]
        [Route("DeletePreventFollowSellListNew")]
        [HttpPost]
        public IHttpActionResult DeletePreventFollowSellListNew(DeletePreventFollowSellListNewRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();

            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            // Each ID is deleted by its own call, passing the company, the acting user and the
            // client IP address. No try/catch surrounds the loop, so an exception ends the
            // request, after the deletes already issued. A null or empty ItemID list returns a
            // response with no message set.
            if (request.ItemID != null && request.ItemID.Count > 0)
            {
                foreach (int id in request.ItemID)
                {
                    new Amazon_PreventFollowSellListNewBussiness().DeletePreventFollowSellListNew(id, tokenResponse.CompanyID, tokenResponse.UserID, HttpContext.Current.Request.UserHostAddress);
                }
                returnResponse.MessageContent = "删除成功"; returnResponse.MessageCode = 2000;
            }
            return returnResponse.GetResponse();
        }


        /// <summary>
        /// 设置排除卖家
        /// </summary>
        [Route("SaveExceptSellerName")]
        [HttpPost]
        public IHttpActionResult SaveExceptSellerName(SaveExceptSellerNameRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
                throw new TokenException("");

            try
            {
                // Both the target row IDs and at least one seller name are required before
                // anything is saved.
                if (request.Ids == null || request.Ids.Count == 0)
                {
                    returnResponse.MessageContent = "请选择要设置的ASIN！";
                    returnResponse.MessageCode = 4002;
                }
                else if (request.SellerName == null || request.SellerName.Count == 0)
                {
                    returnResponse.MessageContent = "请输入要排除的店铺！";
                    returnResponse.MessageCode = 4002;
                }
                else
                {
                    // Tab characters are removed from each seller name and names left empty are
                    // dropped, so "Shop\tA" becomes "ShopA" and "\t" is ignored.
                    List<string> sTofers = new List<string>();
                    foreach (string sf in request.SellerName)
                    {
                        if (!string.IsNullOrEmpty(sf.Replace("\t", "")))
                        {
                            sTofers.Add(sf.Replace("\t", ""));
                        }
                    }
                    AjaxResult result = new AjaxResult();
                    // The business result's Msg is passed through, and MessageCode is 2000
                    // whenever the call returns without throwing.
                    result = new Amazon_PreventFollowSellListNewBussiness().AddPreventFollowSellExcept(request.Ids, sTofers, tokenResponse.CompanyID);

                    returnResponse.MessageContent = result.Msg;
                    returnResponse.MessageCode = 2000;
                }
            }
            catch (Exception ex)
            {
                // The reply carries ex.ToString(), which includes the exception type and stack
                // trace, not only the message.
                returnResponse.MessageContent = ex.ToString();
                returnResponse.MessageCode = 4002;
            }
            return returnResponse.GetResponse();
        }


        /// <summary>
        /// 设置微信提醒用户
        /// </summary>
        [Route("SaveSetWeChatNotice")]
        [HttpPost]
        public IHttpActionResult SaveSetWeChatNotice(SaveSetWeChatNoticeRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
                throw new TokenException("");

            AjaxResult result = new AjaxResult();

            try
            {
                // Rows must be selected and at most 5 WeChat users may be set. An empty user list
                // passes validation and leaves RemindInterval null.
                if (request.Ids == null || request.Ids.Count == 0)
                {
                    returnResponse.MessageContent = "请选择要设置微信提醒的行";
                    returnResponse.MessageCode = 4002;
                }
                else if (request.WeChatUserIDList.Count > 5)
                {
                    returnResponse.MessageContent = "最多只能设置5位微信提醒用户";
                    returnResponse.MessageCode = 4002;
                }
                else
                {
                    // This is the same reminder-interval rule as in SavePreventFollowSell: a
                    // non-zero parsed value applies only when some WeChat user is given.
                    int? RemindInterval = null;
                    if (string.Join(",", request.WeChatUserIDList) != "")
                    {
                        int remindIntervalNum = 0;
                        int.TryParse(request.RemindInterval, out remindIntervalNum);
                        if (remindIntervalNum != 0)
                            RemindInterval = remindIntervalNum;
                    }

                    // The users, reminder window and interval are applied to all selected rows in
                    // a single business call, scoped to the caller's company.
                    result = new Amazon_PreventFollowSellListNewBussiness().UpdateWeChatNoticeUser(request.Ids, request.WeChatUserIDList, request.RemindStartTime, request.RemindEndTime,
                        RemindInterval, tokenResponse.CompanyID);

                    returnResponse.MessageContent = result.Msg;
                    returnResponse.MessageCode = 2000;
                }
            }
            catch (Exception ex)
            {
                returnResponse.MessageContent = ex.ToString();
                returnResponse.MessageCode = 4002;
            }
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 修改跟卖正常数量
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "810202")]
        [Route("SaveOfferCount")]
        [HttpPost]
        public IHttpActionResult SaveOfferCount(SaveOfferCountRequest request)
        {
            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");

            List<Amazon_PreventFollowSellListNew> modelList = new List<Amazon_PreventFollowSellListNew>();
            Regex clk = new Regex(@"^[1-9]\d*$");
            try
            {
                // One update model is built per submitted offer, stamped with the current time and
                // the caller as Updater. The offercount value is taken from the request as given.
                foreach (Model.ListingMonitor.Request.OfferCount item in request.offers)
                {
                    Amazon_PreventFollowSellListNew model = new Amazon_PreventFollowSellListNew();
                    model.lastUpdateTime = DateTime.Now;
                    model.CompanyID = tokenResponse.CompanyID;
                    model.Updater = tokenResponse.UserID;
                    model.id = item.ID;
                    model.offercount = item.offercount;
                    modelList.Add(model);
                }
                // An empty offers list skips the update and returns without a message.
                if (modelList.Count > 0)
                {
                    foreach (Amazon_PreventFollowSellListNew model in modelList)
                    {
                        // Rows are updated by separate calls. If one throws, the rows before it
                        // have already been updated and the reply is 4002 with the exception text.
                        new Amazon_PreventFollowSellListNewBussiness().UpdateOfferCount(model);
                    }
                    returnResponse.MessageContent = "操作成功,请到导入ASIN页面查看";
                    returnResponse.MessageCode = 2000;
                }
            }
            catch (Exception ex)
            {
                returnResponse.MessageContent = ex.ToString();
                returnResponse.MessageCode = 4002;
            }
            return returnResponse.GetResponse();
        }

        /// <summary>
        /// 导出防跟卖
        /// </summary>
        [ModulePrivilegeAuthorize(ModulesID = "810204")]
        [Route("ExportAmazon_PreventFollowSellList")]
        [HttpPost]
        public HttpResponseMessage ExportAmazon_PreventFollowSellList(Amazon_PreventFollowSellListNewRequest request)
        {
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());
            if (tokenResponse == null)
                throw new TokenException("");


            //获取公司设置-防跟卖listing列表的负责人是否只显示本人
            Stream stream = null;
            DateTime dataTime = DateTime.Now;
            // Company scoping and the IsAmzListingLister rule match
            // GetAmazon_PreventFollowSellListNew, so the export covers the same rows the list
            // query would show.
            request.CompanyID = tokenResponse.CompanyID;
            var apiBusiness = new QUASATOR.Business.SystemFrameWork.ControlsHelper(tokenResponse);
            string isAmzListingLister = apiBusiness.FindDisplayMemberByValueMember(CodeTableName.SystemParameter, "IsAmzListingLister");
            if (isAmzListingLister == "1" && !tokenResponse.IsRegister)
            {
                request.Lister = tokenResponse.UserID;
            }

            // The name is the fixed prefix, the user ID, a 14-digit yyyyMMddHHmmss stamp and then
            // the current second as one or two digits, read from a second clock call, with
            // extension ".xls".
            string fileName = "AmazonPreventFollowList_" + tokenResponse.UserID + dataTime.ToString("yyyyMMddHHmmss") + System.DateTime.Now.Second.ToString() + ".xls";
            try
            {
                Amazon_PreventFollowSellListNewBussiness newBussiness = new Amazon_PreventFollowSellListNewBussiness();
                DataTable dataTable = newBussiness.ExportAmazon_PreventFollowSellList(request);
                // The exported table is written to a single sheet named "Sheet1", and the
                // resulting stream becomes the response body.
                stream = NPOIHelper.ExcelStream(dataTable, "Sheet1", true);
            }
            catch (Exception ex)
            {
                // A failure is logged with the serialized request and answered with HTTP 500 and
                // the exception message instead of a file.
                LogHelper.LogError(Request.RequestUri.AbsoluteUri, tokenResponse, "Amazon 跟卖提醒", "导出", "参数:" + JsonConvert.SerializeObject(request), ex.ToString());
                return Request.CreateErrorResponse(HttpStatusCode.InternalServerError, ex.Message);
            }

            HttpResponseMessage result = new System.Net.Http.HttpResponseMessage(HttpStatusCode.OK);
            result.Content = new StreamContent(stream);
            result.Content.Headers.ContentType = new MediaTypeHeaderValue("application/vnd.ms-excel");

            // The workbook is sent as a download attachment. Access-Control-Expose-Headers lets
            // browser scripts on another origin read Content-Disposition and so the file name.
            result.Content.Headers.ContentDisposition = new ContentDispositionHeaderValue("attachment");
            result.Content.Headers.Add("Access-Control-Expose-Headers", "Content-Disposition");
            result.Content.Headers.ContentDisposition.FileName = fileName;
            return result;
        }

        /// <summary>
        /// 获取排除卖家
        /// </summary>
        [Route("getExceptSellerName")]
        [HttpPost]
        public IHttpActionResult getExceptSellerName(ExceptSellerNameRequest request)
        {
            ReturnResponse<DataListResponse<Amazon_PreventFollowSellExceptResponse>> returnResponse = new ReturnResponse<DataListResponse<Amazon_PreventFollowSellExceptResponse>>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
                throw new TokenException("");

            try
            {
                // The query is scoped to the caller's company whatever CompanyID the client sent.
                request.CompanyID = tokenResponse.CompanyID;
                DataListResponse<Amazon_PreventFollowSellExceptResponse> dataListResponse = new Amazon_PreventFollowSellListNewBussiness().getExceptSellerName(request);

                returnResponse.Data = new DataListResponse<Amazon_PreventFollowSellExceptResponse>();
                returnResponse.Data.List = dataListResponse.List;
                // Total is set to 0 rather than copied from the business result. Only the list is
                // passed through.
                returnResponse.Data.Total = 0;
            }
            catch (Exception ex)
            {
                // On an exception the error is only logged. The reply is returned without Data and
                // without an error code or message.
                LogHelper.LogError(Request.RequestUri.AbsoluteUri + "/getExceptSellerName", tokenResponse, "Amazon 跟卖提醒/导入ASIN/排除店铺", "查询", "参数:" + JsonConvert.SerializeObject(request.Pid), ex.ToString());
            }
            return returnResponse.GetResponse();
        }


        /// <summary>
        /// 删除排除卖家
        /// </summary>
        [Route("DelPreventFollowSellExcept")]
        [HttpPost]
        public IHttpActionResult DelPreventFollowSellExcept(DelPreventFollowSellExceptRequest request)
        {

            ReturnResponse<BaseResponse> returnResponse = new ReturnResponse<BaseResponse>();
            TokenResponse tokenResponse = authBussiness.GetTokenResponse(Token());

            if (tokenResponse == null)
                throw new TokenException("");

            try
            {
                request.CompanyID = tokenResponse.CompanyID;
                // Both the exclusion record Id and its parent Pid must be positive. Zero or
                // negative values give a 4002 reply naming the bad parameter.
                if (request.Id <= 0)
                {
                    returnResponse.MessageContent = "提交的参数Id错误";
                    returnResponse.MessageCode = 4002;
                }
                else if (request.Pid <= 0)
                {
                    returnResponse.MessageContent = "提交的参数Pid错误";
                    returnResponse.MessageCode = 4002;
                }
                else
                {
                    // Success returns 2000 with no message text. Exceptions become 4002 with
                    // ex.Message and are logged with Id and Pid.
                    new Amazon_PreventFollowSellListNewBussiness().DelPreventFollowSellExcept(request);
                    returnResponse.MessageCode = 2000;
                }
            }
            catch (Exception ex)
            {
                returnResponse.MessageContent = ex.Message;
                returnResponse.MessageCode = 4002;
                LogHelper.LogError(Request.RequestUri.AbsoluteUri + "/getExceptSellerName", tokenResponse, "Amazon 跟卖提醒/导入ASIN/排除店铺", "删除", "参数:" + JsonConvert.SerializeObject(new object[] { request.Id, request.Pid }), ex.ToString());
            }
            return returnResponse.GetResponse();
        }

        #endregion
    }
}
