/*
 * Links stored advertising accounts with calls to the Amazon advertising API wrapper. It reads
 * seller and portfolio rows with SQL built at run time, and it creates or updates portfolios
 * through AdvertAPIBussiness. After each change it fetches the portfolio back, saves it locally
 * and writes a system log entry. Every database access first decrypts tokenResponse.DBconnstr, so
 * the token must carry the encrypted connection string before any method runs.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Response;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Newtonsoft.Json.Linq;
using QUASATOR.Model.AmazonPPC.APIEntity;
using QUASATOR.Model.AmazonPPC.Response;
using SqlSugar;
using QUASATOR.Model.BussinessReq.AmazonPPC;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Enum.App;
using QUASATOR.Model.AmazonPPC.APIEntity.Response;
using QUASATOR.Model.AmazonPPC.Request;
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using QUASATOR.Model.Response.AmazonPPC;

namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness : BaseBussiness
    {

        #region 构造

        public AdvertBussiness()
        {
            // The default constructor writes into the inherited tokenResponse instead of replacing
            // it, so it relies on the base class having created that object.
            this.tokenResponse.DBconnstr = MainDBConn;
        }

        public AdvertBussiness(TokenResponse token)
        {
            // The token replaces the current one entirely, so its DBconnstr must already hold the
            // encrypted string that ToDBConneactionDESDecrype expects.
            tokenResponse = token;
        }
        #endregion

        #region Account

        /// <summary>
        /// 更新Amazon_AdAccount最后AccessToken时间
        /// </summary>
        /// <param name="account"></param>
        public void UpdateAccessTokenTime(Amazon_AdAccount account)
        {
            try
            {
                BaseBLL<Amazon_AdAccount> bll = new BaseBLL<Amazon_AdAccount>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
                // Only LastUpdateAccessTokenTime and AccessToken are written, on the rows whose
                // MerchantId matches the account's, and the other values on the passed object are
                // ignored.
                bll.UpdateQzObjectColumns(account, w => w.MerchantId == account.MerchantId, s => new
                {
                    s.LastUpdateAccessTokenTime,
                    s.AccessToken
                });
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region Base

        /// <summary>
        /// 查询大类选择的AdvertSellerID
        /// </summary>
        public List<AdvertSellerIDResponse> QueryAdvertSellerID()
        {
            try
            {
                BaseBLL<AdvertSellerIDResponse> bll = new BaseBLL<AdvertSellerIDResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
                // The user ID is wrapped as %,id,% so that the LIKE below matches it as one whole
                // entry of a comma-separated OpreationUser list. For example, ID 7 matches
                // ",3,7,9," but not ",17,".
                SugarParameter[] p = new SugarParameter[]{
                    new SugarParameter("@UserID", "%,"+tokenResponse.UserID+",%")};
                string strWhere = string.Empty;
                // Registered users see every valid pairing: Amazon_Account isvalid is 1 or 3 and
                // the ad account IsValid is 1. Otherwise SQL Server reads the IsSetAccountsPer
                // system parameter and filters by operator only when it equals '1'.
                if (tokenResponse.IsRegister)
                    strWhere = "select a.SellerID,b.ProfileId,a.MarketplaceId from Amazon_Account a inner join Amazon_AdAccount b on a.MarketplaceId=b.MarketplaceId and a.MerchantId=b.MerchantId where a.isvalid in('1','3') and b.IsValid='1' order by  a.SortNo, a.Inputdate";
                else
                {
                    strWhere = " if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                    strWhere += " begin select a.SellerID,b.ProfileId,a.MarketplaceId from Amazon_Account a inner join Amazon_AdAccount b on a.MarketplaceId=b.MarketplaceId and a.MerchantId=b.MerchantId where a.isvalid in('1','3') and b.IsValid='1' and a.OpreationUser like @UserID order by  a.SortNo, a.Inputdate end ";
                    strWhere += " else begin select a.SellerID,b.ProfileId,a.MarketplaceId from Amazon_Account a inner join Amazon_AdAccount b on a.MarketplaceId=b.MarketplaceId and a.MerchantId=b.MerchantId where a.isvalid in('1','3') and b.IsValid='1' order by  a.SortNo, a.Inputdate end ";
                }
                // The @UserID parameter is passed even when the registered-user query does not use
                // it.
                return bll.QueryDataTable(strWhere.ToString(), p).ToDataList<AdvertSellerIDResponse>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region Portfolio

        /// <summary>
        /// 查询广告组合集合
        /// </summary>
        public List<PortfolioInfoResponse> QueryPortfolioList(string ProfileId, string portfolioId)
        {
            BaseBLL<PortfolioInfoResponse> bll = new BaseBLL<PortfolioInfoResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // ProfileId may hold several IDs separated by commas, and each one gets its own
            // numbered parameter so the IN list stays parameterised. For example, "11,22" yields
            // "in(@ProfileId0,@ProfileId1)".
            string[] profileIds = ProfileId.Split(',');
            List<SugarParameter> p = new List<SugarParameter>{
                new SugarParameter("@PortfolioId",portfolioId.NullToString()),
            };
            for (int i = 0; i < profileIds.Length; i++)
            {
                p.Add(new SugarParameter("@ProfileId" + i, profileIds[i]));
            }
            StringBuilder str = new StringBuilder();
            // The amount is converted to varchar so that a missing budget can appear in the same
            // column as the text '无预算上限', meaning no budget cap.
            str.Append(" select  a.portfolioId,a.name,a.servingStatus,ISNULL(convert(varchar(20),b.amount),'无预算上限') amount,b.policy,");
            // The start date is blanked for the monthlyrecurring policy, and the policy is
            // compared case-insensitively.
            str.Append(" case when lower(b.policy)='monthlyrecurring'  then NULL else b.startDate end startDate,b.endDate,a.ProfileId from Amazon_AdPortfolio a ");
            str.Append(" left join Amazon_AdPortfolioBudget b on a.portfolioId=b.portfolioId ");
            str.Append(" where a.ProfileId in(" + string.Join(",", profileIds.Select((x, i) => "@ProfileId" + i)) + ") and a.IsValid='1' ");
            // Only an exact empty string skips the single-portfolio filter and returns all valid
            // portfolios of the listed profiles, sorted by name.
            if (portfolioId != "")
            {
                str.Append(" and a.portfolioId=@PortfolioId");
            }
            str.Append(" order by a.name ");
            return bll.QueryDataTable(str.ToString(), p.ToArray()).ToDataList<PortfolioInfoResponse>();
        }
        /// <summary>
        /// 新增修改广告组合信息
        /// </summary>
        public AdvertBaseBussinessResponse OperatePortfolioInfo(AddPortfolioInfoReq req)
        {
            AdvertBaseBussinessResponse response = new AdvertBaseBussinessResponse();
            CreatePortfolios portfoliosEntity = new CreatePortfolios();
            portfoliosEntity.name = req.Name;
            portfoliosEntity.state = "enabled";
            var body = string.Empty;
            // A budget is sent only when Policy is set. A monthlyRecurring policy sends just an
            // end date, while other policies send both dates as yyyyMMdd, with a missing date sent
            // as an empty string.
            if (req.Policy.IsNotNull())
            {
                var budget = new PortfoliosBudget();
                budget.policy = req.Policy.NullToString();
                budget.amount = req.Amount;
                if (req.Policy == "monthlyRecurring")
                {
                    budget.endDate = req.EndDate.HasValue ? req.EndDate.Value.ToString("yyyyMMdd") : "";
                }
                else
                {
                    budget.startDate = req.StartDate.HasValue ? req.StartDate.Value.ToString("yyyyMMdd") : "";
                    budget.endDate = req.EndDate.HasValue ? req.EndDate.Value.ToString("yyyyMMdd") : "";
                }
                portfoliosEntity.budget = budget;
            }
            var account = GetAccountAndServiceUrlByProfileId(req.ProfileId);
            List<CreatePortfolios> createPortfoliosList = new List<CreatePortfolios>();
            // With no PortfolioId a new portfolio is created. The API body is a list even for one
            // item, and null members are left out of the JSON.
            if (!req.PortfolioId.HasValue)//新增
            {
                createPortfoliosList.Add(portfoliosEntity);
                body = JsonConvert.SerializeObject(createPortfoliosList, Newtonsoft.Json.Formatting.None
                , new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                var createPortfolioResponse = AdvertAPIBussiness.AddPortfolio(account, body);
                // The created portfolio is read back from the API, and that copy is what
                // AddAdPortfolio stores. If the read returns null, nothing is stored or logged and
                // IsSuccess keeps its default value.
                var portfolioInfo = AdvertAPIBussiness.GetPortfolioInfoDetail(account, createPortfolioResponse.portfolioId);
                if (portfolioInfo != null)
                {
                    //添加营销通广告组合
                    AddAdPortfolio(portfolioInfo, req.ProfileId);
                    AdvertSystemLog(tokenResponse.UserID,"","","添加" + req.Name + "的广告组合", account.ProfileId, createPortfolioResponse.portfolioId.ToString(), AdvertApiTypeEnum.portfolios, req.platformType);
                    response.Id = createPortfolioResponse.portfolioId; ;
                    response.IsSuccess = true;
                };
            }
            else//修改
            {
                portfoliosEntity.portfolioId = req.PortfolioId.ToString();
                createPortfoliosList.Add(portfoliosEntity);
                // An empty, non-null Policy switches to serialising null members too, so unset
                // properties are sent as explicit nulls instead of being omitted.
                if (req.Policy != null && req.Policy == string.Empty)
                {
                    body = JsonConvert.SerializeObject(createPortfoliosList, Newtonsoft.Json.Formatting.None
                        );
                }
                else
                {
                    body = JsonConvert.SerializeObject(createPortfoliosList, Newtonsoft.Json.Formatting.None
                        , new JsonSerializerSettings() { NullValueHandling = NullValueHandling.Ignore });
                }
                // The partial update goes out first, and the portfolio is then fetched again so
                // the local copy reflects what the API now holds.
                AdvertAPIBussiness.UpdatePartPortfolio(account, body);
                var portfolioInfo = AdvertAPIBussiness.GetPortfolioInfoDetail(account, req.PortfolioId.Value);
                if (portfolioInfo != null)
                {
                    //修改营销通广告组合
                    AddAdPortfolio(portfolioInfo, req.ProfileId);                  
                    // The update log records the request body that was sent and always uses
                    // WEB as the platform, while the create log uses the request's
                    // platform.
                    AdvertSystemLog(tokenResponse.UserID, "", "", "修改广告组合" + body, account.ProfileId, portfolioInfo.portfolioId.ToString(), AdvertApiTypeEnum.portfolios, OperPlatformTypeEnum.WEB);
                    // On update the returned Id comes from the request, while the create path uses
                    // the ID returned by the API.
                    response.Id = req.PortfolioId.Value;
                    response.IsSuccess = true;
                }
            }
            return response;
        }
        #endregion

        /// <summary>
        /// 查询广告活动详情
        /// </summary>
        public Amazon_AdCampaign GetCampaignDetail(QueryCampaignReq req)
        {
            var bll = new BaseBLL<Amazon_AdCampaign>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            try
            {
                // CampaignId arrives as a string and is parsed to long inside the filter, so a
                // non-numeric value throws within the try and ends up in the catch below.
                var model = bll.GetObject(w => w.ProfileId == req.ProfileId&&w.CampaignId==long.Parse(req.CampaignId), null);
                return model;
            }
            catch (Exception ex)
            {
                // The log module follows the request platform, so Jalvavia requests are logged
                // under the Jalvavia advert module.
                LogHelper.LogError("GetCampaignDetail", tokenResponse, req.platformType == OperPlatformTypeEnum.Jalvavia ? ModuNameTypeEnum.JalvaviaAdvertPPC : ModuNameTypeEnum.Advert, "AdvertBussiness->GetCampaignDetail", JsonConvert.SerializeObject(req), ex, req.platformType);
            }
            // Null is returned both when the lookup fails with a logged error and whenever
            // GetObject itself yields null, so callers cannot tell the two apart.
            return null;
        }
    }
}
