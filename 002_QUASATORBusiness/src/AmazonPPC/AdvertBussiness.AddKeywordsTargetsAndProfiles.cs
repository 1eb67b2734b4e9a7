/*
 * Builds parameterized SQL batches that insert or update keyword and product-target rows for an
 * advertising profile, and loads the ad account behind a profile. AddKeywords and AddTargets only
 * build an ExcuteData holding the SQL text and its parameters; running it is left to the caller.
 * AddTargets also writes the target's expression rows and builds a readable keywordText from its
 * resolved expression. AdvertSystemLog and GetModelByProfileId open their connection from the
 * class's tokenResponse.DBconnstr, decrypted on each call. GetAccountAndServiceUrlByProfileId adds
 * the service URL to the loaded account and refreshes its access token when the token is more than
 * 40 minutes old.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.AmazonPPC;
using QUASATOR.Model.AmazonPPC.APIEntity.Request;
using QUASATOR.Model.AmazonPPC.Response;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Enum.App;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.AmazonPPC
{
    public partial class AdvertBussiness
   : BaseBussiness
    {
        #region 新建广告用

        /// <summary>
        /// 添加关键词
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ExcuteData AddKeywords(CreateKeywords model, string ProfileId, string UserID)
        {
            // The batch is an upsert keyed on ProfileId plus keywordId: if no row matches, it
            // inserts one with KeyType 'keywords'; otherwise it updates the existing row. The
            // existence check does not filter on KeyType, so a target row with the same id would
            // be updated here rather than a new keyword row being inserted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@" if(select COUNT(*) from Amazon_AdKeywords where ProfileId=@ProfileId and keywordId=@keywordId)=0 begin  ");
            strSql.Append("insert into Amazon_AdKeywords(");
            strSql.Append("RecordID,ProfileId,keywordId,campaignId,adGroupId,state,keywordText,matchType,bid,creationDate,lastUpdatedDate,servingStatus,InputDate,InputUserID,UpdateDate,UpdateUserID,IsValid,KeyType)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@ProfileId,@keywordId,@campaignId,@adGroupId,@state,@keywordText,@matchType,@bid,@creationDate,@lastUpdatedDate,@servingStatus,@InputDate,@InputUserID,@UpdateDate,@UpdateUserID,@IsValid,'keywords')");
            strSql.Append(" end else begin   \n");
            // The update branch leaves RecordID, InputDate, InputUserID, IsValid and KeyType as
            // first inserted, but creationDate is overwritten with the current time.
            strSql.Append("update Amazon_AdKeywords set ");
            strSql.Append("state=@state,");
            strSql.Append("bid=@bid,");
            strSql.Append("keywordText=@keywordText,");
            strSql.Append("matchType=@matchType,");
            strSql.Append("creationDate=@creationDate,");
            strSql.Append("lastUpdatedDate=@lastUpdatedDate,");
            strSql.Append("servingStatus=@servingStatus,");
            strSql.Append("UpdateUserID=@UpdateUserID,");
            strSql.Append("UpdateDate=@UpdateDate ");
            strSql.Append(" where ProfileId=@ProfileId and keywordId=@keywordId");
            strSql.Append(" end  ");

            SqlParameter[] parameters = {
                                    new SqlParameter("@RecordID", SqlDbType.Char,32),
                                    new SqlParameter("@ProfileId", SqlDbType.VarChar,30),
                                    new SqlParameter("@keywordId", SqlDbType.BigInt,8),
                                    new SqlParameter("@campaignId", SqlDbType.BigInt,8),
                                    new SqlParameter("@adGroupId", SqlDbType.BigInt,8),
                                    new SqlParameter("@state", SqlDbType.VarChar,30),
                                    new SqlParameter("@keywordText", SqlDbType.NVarChar,100),
                                    new SqlParameter("@matchType", SqlDbType.VarChar,20),
                                    new SqlParameter("@bid", SqlDbType.Decimal,9),
                                    new SqlParameter("@creationDate", SqlDbType.DateTime),
                                    new SqlParameter("@lastUpdatedDate", SqlDbType.DateTime),
                                    new SqlParameter("@servingStatus", SqlDbType.VarChar,50),
                                    new SqlParameter("@InputDate", SqlDbType.DateTime),
                                    new SqlParameter("@InputUserID", SqlDbType.NVarChar,50),
                                    new SqlParameter("@UpdateDate", SqlDbType.DateTime),
                                    new SqlParameter("@UpdateUserID", SqlDbType.NVarChar,50),
                                    new SqlParameter("@IsValid", SqlDbType.Char,1)
            };
            // A Guid in "N" format is 32 hex digits with no dashes, which exactly fills the
            // Char(32) RecordID parameter.
            parameters[0].Value = Guid.NewGuid().ToString("N");
            parameters[1].Value = ProfileId;
            parameters[2].Value = model.keywordId;
            parameters[3].Value = model.campaignId;
            parameters[4].Value = model.adGroupId;
            parameters[5].Value = model.state;
            parameters[6].Value = model.keywordText;
            parameters[7].Value = model.matchType;
            parameters[8].Value = model.bid;
            // Both API dates are stamped with the local time of this call rather than taken from
            // the model, and servingStatus is stored as NULL.
            parameters[9].Value = DateTime.Now;
            parameters[10].Value = DateTime.Now;
            parameters[11].Value = DBNull.Value;
            parameters[12].Value = DateTime.Now;
            parameters[13].Value = UserID;
            parameters[14].Value = DateTime.Now;
            parameters[15].Value = UserID;
            parameters[16].Value = "1";

            // Nothing runs here; the caller executes the returned SQL text and parameters,
            // possibly batched with others.
            return new ExcuteData(strSql.ToString(), parameters);
        }
        /// <summary>
        /// 添加关键查词
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public ExcuteData AddTargets(TargetsExResponse model, string ProfileId, string pType)
        {
            // Same upsert pattern as AddKeywords, but the existence check and the update are
            // limited to KeyType 'targets'. The target's id is stored in the keywordId column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(" if(select COUNT(*) from Amazon_AdKeywords where ProfileId=@ProfileId and keywordId=@keywordId and KeyType ='targets')=0 begin  \n");
            strSql.Append("insert into Amazon_AdKeywords(");
            strSql.Append("RecordID,ProfileId,keywordId,campaignId,adGroupId,state,keywordText,expressionType,bid,creationDate,lastUpdatedDate,servingStatus,InputDate,InputUserID,UpdateDate,UpdateUserID,IsValid,KeyType,ptType)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@ProfileId,@keywordId,@campaignId,@adGroupId,@state,@keywordText,@expressionType,@bid,@creationDate,@lastUpdatedDate,@servingStatus,@InputDate,@InputUserID,@UpdateDate,@UpdateUserID,@IsValid,@KeyType,@ptType) \n");
            //表达式
            List<SqlParameter> pList = new List<SqlParameter>();
            // These expression inserts are appended before the "end else" below, so they run only
            // when the target row is new. An existing target keeps its old expression rows. Each
            // row gets suffixed parameter names (@type0, @value0, @type1 and so on), so the names
            // stay unique within one batch.
            for (int i = 0; i < model.expression.Count; i++)
            {
                strSql.Append($"insert into Amazon_AdTargetExpression(ProfileId,campaignId,adGroupId,targetId,type,value,resolvedtype,resolvedvalue,ptType)values(@ProfileId,@campaignId,@adGroupId,@keywordId,@type{i.ToString()},@value{i.ToString()},@resolvedtype{i.ToString()},@resolvedvalue{i.ToString()},@ptType) \n");
                pList.Add(new SqlParameter("@type" + i.ToString(), model.expression[i].type));
                pList.Add(new SqlParameter("@value" + i.ToString(), (object)model.expression[i].value ?? DBNull.Value));
                // The loop runs over expression but also indexes resolvedExpression, so
                // resolvedExpression needs at least as many entries as expression or an index
                // exception is thrown. Null values are sent as DBNull so the SQL parameter carries
                // a database NULL.
                pList.Add(new SqlParameter("@resolvedtype" + i.ToString(), model.resolvedExpression[i].type));
                pList.Add(new SqlParameter("@resolvedvalue" + i.ToString(), (object)model.resolvedExpression[i].value ?? DBNull.Value));
            }
            //keywordText
            foreach (var item in model.resolvedExpression)
            {
                // Example: a single entry of type "queryHighRelMatches" with no value sets
                // keywordText to "Close match". An unknown type with no value uses the type name
                // itself.
                if (string.IsNullOrEmpty(item.value))
                {
                    switch (item.type)
                    {
                        case "queryHighRelMatches":
                            model.keywordText = "Close match"; break;
                        case "queryBroadRelMatches":
                            model.keywordText = "Loose match"; break;
                        case "asinSubstituteRelated":
                            model.keywordText = "Substitutes"; break;
                        case "asinAccessoryRelated":
                            model.keywordText = "Complements"; break;
                        case "exactProduct":
                            model.keywordText = "Product views"; break;
                        case "similarProduct":
                            model.keywordText = "Similar product views"; break;
                        default:
                            model.keywordText = item.type; break;
                    }
                    continue;
                }
                // Example: starting from a null keywordText, entries {asinBrandSameAs, "B"} then
                // {asinPriceLessThan, "20"} give brand="B" price<20 with a trailing space. Types
                // not listed here add nothing.
                switch (item.type)
                {
                    case "asinCategorySameAs":
                        model.keywordText += "category=\"" + item.value + "\" ";
                        break;
                    case "asinBrandSameAs":
                        model.keywordText += "brand=\"" + item.value + "\" ";
                        break;
                    case "asinPriceBetween":
                        model.keywordText += "price=" + item.value + " ";
                        break;
                    case "asinPriceLessThan":
                        model.keywordText += "price<" + item.value + " ";
                        break;
                    case "asinPriceGreaterThan":
                        model.keywordText += "price>" + item.value + " ";
                        break;
                    case "asinReviewRatingBetween":
                        model.keywordText += "rating=" + item.value + " ";
                        break;
                    case "asinReviewRatingLessThan":
                        model.keywordText += "rating<" + item.value + " ";
                        break;
                    case "asinReviewRatingGreaterThan":
                        model.keywordText += "rating>" + item.value + " ";
                        break;
                    case "asinIsPrimeShippingEligible":
                        model.keywordText += "rating=\"" + item.value + "\" ";
                        break;
                    case "asinSameAs":
                        model.keywordText += "asin=\"" + item.value + "\" ";
                        break;
                    case "asinAgeRangeSameAs":
                        model.keywordText += "asinRange=\"" + item.value + "\" ";
                        break;
                    case "asinGenreSameAs":
                        model.keywordText += "asinGenre=\"" + item.value + "\" ";
                        break;
                    default:
                        break;

                }

            }

            // The update branch rewrites state, bid, expression type, the API dates, serving
            // status and ptType. It does not change keywordText, so the text built above is stored
            // only on insert.
            strSql.Append(" end else begin   \n");
            strSql.Append("update Amazon_AdKeywords set ");
            strSql.Append("state=@state,");
            strSql.Append("bid=@bid,");
            strSql.Append("expressionType=@expressionType,");
            strSql.Append("creationDate=@creationDate,");
            strSql.Append("lastUpdatedDate=@lastUpdatedDate,");
            strSql.Append("servingStatus=@servingStatus,");
            strSql.Append("UpdateUserID=@UpdateUserID,");
            strSql.Append("UpdateDate=@UpdateDate, ");
            strSql.Append($" ptType=@ptType");
            strSql.Append(" where ProfileId=@ProfileId and keywordId=@keywordId and KeyType ='targets'");
            strSql.Append(" end  ");

            SqlParameter[] parameters = {
                                    new SqlParameter("@RecordID", SqlDbType.Char,32),
                                    new SqlParameter("@ProfileId", SqlDbType.VarChar,30),
                                    new SqlParameter("@keywordId", SqlDbType.BigInt,8),
                                    new SqlParameter("@campaignId", SqlDbType.BigInt,8),
                                    new SqlParameter("@adGroupId", SqlDbType.BigInt,8),
                                    new SqlParameter("@state", SqlDbType.VarChar,30),
                                    new SqlParameter("@keywordText", SqlDbType.NVarChar,200),
                                    new SqlParameter("@expressionType", SqlDbType.VarChar,20),
                                    new SqlParameter("@bid", SqlDbType.Decimal,9),
                                    new SqlParameter("@creationDate", SqlDbType.DateTime),
                                    new SqlParameter("@lastUpdatedDate", SqlDbType.DateTime),
                                    new SqlParameter("@servingStatus", SqlDbType.VarChar,50),
                                    new SqlParameter("@InputDate", SqlDbType.DateTime),
                                    new SqlParameter("@InputUserID", SqlDbType.NVarChar,50),
                                    new SqlParameter("@UpdateDate", SqlDbType.DateTime),
                                    new SqlParameter("@UpdateUserID", SqlDbType.NVarChar,50),
                                    new SqlParameter("@IsValid", SqlDbType.Char,1),
                                    new SqlParameter("@KeyType", SqlDbType.VarChar,20),
                                    new SqlParameter("@ptType", SqlDbType.VarChar,20)
            };
            // Unlike AddKeywords, the dates and servingStatus come from the API response model.
            // The input and update user is fixed to "system".
            parameters[0].Value = Guid.NewGuid().ToString("N");
            parameters[1].Value = ProfileId;
            parameters[2].Value = model.targetId;
            parameters[3].Value = model.campaignId;
            parameters[4].Value = model.adGroupId;
            parameters[5].Value = model.state;
            parameters[6].Value = model.keywordText;
            parameters[7].Value = model.expressionType;
            parameters[8].Value = model.bid;
            parameters[9].Value = model.creationDate;
            parameters[10].Value = model.lastUpdatedDate;
            parameters[11].Value = model.servingStatus;
            parameters[12].Value = DateTime.Now;
            parameters[13].Value = "system";
            parameters[14].Value = DateTime.Now;
            parameters[15].Value = "system";
            parameters[16].Value = "1";
            parameters[17].Value = "targets";
            parameters[18].Value = pType;
            // The fixed parameters are appended after the per-expression ones. Their names do not
            // clash, so one array serves the whole batch, including @ProfileId, @campaignId,
            // @adGroupId, @keywordId and @ptType, which the expression inserts reuse.
            pList.AddRange(parameters);
            return new ExcuteData(strSql.ToString(), pList.ToArray());
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 系统操作日志
        /// </summary>
        /// <param name="userID"></param>
        /// <param name="oldValue"></param>
        /// <param name="newValue"></param>
        /// <param name="description"></param>
        /// <param name="profileId"></param>
        /// <param name="sourceID"></param>
        /// <param name="sourceType"></param>
        private void AdvertSystemLog(string userID, string oldValue, string newValue, string description, string profileId, string sourceID, AdvertApiTypeEnum sourceType, OperPlatformTypeEnum operPlatformTypeEnum = 0)
        {
            // Any failure, including a bad connection string or a failed insert, is swallowed, so
            // a logging error never reaches the operation being logged.
            try
            {
                // A new BaseBLL is created from the decrypted connection string on every call.
                BaseBLL<object> upbll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                {
                    SugarParameter[] pList =
                    {
                        new SugarParameter($"@InputUserID",userID),
                        new SugarParameter($"@OldValue",oldValue),
                        new SugarParameter($"@NewValue",newValue),
                        new SugarParameter($"@Description",description),
                        new SugarParameter($"@ProfileId",profileId),
                        new SugarParameter($"@SourceID",sourceID),
                        new SugarParameter($"@SourceType",sourceType.ToString()),
                         new SugarParameter($"@PlatformType",(int)operPlatformTypeEnum)
                    };
                    StringBuilder psql = new StringBuilder();
                    // InputDate comes from the database server's getdate(), not from the
                    // application clock. sourceType is stored by its enum name, and the platform
                    // type by its integer value, which is 0 when no value is passed.
                    psql.Append(" insert into Amazon_AdLog(InputUserID,InputDate,OldValue,NewValue,Decription,ProfileId,SourceID,SourceType,PlatformType) values \n");
                    psql.Append(" (@InputUserID,getdate(),@OldValue,@NewValue,@Description,@ProfileId,@SourceID,@SourceType,@PlatformType) \n");
                    psql.Append("  \n");
                    upbll.ExecuteNonQuery(psql.ToString(), pList);
                }
            }
            catch
            {
            }
        }
        #region 数据库基本操作
        /// <summary>
        /// 通过ProfileId获取Model
        /// </summary>
        /// <returns></returns>
        public Amazon_AdAccount GetModelByProfileId(string ProfileId)
        {
            // Returns whatever GetObject gives for the first match on ProfileId. The caller below
            // treats null as "no such account".
            BaseBLL<Amazon_AdAccount> upbll = new BaseBLL<Amazon_AdAccount>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                var model = upbll.GetObject(u => u.ProfileId == ProfileId);
                return model;
            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the exception's stack trace to this line.
                throw ex;
            }
        }
        /// <summary>
        /// 通过ProfileId获取Model 同时赋值访问地址，并自动换新token
        /// </summary>
        /// <returns></returns>
        public Amazon_AdAccount GetAccountAndServiceUrlByProfileId(string ProfileId)
        {
            try
            {
                // A missing account returns null before any URL lookup or token refresh.
                var model = GetModelByProfileId(ProfileId);
                if (model == null)
                {
                    return null;
                }

                // ServiceUrl is set on the returned object from its marketplace id. Callers get it
                // filled in even when no token refresh happens.
                model.ServiceUrl = GetServiceUrlByMarketPlaceId(model.MarketplaceId);
                var lastDate = model.LastUpdateAccessTokenTime;
                // The token is refreshed only when the last refresh is more than 40 minutes old.
                // For example, a last refresh at 10:00 checked at 10:45 gives a cutoff of 10:05;
                // since 10:00 is earlier, the token is refreshed. Checked at 10:30, the cutoff is
                // 9:50 and nothing happens.
                if (model.LastUpdateAccessTokenTime < DateTime.Now.AddMinutes(-40))
                {
                    // Refresh_Token runs first and UpdateAccessTokenTime second, so the stored
                    // time moves forward only after the refresh call returns without throwing.
                    AdvertAPIBussiness.Refresh_Token(model);
                    UpdateAccessTokenTime(model);
                }
                return model;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        #endregion
        #endregion
        /// <summary>
        /// Maps the API state values enabled, paused and archived to Chinese display labels. Case
        /// and surrounding spaces are ignored, so " Paused " also matches. Any other value is
        /// returned exactly as passed, untrimmed, and a null state throws on Trim.
        /// </summary>
        public static string GetState(string state)
        {
            var nState = state;
            if (state.Trim().ToLower() == "enabled") { nState = "已启动"; }
            if (state.Trim().ToLower() == "paused") { nState = "已暂停"; }
            if (state.Trim().ToLower() == "archived") { nState = "已归档"; }
            return nState;
        }
    }
}
