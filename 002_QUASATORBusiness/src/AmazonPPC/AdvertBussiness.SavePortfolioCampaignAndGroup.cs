/*
 * Writes Amazon advertising data (portfolios, campaigns, ad groups, placement bid adjustments and
 * keywords) to SQL Server and records field changes in Amazon_AdLog. Each method builds one T-SQL
 * batch in a StringBuilder, collects named parameters and runs it on the connection string made
 * from the shared tokenResponse.DBconnstr by ToDBConneactionDESDecrype. The insert methods use an
 * if-COUNT-then-insert-else-update pattern, so calling them again for the same ProfileId and ID
 * refreshes the row instead of adding a second one. The update methods pair each UPDATE with an
 * INSERT…SELECT into Amazon_AdLog, and setting a campaign or ad group to archived also archives
 * its child rows. Portfolio, campaign and group writes go through BaseBLL with SugarParameter,
 * while adjustment and keyword writes go through UserDbHelperSQL with SqlParameter.
 */
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using QUASATOR.Model.AmazonPPC.APIEntity.Response;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Enum.App;
using QUASATOR.Model.Response.AmazonPPC;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness : BaseBussiness
    {
        /// <summary>
        /// Upserts one portfolio row for the given profile and then syncs its budget row in the
        /// same batch. The match key is ProfileId plus model.portfolioId. On insert the row gets a
        /// new RecordID, input audit fields and IsValid "1". On update only the descriptive fields,
        /// the status fields and the UpdateDate/UpdateUserID pair are overwritten, so RecordID and
        /// the input fields of the existing row stay as they were.
        /// </summary>
        private void AddAdPortfolio(GetPortfolioInfoDetailResponse model, string ProfileId)
        {
            try
            {
                // The PortfolioInfoResponse type argument only types the helper, because the batch
                // is run through ExecuteNonQuery and no result rows are read.
                BaseBLL<PortfolioInfoResponse> baseBLL = new BaseBLL<PortfolioInfoResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();

                // The existence test and both branches live in one SQL string, so the check and
                // the write go to the server in a single ExecuteNonQuery call.
                strSql.Append(" if(select COUNT(*) from Amazon_AdPortfolio where ProfileId=@ProfileId and portfolioId=@portfolioId)=0 begin  ");
                //插入数据
                strSql.Append("insert into Amazon_AdPortfolio(");
                // The column list and the values list below must stay in the same order, because
                // INSERT pairs them by position.
                strSql.Append("RecordID,ProfileId,portfolioId,name,inBudget,state,creationDate,lastUpdatedDate,servingStatus,InputDate,InputUserID,UpdateDate,UpdateUserID,IsValid)");
                strSql.Append(" values (");
                strSql.Append("@RecordID,@ProfileId,@portfolioId,@name,@inBudget,@state,@creationDate,@lastUpdatedDate,@servingStatus,@InputDate,@InputUserID,@UpdateDate,@UpdateUserID,@IsValid)");
                //如果存在 则更新数据
                strSql.Append(" end else begin   \n");
                // The update branch leaves out RecordID, InputDate, InputUserID and IsValid, so
                // the @RecordID value created on each call is only used when the row is new.
                strSql.Append("update Amazon_AdPortfolio set ");
                strSql.Append("name=@name,");
                strSql.Append("inBudget=@inBudget,");
                strSql.Append("state=@state,");
                strSql.Append("creationDate=@creationDate,");
                strSql.Append("lastUpdatedDate=@lastUpdatedDate,");
                strSql.Append("servingStatus=@servingStatus,");
                strSql.Append("UpdateUserID=@UpdateUserID,");
                strSql.Append("UpdateDate=@UpdateDate");
                strSql.Append(" where ProfileId=@ProfileId and portfolioId=@portfolioId ");
                strSql.Append(" end  ");

                List<SugarParameter> parameter = new List<SugarParameter>();
                // The budget SQL and its five parameters are added together. @amount,
                // @currencyCode, @policy, @startDate and @endDate exist only when the model has a
                // budget, which is the same case in which the SQL refers to them.
                if (model.budget != null)
                {
                    //预算
                    strSql.Append(" if(select COUNT(*) from Amazon_AdPortfolioBudget where ProfileId=@ProfileId and portfolioId=@portfolioId)=0 begin  \n");
                    strSql.Append(" insert into Amazon_AdPortfolioBudget(ProfileId,portfolioId,amount,currencyCode,policy,startDate,endDate) values(@ProfileId,@portfolioId,@amount,@currencyCode,@policy,@startDate,@endDate ) \n");
                    strSql.Append(" end  \n");
                    strSql.Append("else begin \n");
                    // The budget update reuses the ProfileId and portfolioId filter, so each
                    // portfolio keeps at most one budget row through this method.
                    strSql.Append("update Amazon_AdPortfolioBudget set ProfileId=@ProfileId,amount=@amount,currencyCode=@currencyCode,policy=@policy,startDate=@startDate,endDate=@endDate  where ProfileId=@ProfileId and portfolioId=@portfolioId\n");
                    strSql.Append("end \n");

                    parameter.Add(new SugarParameter("@amount", model.budget.amount));
                    parameter.Add(new SugarParameter("@currencyCode", model.budget.currencyCode));
                    parameter.Add(new SugarParameter("@policy", model.budget.policy));
                    parameter.Add(new SugarParameter("@startDate", model.budget.startDate));
                    parameter.Add(new SugarParameter("@endDate", model.budget.endDate));
                }
                else
                {
                    // A portfolio sent without a budget has its stored budget row removed, so the
                    // table follows the incoming model instead of keeping an old budget.
                    strSql.Append(" delete Amazon_AdPortfolioBudget  where ProfileId=@ProfileId and portfolioId=@portfolioId\n ");

                }
                // These shared parameters are needed by the portfolio upsert in both the budget
                // and the no-budget case. InputUserID and UpdateUserID come from
                // tokenResponse.UserID, with "system" passed to NullToString as the default.
                SugarParameter[] Sugarpar = new SugarParameter[] {
                    new SugarParameter("@RecordID", Guid.NewGuid().ToString("N")),
                    new SugarParameter("@ProfileId", ProfileId),
                    new SugarParameter("@portfolioId", model.portfolioId),
                    new SugarParameter("@name", model.name),
                    new SugarParameter("@inBudget", model.inBudget),
                    new SugarParameter("@state", model.state),
                    new SugarParameter("@creationDate", model.creationDate),
                    new SugarParameter("@lastUpdatedDate", model.lastUpdatedDate),
                    new SugarParameter("@servingStatus", model.servingStatus),
                    new SugarParameter("@InputDate", DateTime.Now),
                    new SugarParameter("@InputUserID",StringHelper.NullToString(tokenResponse.UserID,"system")),
                    new SugarParameter("@UpdateDate", DateTime.Now),
                    new SugarParameter("@UpdateUserID", StringHelper.NullToString(tokenResponse.UserID,"system")),
                    new SugarParameter("@IsValid", "1")
                   };

                // The shared parameters are appended after any budget parameters. Order does not
                // matter because each one is bound by name.
                foreach (SugarParameter spar in Sugarpar)
                {
                    parameter.Add(spar);
                }
                // All the statements appended above run in one call.
                baseBLL.ExecuteNonQuery(strSql.ToString(), parameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Points one campaign at a portfolio by campaignId alone, without a ProfileId filter. It
        /// returns true when ExecuteNonQuery reports more than zero rows. Any exception is caught
        /// and also turns into false, so a caller cannot tell a failed call from a campaign ID that
        /// matched nothing.
        /// </summary>
        private bool UpdateAmazon_AdAdCampaignPortfolioId(string campaignId, string portfolioId)
        {
            try
            {
                BaseBLL<Object> baseBLL = new BaseBLL<Object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                // @NewValue carries the portfolio ID. Passing null writes a database NULL only if
                // the parameter layer converts it that way.
                strSql.Append("update Amazon_AdCampaign set portfolioId=@NewValue where campaignId=@campaignId  \n");
                List<SugarParameter> parameter = new List<SugarParameter>();
                parameter.Add(new SugarParameter("@campaignId", campaignId));
                parameter.Add(new SugarParameter("@NewValue", portfolioId));

                return baseBLL.ExecuteNonQuery(strSql.ToString(), parameter.ToArray()) > 0 ? true : false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Sets one column of one campaign, named by columnName, to value and writes a log row. If
        /// value trims and lowercases to "archived", the same value is also written into the state
        /// column of the campaign's ad groups, keywords and product ads, and each of those gets its
        /// own log row. The cascade is chosen by value alone, whatever column is being updated.
        /// </summary>
        private void UpdateAmazon_AdCampaign(string columnName, Object value, string profileId, string campaignId, string UserID, string OldValue, OperPlatformTypeEnum operPlatformTypeEnum)
        {
            try
            {
                BaseBLL<Object> baseBLL = new BaseBLL<Object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                // The column name is put in square brackets with every "]" doubled, so it is read
                // as one bracketed identifier. The value itself always goes in as @columnvalue.
                strSql.Append("update Amazon_AdCampaign set [" + columnName.Replace("]", "]]") + "]=@columnvalue where ProfileId=@ProfileId and  campaignId=@campaignId \n");
                strSql.Append(" insert into Amazon_AdLog(InputUserID,InputDate,OldValue,NewValue,Decription,ProfileId,SourceID,SourceType,PlatformType)  \n");
                // The log row is built by selecting from the campaign just updated, so it is
                // written only when a campaign with this ProfileId and campaignId exists. SourceID
                // takes the campaign's own campaignId.
                strSql.Append(" select @InputUserID,getdate(),@OldValue,@NewValue,@Description,ProfileId,campaignId,@SourceType,@PlatformType from Amazon_AdCampaign where ProfileId=@ProfileId and  campaignId=@CampaignId \n");
                // For example, a value of " Archived " becomes "archived" after Trim and ToLower
                // and turns on the cascade below. A value such as "paused" updates only the
                // campaign.
                if (value.ToString().Trim().ToLower() == "archived")
                {
                    // Each child table gets its UPDATE followed by a log INSERT…SELECT with the
                    // same filter. That logs one row per affected child, using the child's own ID
                    // (adGroupId, keywordId or adId) and its own source type parameter.
                    strSql.Append("update Amazon_AdGroup set state =@columnvalue from Amazon_AdGroup g \n");
                    strSql.Append(" where ProfileId=@ProfileId and  campaignId=@CampaignId \n");
                    strSql.Append(" insert into Amazon_AdLog(InputUserID,InputDate,OldValue,NewValue,Decription,ProfileId,SourceID,SourceType,PlatformType)  \n");
                    strSql.Append(" select @InputUserID,getdate(),@OldValue,@NewValue,@Description,g.ProfileId,g.adGroupId,@SourceTypeGroups,@PlatformType from Amazon_AdGroup g \n");
                    strSql.Append(" where ProfileId=@ProfileId and  campaignId=@CampaignId \n");
                    strSql.Append(" \n");
                    strSql.Append("update Amazon_AdKeywords set state =@columnvalue  from Amazon_AdKeywords k \n");
                    strSql.Append(" where ProfileId=@ProfileId and  campaignId=@CampaignId \n");
                    strSql.Append(" insert into Amazon_AdLog(InputUserID,InputDate,OldValue,NewValue,Decription,ProfileId,SourceID,SourceType,PlatformType)  \n");
                    strSql.Append(" select @InputUserID,getdate(),@OldValue,@NewValue,@Description,k.ProfileId,k.keywordId,@SourceTypeKeywords,@PlatformType from Amazon_AdKeywords k \n");
                    strSql.Append(" where ProfileId=@ProfileId and  campaignId=@CampaignId \n");
                    strSql.Append("update Amazon_AdProduct set state =@columnvalue from Amazon_AdProduct p \n");
                    strSql.Append(" where ProfileId=@ProfileId and  campaignId=@CampaignId \n");
                    strSql.Append(" insert into Amazon_AdLog(InputUserID,InputDate,OldValue,NewValue,Decription,ProfileId,SourceID,SourceType,PlatformType)  \n");
                    strSql.Append(" select @InputUserID,getdate(),@OldValue,@NewValue,@Description,p.ProfileId,p.adId,@SourceTypeProduct,@PlatformType from Amazon_AdProduct p \n");
                    strSql.Append(" where ProfileId=@ProfileId and  campaignId=@CampaignId \n");
                    strSql.Append(" \n");

                }
                // The cascade source type parameters further down are added on every call,
                // including calls where the batch has no archive statements.
                List<SugarParameter> parameter = new List<SugarParameter>();
                parameter.Add(new SugarParameter("@columnvalue", value));
                parameter.Add(new SugarParameter("@ProfileId", profileId));
                parameter.Add(new SugarParameter("@CampaignId", campaignId));
                parameter.Add(new SugarParameter("@InputUserID", UserID));
                // Old and new values go through GetState before being logged and described.
                // Because the log INSERTs read @OldValue and @NewValue, the log stores these
                // mapped forms and not the raw inputs.
                string myoldvalue = GetState(OldValue.Trim());
                string myNewvalue = GetState(value.ToString().Trim());
                // An empty mapped value is logged as "空" so the description never shows a blank
                // between its two fixed words.
                if (myoldvalue == "")
                {
                    myoldvalue = "空";
                }
                if (myNewvalue == "")
                {
                    myNewvalue = "空";
                }
                string mycolumnName = columnName;
                // Known column names are swapped for Chinese labels in the description, matched
                // after Trim and ToLower. Any other name appears in the description exactly as
                // passed.
                switch (columnName.Trim().ToLower())
                {
                    case "name":
                        mycolumnName = "活动名称";
                        break;
                    case "state":
                        mycolumnName = "状态";
                        break;
                    case "startdate":
                        mycolumnName = "起始日期";
                        break;
                    case "enddate":
                        mycolumnName = "结束日期";
                        break;
                    case "dailybudget":
                        mycolumnName = "每日预算";
                        break;
                    // Only a column name that is empty or whitespace after trimming reaches this
                    // case.
                    case "":
                        mycolumnName = "竞价策略";
                        break;
                }
                // For example, a "state" change from "enabled" to "paused" gives 状态 + 从 + old +
                // 修改为 + new, where old and new are whatever GetState returns for those inputs.
                var Description = mycolumnName + "从" + myoldvalue + "修改为" + myNewvalue;
                parameter.Add(new SugarParameter("@OldValue", myoldvalue));
                parameter.Add(new SugarParameter("@NewValue", myNewvalue));
                parameter.Add(new SugarParameter("@Description", Description));
                // Source types are the names of the AdvertApiTypeEnum members, so the log stores
                // text such as "campaigns" and not the numbers.
                parameter.Add(new SugarParameter("@SourceType", AdvertApiTypeEnum.campaigns.ToString()));
                parameter.Add(new SugarParameter("@SourceTypeGroups", AdvertApiTypeEnum.adGroups.ToString()));
                parameter.Add(new SugarParameter("@SourceTypeKeywords", AdvertApiTypeEnum.keywords.ToString()));
                parameter.Add(new SugarParameter("@SourceTypeProduct", AdvertApiTypeEnum.productAds.ToString()));
                // PlatformType is stored as the enum's integer value.
                parameter.Add(new SugarParameter("@PlatformType", (int)operPlatformTypeEnum));
                baseBLL.ExecuteNonQuery(strSql.ToString(), parameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Upserts one campaign row keyed by ProfileId and campaignId, and when the model has
        /// bidding, also upserts its placement bid adjustments in the same batch. Both placement
        /// predicates, placementTop and placementProductPage, end up with a row for this campaign:
        /// a predicate that is missing from the model is inserted with percentage 0.
        /// </summary>
        private void AddCampaign(CreateCampaign model, string SellerID, string ProfileId, string UserID)
        {
            try
            {
                BaseBLL<Object> baseBLL = new BaseBLL<Object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

                System.Text.StringBuilder strSql = new System.Text.StringBuilder();

                // Same insert-or-update pattern as the portfolio upsert. The insert branch fills
                // SellerID, campaignType and targetingType, which the update branch never changes.
                strSql.Append(" if(select COUNT(1) from Amazon_AdCampaign where ProfileId=@ProfileId and campaignId=@campaignId)=0 begin  ");
                //插入数据
                strSql.Append("insert into Amazon_AdCampaign(");
                strSql.Append("RecordID,SellerID,ProfileId,campaignId,name,campaignType,targetingType,state,dailyBudget,startDate,endDate,premiumBidAdjustment,creationDate,lastUpdatedDate,servingStatus,InputDate,InputUserID,UpdateDate,UpdateUserID,IsValid,strategy,portfolioId)");
                strSql.Append(" values (");
                strSql.Append("@RecordID,@SellerID,@ProfileId,@campaignId,@name,@campaignType,@targetingType,@state,@dailyBudget,@startDate,@endDate,@premiumBidAdjustment,@creationDate,@lastUpdatedDate,@servingStatus,@InputDate,@InputUserID,@UpdateDate,@UpdateUserID,@IsValid,@strategy,@portfolioId)");
                //如果存在 则更新数据
                strSql.Append(" end else begin   \n");
                // The update branch overwrites creationDate and lastUpdatedDate with the current
                // time as well, because both parameters are set to DateTime.Now below.
                strSql.Append("update Amazon_AdCampaign set ");
                strSql.Append("state=@state,");
                strSql.Append("name=@name,");
                strSql.Append("dailyBudget=@dailyBudget,");
                strSql.Append("startDate=@startDate,");
                strSql.Append("endDate=@endDate,");
                strSql.Append("premiumBidAdjustment=@premiumBidAdjustment,");
                strSql.Append("creationDate=@creationDate,");
                strSql.Append("lastUpdatedDate=@lastUpdatedDate,");
                strSql.Append("servingStatus=@servingStatus,");
                strSql.Append("UpdateUserID=@UpdateUserID,");
                strSql.Append("UpdateDate=@UpdateDate, ");
                strSql.Append("strategy=@strategy, ");
                strSql.Append(" portfolioId=@portfolioId ");
                strSql.Append(" where ProfileId=@ProfileId and campaignId=@campaignId ");
                strSql.Append(" end  ");
                //策略

                List<SugarParameter> parameter = new List<SugarParameter>();


                // Without bidding, no adjustment SQL is added and @strategy is passed as null.
                if (model.bidding != null)
                {
                    bool bPlacementTop = false;
                    bool bPlacementProductPage = false;
                    int i = 0;
                    // i is declared outside the loop because it keeps counting after the loop. The
                    // filler rows below use the next free numbers, so their parameter names never
                    // clash with the numbered ones made here.
                    for (; i < model.bidding.adjustments.Count; i++)
                    {
                        // Each adjustment gets its own numbered parameters (@predicate0,
                        // @percentage0, @predicate1, …) because several rows are written in one
                        // batch and SQL parameter names must be unique.
                        strSql.Append(" if(select COUNT(1) from Amazon_AdAdjustments where ProfileId=@ProfileId and campaignId=@campaignId and predicate=@predicate" + i.ToString() + ")=0 begin  \n");
                        strSql.Append(" insert into Amazon_AdAdjustments(ProfileId ,campaignId ,predicate ,percentage) values(@ProfileId ,@campaignId ,@predicate" + i.ToString() + "  ,@percentage" + i.ToString() + " ) \n");
                        strSql.Append(" end  \n");
                        strSql.Append("else begin \n");
                        strSql.Append("update Amazon_AdAdjustments set percentage=@percentage" + i.ToString() + " where ProfileId=@ProfileId and campaignId=@campaignId and predicate=@predicate" + i.ToString() + " \n");
                        strSql.Append("end \n");
                        parameter.Add(new SugarParameter("@predicate" + i.ToString(), model.bidding.adjustments[i].predicate));
                        parameter.Add(new SugarParameter("@percentage" + i.ToString(), model.bidding.adjustments[i].percentage));

                        // The predicate check uses Trim and ToLower, so " PlacementTop " also
                        // counts as placementTop. A null predicate would throw here, before any
                        // SQL runs.
                        if (model.bidding.adjustments[i].predicate.Trim().ToLower() == "placementtop") { bPlacementTop = true; }
                        if (model.bidding.adjustments[i].predicate.Trim().ToLower() == "placementproductpage") { bPlacementProductPage = true; }
                    }


                    //增加其它未添加的广告位策略
                    if (!bPlacementTop)
                    {
                        // Unlike the loop, this block only inserts when the row is missing and has
                        // no else branch, so an existing placementTop row keeps its percentage.
                        strSql.Append(" if(select COUNT(1) from Amazon_AdAdjustments where ProfileId=@ProfileId and campaignId=@campaignId and predicate=@predicate" + i.ToString() + ")=0 begin  \n");
                        strSql.Append(" insert into Amazon_AdAdjustments(ProfileId ,campaignId ,predicate ,percentage) values(@ProfileId ,@campaignId ,@predicate" + i.ToString() + "  ,@percentage" + i.ToString() + " ) \n");
                        strSql.Append(" end  \n");
                        parameter.Add(new SugarParameter("@predicate" + i.ToString(), "placementTop"));
                        // The percentage parameter is created with SqlDbType.Int and given Value
                        // 0, so the filler row starts with no adjustment.
                        parameter.Add(new SugarParameter("@percentage" + i.ToString(), System.Data.SqlDbType.Int) { Value = 0 });
                        // i is bumped only after a placementTop filler is used. For example, with
                        // one incoming adjustment for placementTop, the loop ends at i = 1, this
                        // block is skipped, and placementProductPage gets @predicate1. With no
                        // incoming adjustments, placementTop takes @predicate0 and
                        // placementProductPage takes @predicate1.
                        i++;
                    }
                    // No increment is needed after this block because nothing else uses i.
                    if (!bPlacementProductPage)
                    {
                        strSql.Append(" if(select COUNT(*) from Amazon_AdAdjustments where ProfileId=@ProfileId and campaignId=@campaignId and predicate=@predicate" + i.ToString() + ")=0 begin  \n");
                        strSql.Append(" insert into Amazon_AdAdjustments(ProfileId ,campaignId ,predicate ,percentage) values(@ProfileId ,@campaignId ,@predicate" + i.ToString() + "  ,@percentage" + i.ToString() + " ) \n");
                        strSql.Append(" end  \n");
                        parameter.Add(new SugarParameter("@predicate" + i.ToString(), "placementProductPage"));
                        parameter.Add(new SugarParameter("@percentage" + i.ToString(), System.Data.SqlDbType.Int) { Value = 0 });
                    }

                }

                // The campaign's own parameters are shared by the campaign upsert and every
                // adjustment block, since all of them filter on @ProfileId and @campaignId.
                SugarParameter[] Sugarpar = new SugarParameter[] { new SugarParameter("@RecordID", Guid.NewGuid().ToString("N")),
                    new SugarParameter("@SellerID", SellerID),
                    new SugarParameter("@ProfileId", ProfileId),
                    new SugarParameter("@campaignId", model.campaignId),
                    new SugarParameter("@name", model.name),
                    new SugarParameter("@campaignType", model.campaignType),
                    new SugarParameter("@targetingType", model.targetingType),
                    new SugarParameter("@state", model.state),
                    new SugarParameter("@dailyBudget", model.dailyBudget),
                    new SugarParameter("@startDate", DateTime.ParseExact(model.startDate, "yyyyMMdd", null).ToString("yyyy-MM-dd")),
                    new SugarParameter("@endDate", StringHelper.IsNotNull(model.endDate)?DateTime.ParseExact(model.endDate, "yyyyMMdd", null).ToString("yyyy-MM-dd"):"" ),
                    new SugarParameter("@premiumBidAdjustment", model.premiumBidAdjustment),
                    new SugarParameter("@creationDate", DateTime.Now),
                    new SugarParameter("@lastUpdatedDate", DateTime.Now),
                    new SugarParameter("@servingStatus", DBNull.Value),
                    new SugarParameter("@InputDate", DateTime.Now),
                    new SugarParameter("@InputUserID", UserID),
                    new SugarParameter("@UpdateDate", DateTime.Now),
                    new SugarParameter("@UpdateUserID", UserID),
                    new SugarParameter("@IsValid", "1"),
                    new SugarParameter("@strategy", model.bidding!=null?model.bidding.strategy:null),
                    new SugarParameter("@portfolioId", model.portfolioId!=null?model.portfolioId:null)
                    };

                // The numbered adjustment parameters go in first and these follow. All are bound
                // by name, so their order in the list does not matter.
                parameter.AddRange(Sugarpar);
                baseBLL.ExecuteNonQuery(strSql.ToString(), parameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets one column of one ad group, named by columnName and matched on ProfileId,
        /// campaignId and adGroupId, then logs the change. An "archived" value cascades to the
        /// group's keywords and product ads, each logged with its own ID. OperPlatformTypeEnum
        /// defaults to WEB when the caller leaves it out.
        /// </summary>
        private void UpdateAmazon_AdGroup(string columnName, Object value, string profileId, string campaignId, string adGroupId, string UserID, string OldValue, OperPlatformTypeEnum operPlatformTypeEnum = OperPlatformTypeEnum.WEB)
        {
            try
            {

                BaseBLL<Object> baseBLL = new BaseBLL<Object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                // The bracketing of the column name with doubled "]" is the same as in the
                // campaign update. The log SELECT reads the updated row, so no log row is written
                // when no group matches.
                strSql.Append("update Amazon_AdGroup set [" + columnName.Replace("]", "]]") + "]=@columnvalue where ProfileId=@ProfileId and  campaignId=@CampaignId and  adGroupId=@adGroupId \n");
                strSql.Append(" insert into Amazon_AdLog(InputUserID,InputDate,OldValue,NewValue,Decription,ProfileId,SourceID,SourceType,PlatformType)  \n");
                strSql.Append(" select @InputUserID,getdate(),@OldValue,@NewValue,@Description,ProfileId,adGroupId,@SourceType,@PlatformType from Amazon_AdGroup where ProfileId=@ProfileId and  campaignId=@CampaignId and  adGroupId=@adGroupId \n");
                // The cascade is chosen from value alone after Trim and ToLower, as in the
                // campaign update, and only reaches child rows under this single ad group.
                if (value.ToString().Trim().ToLower() == "archived")
                {
                    // The log INSERT…SELECT after each child UPDATE repeats that UPDATE's filter,
                    // so every row whose state was set gets a matching log entry.
                    strSql.Append("update Amazon_AdKeywords set state =@columnvalue  from Amazon_AdKeywords  \n");
                    strSql.Append(" where ProfileId=@ProfileId and  campaignId=@CampaignId and  adGroupId=@adGroupId \n");
                    strSql.Append(" insert into Amazon_AdLog(InputUserID,InputDate,OldValue,NewValue,Decription,ProfileId,SourceID,SourceType,PlatformType)  \n");
                    strSql.Append(" select @InputUserID,getdate(),@OldValue,@NewValue,@Description,k.ProfileId,k.keywordId,@SourceTypeKeywords,@PlatformType from Amazon_AdKeywords k  \n");
                    strSql.Append(" where ProfileId=@ProfileId and  campaignId=@CampaignId and  adGroupId=@adGroupId \n");
                    strSql.Append("update Amazon_AdProduct set state =@columnvalue from Amazon_AdProduct  \n");
                    strSql.Append(" where ProfileId=@ProfileId and  campaignId=@CampaignId and  adGroupId=@adGroupId \n");
                    strSql.Append(" insert into Amazon_AdLog(InputUserID,InputDate,OldValue,NewValue,Decription,ProfileId,SourceID,SourceType,PlatformType)  \n");
                    strSql.Append(" select @InputUserID,getdate(),@OldValue,@NewValue,@Description,p.ProfileId,p.adId,@SourceTypeProduct,@PlatformType from Amazon_AdProduct p   \n");
                    strSql.Append(" where ProfileId=@ProfileId and  campaignId=@CampaignId and  adGroupId=@adGroupId \n");
                    strSql.Append(" \n");
                }
                List<SugarParameter> parameter = new List<SugarParameter>();
                parameter.Add(new SugarParameter("@columnvalue", value));
                parameter.Add(new SugarParameter("@ProfileId", profileId));
                parameter.Add(new SugarParameter("@CampaignId", campaignId));
                parameter.Add(new SugarParameter("@adGroupId", adGroupId));
                parameter.Add(new SugarParameter("@InputUserID", UserID));
                // Empty mapped values become "空", the same as in the campaign update, so
                // descriptions and logged values look the same in both.
                string myoldvalue = GetState(OldValue.Trim());
                string myNewvalue = GetState(value.ToString().Trim());
                if (myoldvalue == "")
                {
                    myoldvalue = "空";
                }
                if (myNewvalue == "")
                {
                    myNewvalue = "空";
                }
                string mycolumnName = columnName;
                // Only name, state and defaultbid are given labels here. Any other column name is
                // used in the description unchanged.
                switch (columnName.Trim().ToLower())
                {
                    case "name":
                        mycolumnName = "组名称";
                        break;
                    case "state":
                        mycolumnName = "状态";
                        break;
                    case "defaultbid":
                        mycolumnName = "竞价";
                        break;
                    // A column name that is blank after trimming leaves the label empty, so the
                    // description starts straight with 从.
                    case "":
                        mycolumnName = "";
                        break;

                }
                // Composed the same way as the campaign description: label, 从, old value, 修改为, new
                // value.
                var Description = mycolumnName + "从" + myoldvalue + "修改为" + myNewvalue;
                parameter.Add(new SugarParameter("@OldValue", myoldvalue));
                parameter.Add(new SugarParameter("@NewValue", myNewvalue));
                parameter.Add(new SugarParameter("@Description", Description));
                // @SourceTypeGroups is never added here because the group batch has no
                // parent-to-group cascade that would need it.
                parameter.Add(new SugarParameter("@SourceType", AdvertApiTypeEnum.adGroups.ToString()));
                parameter.Add(new SugarParameter("@SourceTypeKeywords", AdvertApiTypeEnum.keywords.ToString()));
                parameter.Add(new SugarParameter("@SourceTypeProduct", AdvertApiTypeEnum.productAds.ToString()));
                parameter.Add(new SugarParameter("@PlatformType", (int)operPlatformTypeEnum));
                baseBLL.ExecuteNonQuery(strSql.ToString(), parameter.ToArray());
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Sets the percentage of one placement adjustment, matched by profileId, campaignId and
        /// predicate, and writes a log row in the same batch. Unlike the other updates it builds
        /// plain SqlParameter objects and runs them through UserDbHelperSQL.ExecuteSqlTran as a
        /// single TrackInfo, and it has no try/catch, so any exception goes straight to the caller.
        /// </summary>
        private void UpdateAmazon_AdAdjustments(string profileId, string campaignId, string percentage, string predicate, string UserID, string oldValue, OperPlatformTypeEnum operPlatformTypeEnum = OperPlatformTypeEnum.WEB)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // percentage is bound as a string, so turning it into the column's type is left to the
            // database.
            strSql.Append("update Amazon_AdAdjustments set percentage=@percentage where profileId=@profileId and  campaignId=@campaignId and predicate=@predicate \n");
            strSql.Append(" insert into Amazon_AdLog(InputUserID,InputDate,OldValue,NewValue,Decription,ProfileId,SourceID,SourceType,PlatformType)  \n");
            // The log source ID is the adjustment row's ID column, and the logged source type is
            // the fixed text "adposition", passed in through @SourceTypeGroups.
            strSql.Append(" select @InputUserID,getdate(),@OldValue,@NewValue,@Description,ProfileId,ID,@SourceTypeGroups,@PlatformType from Amazon_AdAdjustments where  campaignId=@campaignId and predicate=@predicate \n");

            List<SqlParameter> parameter = new List<SqlParameter>();

            parameter.Add(new SqlParameter("@profileId", profileId));
            parameter.Add(new SqlParameter("@predicate", predicate));
            parameter.Add(new SqlParameter("@percentage", percentage));
            parameter.Add(new SqlParameter("@campaignId", campaignId));
            parameter.Add(new SqlParameter("@InputUserID", UserID));

            parameter.Add(new SqlParameter("@OldValue", oldValue));
            parameter.Add(new SqlParameter("@NewValue", percentage));
            // The description uses the raw oldValue and percentage strings with no GetState
            // mapping and no "空" substitution for empty values.
            parameter.Add(new SqlParameter("@Description", "广告位 " + predicate + " 默认竞价从" + oldValue + "修改为" + percentage));
            parameter.Add(new SqlParameter("@SourceTypeGroups", "adposition"));
            parameter.Add(new SqlParameter("@PlatformType", (int)operPlatformTypeEnum));
            // The SQL and its parameters are wrapped as one TrackInfo inside a list, which is the
            // form ExecuteSqlTran takes.
            TrackInfo trackInfo = new TrackInfo();
            trackInfo.ExcuteSql = strSql.ToString();
            trackInfo.Paramters = parameter.ToArray();
            List<TrackInfo> trackInfos = new List<TrackInfo>();
            trackInfos.Add(trackInfo);
            UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), trackInfos);
        }

        /// <summary>
        /// Reports whether the ad group already has a keyword that is not archived and has the same
        /// text and match type. The adGroupId and matchType are compared directly, with no
        /// ProfileId or campaign filter.
        /// </summary>
        public bool CheckKeywordsHadExists(long adGroupId, string keywordText, string matchType)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append(" select  count(*) From Amazon_AdKeywords where adGroupId=@adGroupId  ");
            // COLLATE Chinese_PRC_CS_AS makes the text comparison case- and accent-sensitive
            // whatever the column's own collation is, so "Shoe" and "shoe" count as different
            // keywords. Archived keywords are skipped, so re-adding an archived keyword is not
            // reported as a duplicate.
            strSql.Append(" and  keywordText COLLATE Chinese_PRC_CS_AS=@keywordText and state!='archived' and matchType=@matchType ");
            SqlParameter[] sqlParameter = new SqlParameter[] {
                        new SqlParameter("@adGroupId",adGroupId),
                        new SqlParameter("@keywordText",keywordText),
                        new SqlParameter("@matchType",matchType)
                        };
           // The count query goes to UserDbHelperSQL.Exists, which turns it into the bool returned
           // here.
           return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), sqlParameter);
        }

     

        /// <summary>
        /// Sets one keyword column, matched on ProfileId, keywordId and campaignId, and writes a
        /// log row whose SourceType is whatever the caller passes. A description is built only for
        /// the state and bid columns, compared with ToLower but not trimmed. Every other column is
        /// logged with an empty description.
        /// </summary>
        public void UpdateAdKeywords(string columnName, string profileId, string campaignId, string keywordId, string UserID, string newvalue, string OldValue, string SourceType, OperPlatformTypeEnum operPlatformTypeEnum = OperPlatformTypeEnum.WEB)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // The column name is bracketed with doubled "]" as in the other updates. The next
            // appended line starts with a space, which keeps the UPDATE and the INSERT as separate
            // statements even without a newline here.
            strSql.Append("update Amazon_AdKeywords set [" + columnName.Replace("]", "]]") + "]=@columnvalue where ProfileId=@ProfileId and keywordId=@keywordId and campaignId=@campaignId");
            strSql.Append(" insert into Amazon_AdLog(InputUserID,InputDate,OldValue,NewValue,Decription,ProfileId,SourceID,SourceType,PlatformType)  \n");
            strSql.Append(" select @InputUserID,getdate(),@OldValue,@NewValue,@Description,ProfileId,keywordId,@SourceType,@PlatformType from Amazon_AdKeywords where  ProfileId=@ProfileId and keywordId=@keywordId and campaignId=@campaignId \n");

            List<SqlParameter> parameter = new List<SqlParameter>();

            parameter.Add(new SqlParameter("@columnvalue", newvalue));
            parameter.Add(new SqlParameter("@ProfileId", profileId));
            parameter.Add(new SqlParameter("@campaignId", campaignId));
            parameter.Add(new SqlParameter("@keywordId", keywordId));

            parameter.Add(new SqlParameter("@InputUserID", UserID));
            // Unlike the campaign and group updates, empty mapped values are logged as they are,
            // without the "空" substitution.
            string myoldvalue = GetState(OldValue.Trim());
            string myNewvalue = GetState(newvalue.Trim());
            string Description = string.Empty;
            // For example, columnName "Bid" lowercases to "bid" and gets a description, while "
            // bid" with a leading space does not, because the name is not trimmed.
            if (columnName.ToLower() == "state")
            {
                Description = "状态从" + myoldvalue + "修改为" + myNewvalue;
            }
            else if (columnName.ToLower() == "bid")
            {
                Description = "竞价从" + myoldvalue + "修改为" + myNewvalue;
            }
            parameter.Add(new SqlParameter("@OldValue", myoldvalue));
            parameter.Add(new SqlParameter("@NewValue", myNewvalue));
            parameter.Add(new SqlParameter("@Description", Description));
            parameter.Add(new SqlParameter("@SourceType", SourceType));
            parameter.Add(new SqlParameter("@PlatformType", (int)operPlatformTypeEnum));
            // Runs the update and the log insert together as one batch through
            // UserDbHelperSQL.ExecuteSql. There is no try/catch, so any failure goes to the
            // caller.
            UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr),strSql.ToString(), parameter.ToArray());

        }

    }
}
