/*
 * Runs the mail features of a system that serves many seller accounts against a per-tenant SQL
 * Server database. It lists accounts, folders, templates, blacklist entries and mails, builds
 * conversation threads with linked Amazon order data, sends replies and verifies accounts through
 * a SOAP mail web service, and sorts inbox mail into folders by rules. Every method decrypts
 * tokenResponse.DBconnstr and creates its own BaseBLL, so a constructor must set the token first.
 * Most lists build a T-SQL batch that grows @SqlCondition, appends it to @ExecSql and runs it with
 * exec, so the page and then the counts come back as successive tables.
 */
using NSoup;
using NSoup.Nodes;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Enum;
using QUASATOR.Model.Enum.AmazonPPC;
using QUASATOR.Model.Enum.App;
using QUASATOR.Model.Mail;
using QUASATOR.Model.Mail.Request;
using QUASATOR.Model.Mail.Response;
using QUASATOR.Model.Response;
using QUASATOR.Model.SaleManage;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

namespace QUASATOR.Business.Mail
{
    /// <summary>
    /// Folder IDs follow one scheme throughout: negative BoxIDs are Amazon folders (-1 and its
    /// subfolders below -1), zero and up are buyer folders, 3 is treated as the sent view, and 5 is
    /// the folder DeleteMail moves mail into.
    /// </summary>
    public class MailBussiness : BaseBussiness
    {

        /// <summary>
        /// Points the token's DBconnstr at MainDBConn, so every later query on this instance runs
        /// against that database.
        /// </summary>
        public MailBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Adopts the caller's token as is. Its encrypted DBconnstr, IsRegister, UserID and
        /// CompanyID then drive the connection, the seller scope and the audit fields in the
        /// methods below.
        /// </summary>
        public MailBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 查询店铺绑定的邮箱账户
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public BaseDataListResponse<QueryMailAccountResponse> QueryMailAccount(QueryMailAccountReq req)
        {
            // Pages MailAccounts for one seller, or for every seller the user may see, ordered by
            // SellerID descending. It returns the page with Password blanked and Total from a
            // second count query. A failure is logged and whatever was filled so far is returned.
            BaseBLL<QueryMailAccountResponse> bll = new BaseBLL<QueryMailAccountResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            BaseDataListResponse<QueryMailAccountResponse> result = new BaseDataListResponse<QueryMailAccountResponse>();
            try
            {
                string _sql = string.Empty;

                // {0} receives the TOP clause or nothing and {1} the column list, so one template
                // yields the page query, the inner skip query and the count query.
                string sql = "select  {0} {1} from MailAccounts where 1=1 ";
                //分页sql,需配合排序
                string sqlPage = "*";
                //排序的字段
                string sqlSort = " order by SellerID desc";

                StringBuilder sb = new StringBuilder();
                // The batch builds @SqlCondition and @ExecSql as text and runs them with exec, so
                // condition values sit inside two levels of string literal. set nocount on keeps
                // row-count messages out of the returned result sets.
                sb.Append("set nocount on\n");
                sb.Append("declare @ExecSql varchar(max)\n");
                sb.Append("declare @SqlCondition varchar(max)\n");
                sb.Append("set @ExecSql = ''  --初始化\n");
                sb.Append("set @SqlCondition = ''  --初始化\n");

                //店铺
                if (StringHelper.IsNotNull(req.SellerID))
                {
                    // Escaped twice because the value lands in a literal inside @SqlCondition,
                    // which is itself written as a literal in this batch. O'Neil becomes O''''Neil
                    // here, O''Neil inside @SqlCondition, and O'Neil when exec parses it.
                    sb.Append("set @SqlCondition = @SqlCondition + ' and SellerID =''" + EscapeSqlValue(EscapeSqlValue(req.SellerID)) + "'''\n");
                }
                else
                {
                    // With no seller given, the scope falls back to every SellerID the user may
                    // see. An empty list produces in('') in the executed text.
                    List<SellerIDResponse> list = new SystemBussiness(this.tokenResponse).GetAllSellerID(this.tokenResponse.IsRegister, this.tokenResponse.UserID);
                    sb.Append("set @SqlCondition = @SqlCondition + ' and SellerID in(''" + String.Join("'',''", list.Select(u => u.SellerID).ToList()) + "'')'\n");
                }

                // PageNum 0 leaves out TOP and returns every row. Otherwise the text becomes
                // select top ' + str(PageSize) + ' *, so the server concatenates the page size
                // when it builds @ExecSql.
                sb.Append("set @ExecSql = '" + string.Format(sql, req.PageNum == 0 ? "" : "top ' + str(" + (req.PageSize.ToString()) + ") + '", sqlPage) + "'\n");
                // Pages 0 and 1 need no skip. A later page excludes the first (PageNum-1)*PageSize
                // SellerIDs in the same sort order; for example, PageNum 3 with PageSize 20 skips
                // 40 rows and returns the next 20.
                if (req.PageNum <= 1)
                {
                    sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + (sqlSort) + "'\n");
                }
                else
                {
                    sb.Append("set @ExecSql = @ExecSql + ' and  SellerID not in (" + string.Format(sql, "top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '", "SellerID") + "' + @SqlCondition + '" + sqlSort + ")' + @SqlCondition + '" + sqlSort + "'\n");
                }


                //数量执行
                sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(1)") + "' + @SqlCondition \n");

                // exec runs the page select and the appended count select, and the two arrive as
                // tables 0 and 1.
                sb.Append("exec(@ExecSql)\n");

                var data = bll.GetDataSetAll(sb.ToString());

                // The count select has no column alias and is read as column1 of the second table.
                // A missing table or row throws into the catch below, which leaves Total at 0.
                result.Total = (int)data.Tables[1].Rows[0]["column1"];
                result.List = data.Tables[0].ToDataList<QueryMailAccountResponse>();

                result.List.ForEach(f =>
                    {
                        // Stored passwords are cleared on every row before the list leaves this
                        // layer.
                        f.Password = "";

                    });
            }
            catch (Exception ex)
            {
                // Errors are only logged, under the app or CRM module chosen by platformType. The
                // caller still gets result holding whatever was set before the failure.
                LogHelper.LogError("QueryMailAccount", this.tokenResponse, req.platformType == OperPlatformTypeEnum.APP ? ModuNameTypeEnum.AppMail : ModuNameTypeEnum.CRM, "查询邮箱账户", JsonHelper.ToSerializeObject(req), ex, req.platformType);
            }
            return result;
        }

        /// <summary>
        /// 查询文件夹目录
        /// </summary>
        /// <returns></returns>
        public BaseDataListResponse<QueryFolderResponse> QueryFolder(QueryFolderReq req)
        {
            // Returns every visible MailBox row ordered by parent, then by sort order, with no
            // paging and no seller filter. Total is always 0. On error the list stays unset and
            // the error is logged.
            BaseBLL<QueryFolderResponse> bll = new BaseBLL<QueryFolderResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            BaseDataListResponse<QueryFolderResponse> result = new BaseDataListResponse<QueryFolderResponse>();
            try
            {
                string _sql = string.Empty;

                string sql = "select  {0} {1} from MailBox where 1=1   and isshow=1   ";
                //分页sql,需配合排序
                string sqlPage = "*";
                //排序的字段
                string sqlSort = " order by parentid,sortid asc";

                StringBuilder sb = new StringBuilder();
                sb.Append("set nocount on\n");
                sb.Append("declare @ExecSql varchar(max)\n");
                sb.Append("declare @SqlCondition varchar(max)\n");
                sb.Append("set @ExecSql = ''  --初始化\n");
                sb.Append("set @SqlCondition = ''  --初始化\n");
                // No condition is ever added here, so the executed text is just the visible-folder
                // select followed by the sort.
                sb.Append("set @ExecSql = '" + string.Format(sql, "", sqlPage) + "'");
                sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + (sqlSort) + "'\n");
                sb.Append("exec(@ExecSql)\n");

                var data = bll.GetDataSetAll(sb.ToString());

                result.List = data.Tables[0].ToDataList<QueryFolderResponse>();
                result.Total = 0;
            }
            catch (Exception ex)
            {
                LogHelper.LogError("QueryFolder", this.tokenResponse, req.platformType == OperPlatformTypeEnum.APP ? ModuNameTypeEnum.AppMail : ModuNameTypeEnum.CRM, "查询文件夹", JsonHelper.ToSerializeObject(req), ex, req.platformType);
            }
            return result;
        }

        /// <summary>
        /// 查询邮箱目录
        /// </summary>
        /// <returns></returns>
        public MailBoxResponse<QueryMailBoxResponse> QueryAppMailBox(QueryMailBoxReq req)
        {
            // Builds the app's folder lists. Each row carries a MailCount from a grouped count of
            // Mails, scoped by seller and limited to IsLast=1, so a conversation counts once, in
            // the folder of its latest mail.
            BaseBLL<QueryMailBoxResponse> bll = new BaseBLL<QueryMailBoxResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            MailBoxResponse<QueryMailBoxResponse> result = new MailBoxResponse<QueryMailBoxResponse>();
            try
            {
                string sql = string.Empty;
                string sellerwhere = string.Empty;
                // A registered user with no seller gets counts across all sellers. With a seller,
                // or for other users, counts are limited to the given or the permitted sellers.
                if (this.tokenResponse.IsRegister == true && StringHelper.IsNull(req.SellerID))
                {
                    sellerwhere = "where IsLast=1";
                }
                else if (this.tokenResponse.IsRegister == true && StringHelper.IsNotNull(req.SellerID))
                {
                    // A comma-separated SellerID becomes an IN list: A,B yields in ('A','B') and a
                    // single value yields ='A'. The value is escaped once because this SQL runs
                    // directly, without exec.
                    sellerwhere = "where SellerID " + (req.SellerID.Contains(",") ? "in ('" + EscapeSqlValue(req.SellerID).Replace(",", "','") + "')" : "='" + EscapeSqlValue(req.SellerID) + "'") + "" + "   and IsLast=1";
                }
                else if (this.tokenResponse.IsRegister == false)
                {
                    if (StringHelper.IsNull(req.SellerID))
                    {
                        List<SellerIDResponse> list = new SystemBussiness(this.tokenResponse).GetAllSellerID(this.tokenResponse.IsRegister, this.tokenResponse.UserID);
                        sellerwhere = "where SellerID in ('" + String.Join("', '", list.Select(u => u.SellerID).ToList()) + "') and IsLast=1";
                    }
                    else
                    {
                        sellerwhere = "where SellerID " + (req.SellerID.Contains(",") ? "in ('" + EscapeSqlValue(req.SellerID).Replace(",", "','") + "')" : "='" + EscapeSqlValue(req.SellerID) + "'") + "" + "  and IsLast=1";
                    }
                }
                // The left join keeps folders that hold no mail; their MailCount comes back null.
                // Only isShow folders are returned, in SortID order.
                sql = "select a.*,b.MailCount from MailBox a left join(select BoxID, isnull(count(1), 0) MailCount from Mails " + (sellerwhere) + " group by BoxID) as b on " + " a.BoxID = b.BoxID where a.isShow = 1  order by a.SortID asc";

                var list2 = bll.GetDataSetAll(sql).Tables[0].ToDataList<QueryMailBox>();
                result.Data = new QueryMailBoxResponse();
                // BoxID 0 and up go to the buyer list. Every negative BoxID, including -1, goes to
                // the Amazon list.
                result.Data.BuyersBox = list2.Where(w => w.BoxID > -1).ToList();

                result.Data.AmazonBox = list2.Where(w => w.BoxID < 0).ToList();
            }
            catch (Exception ex)
            {
                LogHelper.LogError("QueryAppMailBox", this.tokenResponse, req.platformType == OperPlatformTypeEnum.APP ? ModuNameTypeEnum.AppMail : ModuNameTypeEnum.CRM, "查询邮件目录", JsonHelper.ToSerializeObject(req), ex, req.platformType);
            }
            return result;
        }

        /// <summary>
        /// WEB查询邮箱目录
        /// </summary>
        /// <returns></returns>
        public MailBoxResponse<QueryMailBoxResponse> QueryWebMailBox(QueryMailBoxReq req)
        {
            // Builds the web folder tree with counts and adds synthetic sent and starred entries
            // to both the buyer list and the Amazon list. One batch returns five tables: the
            // folder rows, the buyer and Amazon sent counts, then the buyer and Amazon starred
            // counts.
            BaseBLL<QueryMailBoxResponse> bll = new BaseBLL<QueryMailBoxResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            MailBoxResponse<QueryMailBoxResponse> result = new MailBoxResponse<QueryMailBoxResponse>();
            try
            {
                string sql = string.Empty;
                string sellerwhere = string.Empty;
                string sellerwhere2 = string.Empty;
                // sellerwhere filters the Mails subqueries and begins with where. sellerwhere2
                // begins with and and filters the count queries, whose table is aliased ms in
                // every case.
                if (this.tokenResponse.IsRegister == true && StringHelper.IsNull(req.SellerID))
                {
                    List<SellerIDResponse> list = new SystemBussiness(this.tokenResponse).GetAllSellerID(this.tokenResponse.IsRegister, this.tokenResponse.UserID);
                    sellerwhere = "where SellerID in ('" + String.Join("', '", list.Select(u => u.SellerID).ToList()) + "') ";
                    sellerwhere2 = " and ms.SellerID in ('" + String.Join("', '", list.Select(u => u.SellerID).ToList()) + "')";
                }
                else if (this.tokenResponse.IsRegister == true && StringHelper.IsNotNull(req.SellerID))
                {
                    sellerwhere = "where SellerID " + (req.SellerID.Contains(",") ? "in ('" + EscapeSqlValue(req.SellerID).Replace(",", "','") + "')" : "='" + EscapeSqlValue(req.SellerID) + "'") + "" + "   ";
                    sellerwhere2 = " and ms.SellerID " + (req.SellerID.Contains(",") ? "in ('" + EscapeSqlValue(req.SellerID).Replace(",", "','") + "')" : "='" + EscapeSqlValue(req.SellerID) + "'") + "";
                }
                else if (this.tokenResponse.IsRegister == false)
                {
                    if (StringHelper.IsNull(req.SellerID))
                    {
                        List<SellerIDResponse> list = new SystemBussiness(this.tokenResponse).GetAllSellerID(this.tokenResponse.IsRegister, this.tokenResponse.UserID);
                        sellerwhere = "where SellerID in ('" + String.Join("', '", list.Select(u => u.SellerID).ToList()) + "') ";
                        sellerwhere2 = " and ms.SellerID in ('" + String.Join("', '", list.Select(u => u.SellerID).ToList()) + "')";
                    }
                    else
                    {
                        sellerwhere = "where SellerID " + (req.SellerID.Contains(",") ? "in ('" + EscapeSqlValue(req.SellerID).Replace(",", "','") + "')" : "='" + EscapeSqlValue(req.SellerID) + "'") + "" + " ";
                        sellerwhere2 = " and ms.SellerID " + (req.SellerID.Contains(",") ? "in ('" + EscapeSqlValue(req.SellerID).Replace(",", "','") + "')" : "='" + EscapeSqlValue(req.SellerID) + "'") + " ";
                    }
                }


                // Buyer folders (boxid > -1) count only IsLast=1 mails, one per conversation. The
                // second half of the union counts every mail in the Amazon subfolders (boxid <
                // -1). Folder -1 itself matches neither half.
                sql = "select a.*,b.MailCount from MailBox a left join(select BoxID, isnull(count(1), 0) MailCount from Mails " + sellerwhere + " and IsLast=1 group by BoxID) as b on " + " a.BoxID = b.BoxID where a.isShow = 1 and a.boxid>-1  ";


                sql += "union select a.*,b.MailCount from MailBox a left join(select BoxID, isnull(count(1), 0) MailCount from Mails " + sellerwhere + " group by BoxID) as b on " + " a.BoxID = b.BoxID where a.isShow = 1 and a.boxid<-1  ";



                // Sent counts come from MailSendTask rows joined to their source mail, split by
                // the sign of that mail's folder, and leave out source mail in folder 5.
                sql += "select count(1) as BuyersSendMailCount " +
                    " from MailSendTask  ms " +
                    " left join mails m on m.ID = ms.SourceID" +
                    " where (ms.ActionType = '''' or ms.ActionType is null)  and m.BoxID > -1 and m.BoxID <> 5 " + sellerwhere2 + " ";

                sql += "select count(1) as AmazonSendMailCount " +
                    "from MailSendTask  ms " +
                    " left join mails m on m.ID = ms.SourceID" +
                    " where (ms.ActionType = '''' or ms.ActionType is null) and m.BoxID < 0 and m.BoxID <> 5 " + sellerwhere2 + "  ";

                // Starred counts leave out folder 5. The buyer count also requires IsLast=1, so
                // each starred conversation counts once; the Amazon count does not.
                sql += "select count(1) as BuyersStarMarkMailCount " +
                    "from Mails  ms " +
                    " where BoxID > -1 and BoxID<>5 and IsStarMark=1 and IsLast=1 " + sellerwhere2 + "  ";

                sql += "select count(1) as AmazonStarMarkMailCount " +
                    "from Mails  ms " +
                    " where BoxID < 0 and BoxID<>5 and IsStarMark=1  " + sellerwhere2 + "  ";


                var data = bll.GetDataSetAll(sql);
                var list2 = data.Tables[0].ToDataList<QueryMailBox>();
                result.Data = new QueryMailBoxResponse();
                // The real folder 3 is dropped from the buyer rows and replaced by a synthetic
                // sent entry whose count is the send-task count. A starred entry with BoxID 999999
                // is then added. Table indexes 1 to 4 follow the order of the selects above.
                result.Data.BuyersBox = list2.Where(w => w.BoxID > -1 && w.BoxID != 3).ToList();
                result.Data.BuyersBox.Add(new QueryMailBox() { BoxID = 3, BoxName = "已发送", IsShow = true, IsSystem = true, ParentID = 0, MailCount = ((int)data.Tables[1].Rows[0]["BuyersSendMailCount"]) });
                result.Data.BuyersBox.Add(new QueryMailBox() { BoxID = 999999, BoxName = "星标邮件", IsShow = true, IsSystem = true, ParentID = 0, MailCount = ((int)data.Tables[3].Rows[0]["BuyersStarMarkMailCount"]) });
                // The Amazon list keeps every negative folder and gets the same two synthetic
                // entries, filled with the Amazon counts.
                result.Data.AmazonBox = list2.Where(w => w.BoxID < 0).ToList();
                result.Data.AmazonBox.Add(new QueryMailBox() { BoxID = 3, BoxName = "已发送", IsShow = true, ParentID = 0, IsSystem = true, MailCount = ((int)data.Tables[2].Rows[0]["AmazonSendMailCount"]) });
                result.Data.AmazonBox.Add(new QueryMailBox() { BoxID = 999999, BoxName = "星标邮件", IsShow = true, IsSystem = true, ParentID = 0, MailCount = ((int)data.Tables[4].Rows[0]["AmazonStarMarkMailCount"]) });

            }
            catch (Exception ex)
            {
                LogHelper.LogError("QueryWebMailBox", this.tokenResponse, req.platformType == OperPlatformTypeEnum.APP ? ModuNameTypeEnum.AppMail : ModuNameTypeEnum.CRM, "查询邮件目录", JsonHelper.ToSerializeObject(req), ex, req.platformType);
            }
            return result;
        }

        /// <summary>
        /// 查询邮件模板
        /// </summary>
        /// <returns></returns>
        public DataListResponse<QueryMailTemplateResponse> QueryMailTemplate(QueryMailTemplateReq req)
        {
            // Returns templates in one of three ways. The app always gets all templates, with
            // Total left at 0. A web request with PageNum 0 gets all templates, with Total set to
            // their number. Any other web request gets one page of templates with TemplateID above
            // 0, filtered by BoxID when one is given.
            BaseBLL<MailTemplate> bll_MailTemplate = new BaseBLL<MailTemplate>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            DataListResponse<QueryMailTemplateResponse> result = new DataListResponse<QueryMailTemplateResponse>();
            try
            {
                List<MailTemplate> templatelist = new List<MailTemplate>();

                int Total = 0;

                if (req.platformType == OperPlatformTypeEnum.APP)
                {
                    templatelist = bll_MailTemplate.GetObjectList(w => true);
                }
                else if (req.PageNum == 0)
                {
                    templatelist = bll_MailTemplate.GetObjectList(w => true);
                    result.Total = templatelist.Count;
                }
                else
                {
                    // Total is filled by reference from the paged query.
                    templatelist = bll_MailTemplate.GetObjectListByPage(w => w.TemplateID > 0 && (req.BoxID == null || w.BoxID == req.BoxID), req.PageSize, req.PageNum, ref Total).ToList();

                    result.Total = Total;
                }


                result.List = new List<QueryMailTemplateResponse>();

                if (templatelist != null)
                {
                    foreach (var item in templatelist)
                    {
                        // Each entity is copied into the response type by property mapping.
                        result.List.Add(item.EntityMapper<QueryMailTemplateResponse, MailTemplate>());
                    }
                }

            }
            catch (Exception ex)
            {
                // On failure the caller gets an empty list rather than null.
                result.List = new List<QueryMailTemplateResponse>();
                LogHelper.LogError("QueryMailTemplate", this.tokenResponse, req.platformType == OperPlatformTypeEnum.APP ? ModuNameTypeEnum.AppMail : ModuNameTypeEnum.CRM, "查询邮件模板", JsonHelper.ToSerializeObject(req), ex, req.platformType);
            }
            return result;
        }

        /// <summary>
        /// 操作邮件模板
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public bool OperateMailTemplate(OperateMailTemplateReq req)
        {
            try
            {
                // Adds, updates or deletes one template according to operateType. Any other type
                // returns false, and so does an exception, which is logged. Success means at least
                // one row was affected.
                BaseBLL<MailTemplate> bll_MailTemplate = new BaseBLL<MailTemplate>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                if (req.operateType == OperateTypeEnum.Add)
                {
                    return bll_MailTemplate.InsertModel(req.mailTemplate) > 0;
                }
                else if (req.operateType == OperateTypeEnum.Update)
                {
                    // An update writes only the name, folder and content of the template with the
                    // matching TemplateID; its other columns keep their stored values.
                    return bll_MailTemplate.UpdateQzObjectColumns(req.mailTemplate, u => u.TemplateID == req.mailTemplate.TemplateID, f => new { f.TemplateName, f.BoxID, f.TemplateContent }) > 0;
                }
                else if (req.operateType == OperateTypeEnum.Delete)
                {
                    return bll_MailTemplate.DeleteObject(u => u.TemplateID == req.mailTemplate.TemplateID) > 0;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogError("OperateMailTemplate", this.tokenResponse, req.platformType == OperPlatformTypeEnum.APP ? ModuNameTypeEnum.AppMail : ModuNameTypeEnum.CRM, "操作邮件模板", JsonHelper.ToSerializeObject(req), ex, req.platformType);
            }
            return false;
        }


        /// <summary>
        /// 查询亚马逊邮件黑名单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataListResponse<QueryAmazonEmailBlackListResponse> QueryAmazonEmailBlackList(Model.Mail.Request.QueryAmazonEmailBlackListReq req)
        {
            // Builds SqlSugar conditions from the optional filters and orders by AddTime, newest
            // first. Export returns every match and leaves Total at 0; otherwise one page is
            // returned, with Total set by reference. Exceptions propagate to the caller.
            DataListResponse<QueryAmazonEmailBlackListResponse> result = new DataListResponse<QueryAmazonEmailBlackListResponse>();
            try
            {
                BaseBLL<AmazonEmailBlackList> bll = new BaseBLL<AmazonEmailBlackList>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                List<AmazonEmailBlackList> list = new List<AmazonEmailBlackList>();
                int total = 0;
                List<IConditionalModel> conModels = new List<IConditionalModel>();
                if (StringHelper.IsNotNull(req.Email))
                {
                    // Email uses a Like condition.
                    conModels.Add(new ConditionalModel() { ConditionalType = ConditionalType.Like, FieldName = "Email", FieldValue = req.Email });

                }
                if (StringHelper.IsNotNull(req.DateFrom) && StringHelper.IsNotNull(req.DateTo))
                {
                    // Dates apply only when both ends are given, and both are widened to whole
                    // days: a From of D becomes D 00:00:00 and a To of D becomes D 23:59:59, so a
                    // range from D to D covers that whole day.
                    conModels.Add(new ConditionalModel() { ConditionalType = ConditionalType.GreaterThanOrEqual, FieldName = "AddTime", FieldValue = req.DateFrom + " 00:00:00" });
                    conModels.Add(new ConditionalModel() { ConditionalType = ConditionalType.LessThanOrEqual, FieldName = "AddTime", FieldValue = req.DateTo + " 23:59:59" });
                }
                if (StringHelper.IsNotNull(req.SourceType))
                {
                    conModels.Add(new ConditionalModel() { ConditionalType = ConditionalType.Equal, FieldName = "SourceType", FieldValue = req.SourceType });
                }
                if (req.IsExport)
                {
                    // Export ignores PageSize and PageNum but keeps the same filters and order.
                    list = bll.GetObjectList(conModels, u => u.AddTime, OrderByType.Desc);
                }
                else
                {
                    list = bll.GetObjectListByPageOrderby(conModels, req.PageSize, req.PageNum, ref total, u => u.AddTime, OrderByType.Desc);
                }
                result.List = new List<QueryAmazonEmailBlackListResponse>();
                // Only the four displayed fields are copied into the response.
                list.ForEach(u =>
                {
                    result.List.Add(new QueryAmazonEmailBlackListResponse()
                    {
                        Email = u.Email,
                        AddTime = u.AddTime,
                        SourceType = u.SourceType,
                        InputUserID = u.InputUserID
                    });
                });
                result.Total = total;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// 操作亚马逊邮件黑名单
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public bool OperateAmazonEmailBlackList(Model.Mail.Request.OperateAmazonEmailBlackListReq req)
        {
            try
            {
                // Add removes emails already on the list and bulk-inserts the rest. Update and
                // Delete pass the whole list to the bulk calls. Any other type, or a logged
                // exception, gives false.
                BaseBLL<AmazonEmailBlackList> bll = new BaseBLL<AmazonEmailBlackList>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                if (req.operateType == OperateTypeEnum.Add)
                {

                    // Looks up which of the requested emails already exist, escaping each once
                    // because this SQL runs directly. Those emails are then dropped from the
                    // request, so they are not inserted twice.
                    bll.GetSqlJoin($"select Email from AmazonEmailBlackList where email in ('{String.Join("','", req.emailBlackLists.Select(u => EscapeSqlValue(u.Email)).ToArray())}') ").ForEach(f =>
                    {
                        req.emailBlackLists.RemoveAll(u => u.Email == f.Email);

                    });

                    if (req.emailBlackLists != null && req.emailBlackLists.Count > 0)
                    {
                        return bll.InsertBulk(req.emailBlackLists) > 0;
                    }
                    // If every email was already listed, nothing is inserted and the add still
                    // reports success.
                    return true;

                }
                else if (req.operateType == OperateTypeEnum.Update)
                {
                    // True means the bulk call reported at least one affected row.
                    return bll.UpdateBulk(req.emailBlackLists) > 0;
                }
                else if (req.operateType == OperateTypeEnum.Delete)
                {
                    return bll.DeleteBulk(req.emailBlackLists) > 0;
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogError("OperateAmazonEmailBlackList", this.tokenResponse, req.platformType == OperPlatformTypeEnum.APP ? ModuNameTypeEnum.AppMail : ModuNameTypeEnum.CRM, "操作邮件黑名单", JsonHelper.ToSerializeObject(req), ex, req.platformType);
            }
            return false;
        }

        /// <summary>
        /// 查询邮件
        /// </summary>
        /// <returns></returns>
        public MailDataListResponse<QueryMailsResponse> QueryAppMails(QueryMailsReq req)
        {
            // Returns one page of received mail for the list view, with Total, a screen list for
            // the filter bar and attachment URLs. Exceptions propagate to the caller.
            MailDataListResponse<QueryMailsResponse> result = new MailDataListResponse<QueryMailsResponse>();
            try
            {
                BaseBLL<object> bll = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                if (req.mailScreenEnum == MailScreenEnum.HasBeenSent)//已发送
                {
                    // The sent screen is built from send tasks rather than Mails, so it is
                    // delegated before any of this batch is built.
                    return GetSendedMailList(req);
                }

                // The alias a lets one template serve the page, skip and count queries alike.
                string sql = "select  {0} {1} from Mails a where 1=1 ";
                //分页sql,需配合排序
                string sqlPage = "ID,SellerID,MailUID,MailFromName,MailFrom,MailTo,Subject,AttachmentFileName as Attachment,MailDate,ReplyMan,ReplyTime,BoxID,IsRead,ReadMan,OrderID,IsLast,ConversationID," +
                    "  case when isnull(ReplyMan,'''')='''' then 0 else 1 end  as IsReply";
                //排序的字段
                string sqlSort = " order by MailDate desc";

                // In the column list, '''' becomes '' once the outer literal is parsed, so IsReply
                // is 0 when ReplyMan is null or empty and 1 otherwise.
                StringBuilder sb = new StringBuilder();
                sb.Append("set nocount on\n");
                sb.Append("declare @ExecSql varchar(max)\n");
                sb.Append("declare @SqlCondition varchar(max)\n");
                sb.Append("set @ExecSql = ''  --初始化\n");
                sb.Append("set @SqlCondition = ''  --初始化\n");

                try
                {
                    //排序
                    if (StringHelper.IsNotNull(req.SortField))
                    {
                        // A caller-supplied sort is used only if BuildSortClause accepts it as a
                        // column name; otherwise the MailDate order stays.
                        sqlSort = BuildSortClause(req.SortField, req.SortType, sqlSort);
                    }

                    //搜索条件
                    if (StringHelper.IsNotNull(req.Subject))
                    {
                        // Subject takes precedence over SearchText. SearchText is matched against
                        // the column named by the enum name of mailSearchType. Values are escaped
                        // twice for the nested literal.
                        sb.Append("set @SqlCondition = @SqlCondition + ' and Subject like ''%" + EscapeSqlValue(EscapeSqlValue(req.Subject)) + "%'' '\n");
                    }
                    else if (StringHelper.IsNotNull(req.SearchText))
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and " + req.mailSearchType.ToString() + " like ''%" + EscapeSqlValue(EscapeSqlValue(req.SearchText)) + "%'' '\n");
                    }

                    // The app limits Amazon mail to negative folders, optionally narrowed to one
                    // folder. It always shows buyer mail from every buyer folder except 5, with
                    // IsLast=1, so one row per conversation. The web branch below treats a null
                    // BoxID as all folders.
                    if (req.platformType == OperPlatformTypeEnum.APP)
                    {
                        if (req.IsAmazonMail)
                        {
                            // None together with BoxID 0 means the whole Amazon area. Any other
                            // combination adds boxid = BoxID.
                            if (req.mailScreenEnum == MailScreenEnum.None && req.BoxID == 0)
                            {
                                sb.Append("set @SqlCondition = @SqlCondition + ' and boxid<0 '\n");
                            }
                            else
                            {
                                sb.Append(string.Format("set @SqlCondition = @SqlCondition + ' and boxid<0  and boxid={0}  '\n", req.BoxID));
                            }
                        }
                        else
                        {
                            sb.Append("set @SqlCondition = @SqlCondition + ' and IsLast = 1 and boxid > -1 and boxid<>5 '\n");
                        }
                    }
                    else
                    {
                        if (req.IsAmazonMail)
                        {
                            // A null BoxID lists all Amazon folders. A given BoxID lists that
                            // folder unless it is 5.
                            if (req.BoxID == null)
                            {
                                sb.Append("set @SqlCondition = @SqlCondition + ' and boxid<0 '\n");
                            }
                            else
                            {
                                sb.Append(string.Format("set @SqlCondition = @SqlCondition + ' and boxid={0} and boxid<>5 '\n", req.BoxID));
                            }

                        }
                        else
                        {
                            // Buyer lists always show only the latest mail of each conversation.
                            // Without a folder, folder 5 is left out.
                            if (req.BoxID == null)
                            {
                                sb.Append("set @SqlCondition = @SqlCondition + ' and IsLast = 1 and boxid > -1 and boxid<>5 '\n");
                            }
                            else
                            {
                                sb.Append(string.Format("set @SqlCondition = @SqlCondition + ' and IsLast = 1 and boxid > -1 and boxid={0} '\n", req.BoxID));
                            }
                        }
                    }


                    //所有、未读、已回归的邮件处理
                    if (req.mailScreenEnum == MailScreenEnum.UnRead)//未读
                    {
                        // Screen filters add a read state or, for starred mail, exclude folder 5
                        // as well. Any other screen adds nothing.
                        sb.Append("set @SqlCondition = @SqlCondition + ' and isread =0 '\n");
                    }
                    else if (req.mailScreenEnum == MailScreenEnum.Read)//已阅读
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and isread =1 '\n");
                    }
                    else if (req.mailScreenEnum == MailScreenEnum.StarMark)//星标
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and  boxid <> 5  and  IsStarMark =1 '\n");
                    }

                    // SellerIDList must be supplied here; it is the only seller scope of this
                    // query.
                    sb.Append("set @SqlCondition = @SqlCondition + ' and SellerID in(''" + String.Join("'',''", req.SellerIDList.Select(u => EscapeSqlValue(EscapeSqlValue(u))).ToList()) + "'')'\n");

                    // Uses the same paging scheme as the account query, keyed on ID. PageNum 0
                    // returns every row, page 1 the first PageSize rows, and page n skips
                    // (n-1)*PageSize IDs taken in the same sort.
                    sb.Append("set @ExecSql = '" + string.Format(sql, req.PageNum == 0 ? "" : "top ' + str(" + (req.PageSize.ToString()) + ") + '", sqlPage) + "'\n");
                    if (req.PageNum <= 1)
                    {
                        sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + (sqlSort) + "'\n");
                    }
                    else
                    {
                        sb.Append("set @ExecSql = @ExecSql + ' and  ID not in (" + string.Format(sql, "top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '", "ID") + "' + @SqlCondition + '" + sqlSort + ")' + @SqlCondition + '" + sqlSort + "'\n");
                    }

                    //数量执行
                    sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(1)") + "' + @SqlCondition \n");
                    //未读数量
                    sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql + " and isread=0", "", "count(1)") + "' + @SqlCondition \n");
                    // Three result sets come back: the page, the total, and the unread count under
                    // the same conditions.
                    sb.Append("exec(@ExecSql)\n");

                    var data = bll.GetDataSetAll(sb.ToString());

                    // Total is the unnamed count column of table 1.
                    result.Total = (int)data.Tables[1].Rows[0]["column1"];
                    result.ScreenList = new Dictionary<int, string>();
                    // Amazon lists offer All plus each visible Amazon subfolder in SortID order,
                    // keyed by BoxID. Buyer lists offer All, Unread with its count, and Sent,
                    // keyed 0, 1 and 2.
                    if (req.IsAmazonMail)
                    {
                        List<MailBox> mailBoxsData = new BaseBLL<MailBox>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype()).GetObjectList(u => u.BoxID < -1 && u.IsShow == true);
                        result.ScreenList.Add(0, "全部");
                        foreach (var item in mailBoxsData.OrderBy(u => u.SortID))
                        {
                            result.ScreenList.Add(item.BoxID, item.BoxName);
                        }

                    }
                    else
                    {
                        result.ScreenList.Add(0, "所有");
                        // The unread label gets a count in brackets only when the count is above
                        // zero; for example, 7 unread mails give the label followed by (7).
                        result.ScreenList.Add(1, "未读" + ((int)data.Tables[2].Rows[0]["column1"] > 0 ? string.Format("({0})", (int)data.Tables[2].Rows[0]["column1"]) : ""));
                        result.ScreenList.Add(2, "已发送");
                    }

                    result.List = data.Tables[0].ToDataList<QueryMailsResponse>();
                    if (result.List != null && result.List.Count > 0)
                    {
                        result.List.ForEach(item =>
                        {
                            // Stored file names are turned into full URLs by AttachmentSplit, and
                            // IsAttachment is then set from the result.
                            item.Attachment = StringHelper.IsNull(item.Attachment) ? "" : AttachmentSplit(item.Attachment);
                            item.IsAttachment = StringHelper.IsNotNull(item.Attachment);
                        });
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;

        }


        /// <summary>
        /// 查询邮件
        /// </summary>
        /// <returns></returns>
        public MailDataListResponse<QueryMailsResponse> QueryWebMails(QueryMailsReq req)
        {
            // Web variant of the mail list. It differs from QueryAppMails in how BoxID selects
            // folders and in also returning IsStarMark; otherwise it builds the same three-result
            // batch.
            MailDataListResponse<QueryMailsResponse> result = new MailDataListResponse<QueryMailsResponse>();
            try
            {
                BaseBLL<Mails> bll = new BaseBLL<Mails>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                List<Mails> data = new List<Mails>();
                if (req.mailScreenEnum == MailScreenEnum.HasBeenSent)//已发送
                {
                    return GetSendedMailList(req);
                }

                string sql = "select  {0} {1} from Mails a where 1=1 ";
                //分页sql,需配合排序
                string sqlPage = "ID,SellerID,MailUID,MailFromName,MailFrom,MailTo,Subject,AttachmentFileName as Attachment,MailDate,ReplyMan,ReplyTime,BoxID,IsRead,ReadMan,OrderID,IsLast,ConversationID,IsStarMark," +
                    "  case when isnull(ReplyMan,'''')='''' then 0 else 1 end  as IsReply";
                //排序的字段
                string sqlSort = " order by MailDate desc";

                StringBuilder sb = new StringBuilder();
                sb.Append("set nocount on\n");
                sb.Append("declare @ExecSql varchar(max)\n");
                sb.Append("declare @SqlCondition varchar(max)\n");
                sb.Append("set @ExecSql = ''  --初始化\n");
                sb.Append("set @SqlCondition = ''  --初始化\n");

                try
                {
                    //排序
                    if (StringHelper.IsNotNull(req.SortField))
                    {
                        sqlSort = BuildSortClause(req.SortField, req.SortType, sqlSort);
                    }

                    //搜索条件
                    if (StringHelper.IsNotNull(req.Subject))
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and Subject like ''%" + EscapeSqlValue(EscapeSqlValue(req.Subject)) + "%'' '\n");
                    }
                    else if (StringHelper.IsNotNull(req.SearchText))
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and " + req.mailSearchType.ToString() + " like ''%" + EscapeSqlValue(EscapeSqlValue(req.SearchText)) + "%'' '\n");
                    }



                    if (req.IsAmazonMail)
                    {
                        // Amazon mail: None together with BoxID 0 lists every negative folder.
                        // Otherwise a given BoxID narrows the list to that folder, and null keeps
                        // all of them.
                        if (req.mailScreenEnum == MailScreenEnum.None && req.BoxID == 0)
                        {
                            sb.Append("set @SqlCondition = @SqlCondition + ' and boxid<0 '\n");
                        }
                        else
                        {
                            sb.Append("set @SqlCondition = @SqlCondition + ' and boxid<0  " + (req.BoxID == null ? "" : "and boxid=" + req.BoxID + "") + "  '\n");
                        }
                    }
                    else
                    {
                        // Buyer mail: BoxID 0 lists every buyer folder except 5. Another BoxID
                        // narrows the list to that folder. Null adds no folder filter, so folder 5
                        // is included.
                        if (req.BoxID == 0)
                        {
                            sb.Append("set @SqlCondition = @SqlCondition + ' and IsLast = 1 and boxid > -1 and boxid<>5 '\n");
                        }
                        else
                        {
                            sb.Append("set @SqlCondition = @SqlCondition + ' and IsLast = 1 and boxid > -1 " + (req.BoxID == null ? "" : "and boxid=" + req.BoxID + "") + "'\n");
                        }
                    }




                    //所有、未读、已回归的邮件处理
                    if (req.mailScreenEnum == MailScreenEnum.UnRead)//未读
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and isread =0 '\n");
                    }
                    else if (req.mailScreenEnum == MailScreenEnum.Read)//已阅读
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and isread =1 '\n");
                    }
                    else if (req.mailScreenEnum == MailScreenEnum.StarMark)//星标
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and  boxid <> 5  and IsStarMark =1 '\n");
                    }


                    sb.Append("set @SqlCondition = @SqlCondition + ' and SellerID in(''" + String.Join("'',''", req.SellerIDList.Select(u => EscapeSqlValue(EscapeSqlValue(u))).ToList()) + "'')'\n");


                    sb.Append("set @ExecSql = '" + string.Format(sql, req.PageNum == 0 ? "" : "top ' + str(" + (req.PageSize.ToString()) + ") + '", sqlPage) + "'\n");
                    if (req.PageNum <= 1)
                    {
                        sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + (sqlSort) + "'\n");
                    }
                    else
                    {
                        sb.Append("set @ExecSql = @ExecSql + ' and  ID not in (" + string.Format(sql, "top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '", "ID") + "' + @SqlCondition + '" + sqlSort + ")' + @SqlCondition + '" + sqlSort + "'\n");
                    }

                    //数量执行
                    sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(1)") + "' + @SqlCondition \n");
                    //未读数量
                    sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql + " and isread=0", "", "count(1)") + "' + @SqlCondition \n");

                    sb.Append("exec(@ExecSql)\n");

                    var dataset = bll.GetDataSetAll(sb.ToString());

                    // Tables 0 to 2 hold the page, the total and the unread count, as in
                    // QueryAppMails.
                    result.Total = (int)dataset.Tables[1].Rows[0]["column1"];
                    result.ScreenList = new Dictionary<int, string>();
                    if (req.IsAmazonMail)
                    {
                        List<MailBox> mailBoxsData = new BaseBLL<MailBox>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype()).GetObjectList(u => u.BoxID < -1 && u.IsShow == true);
                        result.ScreenList.Add(0, "全部");
                        foreach (var item in mailBoxsData.OrderBy(u => u.SortID))
                        {
                            result.ScreenList.Add(item.BoxID, item.BoxName);
                        }

                    }
                    else
                    {
                        result.ScreenList.Add(0, "所有");
                        result.ScreenList.Add(1, "未读" + ((int)dataset.Tables[2].Rows[0]["column1"] > 0 ? string.Format("({0})", (int)dataset.Tables[2].Rows[0]["column1"]) : ""));
                        result.ScreenList.Add(2, "已发送");
                    }

                    result.List = dataset.Tables[0].ToDataList<QueryMailsResponse>();
                    if (result.List != null && result.List.Count > 0)
                    {
                        result.List.ForEach(item =>
                        {
                            item.Attachment = StringHelper.IsNull(item.Attachment) ? "" : AttachmentSplit(item.Attachment);
                            item.IsAttachment = StringHelper.IsNotNull(item.Attachment);
                        });
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;

        }


        /// <summary>
        /// 获取邮箱未读数量
        /// </summary>
        /// <returns></returns>
        public int GetMailUnreadCount()
        {
            // Counts unread mail across every seller the user may see. It includes Amazon mail
            // outside folders 5 and -15, plus buyer mail that is the latest of its conversation
            // outside folder 5. Any error yields 0.
            try
            {
                BaseBLL<object> bll = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                StringBuilder sb = new StringBuilder();
                List<SellerIDResponse> list = new SystemBussiness(this.tokenResponse).GetAllSellerID(this.tokenResponse.IsRegister, this.tokenResponse.UserID);
                sb.Append("  select count(1) from mails where  ((boxid<>5 and  boxid<0  and boxid<>-15 ) or (IsLast=1 and boxid<>5 and BoxID>-1))and isRead=0 and  SellerID in('" + String.Join("','", list.Select(u => u.SellerID).ToList()) + "')");
                return (int)bll.GetDataSetAll(sb.ToString()).Tables[0].Rows[0]["column1"];
            }
            catch (Exception)
            {
                return 0;
            }
        }



        /// <summary>
        /// 查询邮件详情
        /// </summary>
        /// <returns></returns>
        public QueryMailsDetailResponse QueryMailsDetail(QueryMailsDetailReq req)
        {
            // Loads one mail with its order data and, for buyer mail, the whole conversation
            // thread, marking mail read along the way. It returns null when the mail is not found.
            // Buyer mail (BoxID above -1) gets a cleaned thread. Amazon mail gets its own body,
            // with links rewritten for the app.
            BaseBLL<Mails> bll_Mails = new BaseBLL<Mails>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            QueryMailsDetailResponse result = null;
            Mails data = null;
            // When both SourceID and ID are given, the request comes from the sent list, so the
            // original received mail is loaded instead.
            if (StringHelper.IsNotNull(req.SourceID) && StringHelper.IsNotNull(req.ID))
            {
                //如果是已发件箱，应该获取收件箱的数据，因为内容是从收件箱中获取的
                data = bll_Mails.GetObject(u => u.ID == req.SourceID);
            }
            else
            {
                data = bll_Mails.GetObject(u => u.ID == req.ID);
            }

            // A missing mail returns null before any read flag is written.
            if (data == null)
            {
                return result;
            }

            // The response starts as a property copy of the stored mail, so its SellerID, OrderID
            // and other fields match that mail.
            result = data.EntityMapper<QueryMailsDetailResponse, Mails>();


            //订单详情
            if (StringHelper.IsNotNull(data.OrderID))
            {
                BaseBLL<Amazon_OrderItems> bll_orderItems = new BaseBLL<Amazon_OrderItems>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                BaseBLL<Amazon_Orders> bll_orders = new BaseBLL<Amazon_Orders>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                BaseBLL<AmazonOrderDetailsResponse> bll = new BaseBLL<AmazonOrderDetailsResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                // The app gets a flat list of order items. The web gets the order header with an
                // address block, with the items nested under it.
                if (req.platformType == OperPlatformTypeEnum.APP)
                {
                    SugarParameter[] parm = {
                     new SugarParameter("@SellerID", data.SellerID),
                     new SugarParameter("@OrderID", data.OrderID),
                    };
                    // Item rows join listings by SKU under a case-sensitive collation, within the
                    // same seller and skipping deleted listings. They also join the account table
                    // for the marketplace name used in product links. Both values are bound as
                    // parameters.
                    var orderdetails = bll.GetDataSetAll("select ac.MarketplaceName,o.SellerID, o.OrderId,o.OrderStatus,oi.OrderItemId as OrderItemID,oi.Price,oi.Currency,oi.Title as ProductName,oi.ASIN,oi.SellerSKU as SKU,oi.OrderedQuantity as ProductCount,o.PurchaseDate,l.SmallImageUrl from Amazon_OrderItems oi left join Amazon_Orders o on oi.OrderID = o.OrderId left join Amazon_Listing l on l.SellerSKU = oi.SellerSKU collate Chinese_PRC_CS_AS   and l.SellerID = @SellerID and l.Status <> 'Deleted'  left join Amazon_Account ac on ac.SellerID=o.SellerID where oi.orderid=@OrderID", parm).Tables[0].ToDataList<AmazonOrderDetailsResponse>();
                    if (orderdetails != null && orderdetails.Count > 0)
                    {
                        orderdetails.ForEach(f =>
                        {
                            // Currency codes become symbols, and each item gets a product link
                            // built from its marketplace host name and ASIN.
                            f.Currency = QUASATOR.Common.CurrencyHelper.GetCurrencySymboByCurrencyID(f.Currency);
                            f.AmazonUrl = "http://www." + f.MarketplaceName.NullToString() + "/gp/product/" + f.Asin;
                            // A zero item price is filled from the order report row with the same
                            // item code, when that row has a price.
                            if (f.Price == 0)
                            {
                                var itemdata = new BaseBLL<Amazon_AllOrdersReport>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype()).GetObject(u => u.AmazonOrderItemCode == f.OrderItemID);
                                if (itemdata != null)
                                {
                                    if (itemdata.Itemprice != null)
                                    {
                                        f.Price = (decimal)itemdata.Itemprice;
                                    }
                                }
                            }
                        });
                        // amazonOrderDetails is set only when item rows exist.
                        result.amazonOrderDetails = orderdetails;
                    }
                }
                else
                {

                    #region 业务员查询

                    //查询订单信息
                    var orderinfo = bll_orders.GetObject(w => w.OrderId == data.OrderID);
                    if (orderinfo != null)
                    {
                        result.AmazonOrderDetailForWeb = orderinfo.EntityMapper<AmazonOrderHistoryDetailsResponse, Amazon_Orders>();
                        // The address starts with a masked line, followed by city, state, postal
                        // code and country separated by HTML breaks. The phone is added only when
                        // present.
                        result.AmazonOrderDetailForWeb.ShippingAddress += "******<br>";
                        result.AmazonOrderDetailForWeb.ShippingAddress += orderinfo.ShippingCity.NullToString() + ",";
                        result.AmazonOrderDetailForWeb.ShippingAddress += orderinfo.ShippingState.NullToString() + ",";
                        result.AmazonOrderDetailForWeb.ShippingAddress += orderinfo.ShippingPostalCode.NullToString() + "<br>";
                        result.AmazonOrderDetailForWeb.ShippingAddress += orderinfo.ShippingCountryCode.NullToString() + "<br>";
                        if (StringHelper.IsNotNull(orderinfo.ShippingPhone)) result.AmazonOrderDetailForWeb.ShippingAddress += "Phone:" + orderinfo.ShippingPhone.NullToString() + "<br>";
                        // The item list starts empty, so the web client gets the order even when
                        // no items are found.
                        result.AmazonOrderDetailForWeb.amazonOrderDetailsResponses = new List<AmazonOrderDetailsResponse>();

                        SugarParameter[] parm = {
                             new SugarParameter("@SellerID", data.SellerID),
                             new SugarParameter("@OrderID", data.OrderID),
                        };
                        var orderDetails = bll.GetDataSetAll("select ac.MarketplaceName,o.SellerID, o.OrderId,o.OrderStatus,oi.OrderItemId as OrderItemID,oi.Price,oi.Currency,oi.Title as ProductName,oi.ASIN,oi.SellerSKU as SKU,oi.OrderedQuantity as ProductCount,o.PurchaseDate,l.SmallImageUrl from Amazon_OrderItems oi left join Amazon_Orders o on oi.OrderID = o.OrderId left join Amazon_Listing l on l.SellerSKU = oi.SellerSKU collate Chinese_PRC_CS_AS   and l.SellerID = @SellerID and l.Status <> 'Deleted'  left join Amazon_Account ac on ac.SellerID=o.SellerID where oi.orderid=@OrderID", parm).Tables[0].ToDataList<AmazonOrderDetailsResponse>();
                        if (orderDetails != null && orderDetails.Count > 0)
                        {
                            orderDetails.ForEach(f =>
                            {
                                f.Currency = QUASATOR.Common.CurrencyHelper.GetCurrencySymboByCurrencyID(f.Currency);
                                f.AmazonUrl = "http://www." + f.MarketplaceName.NullToString() + "/gp/product/" + f.Asin;
                                if (f.Price == 0)
                                {
                                    var itemdata = new BaseBLL<Amazon_AllOrdersReport>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype()).GetObject(u => u.AmazonOrderItemCode == f.OrderItemID);
                                    if (itemdata != null)
                                    {
                                        if (itemdata.Itemprice != null)
                                        {
                                            f.Price = (decimal)itemdata.Itemprice;
                                        }
                                    }
                                }
                            });
                            result.AmazonOrderDetailForWeb.amazonOrderDetailsResponses = orderDetails;
                        }
                    }

                    #endregion

                }

            }


            // Buyer mail marks the whole conversation read and builds its thread. Otherwise the
            // branch further down handles a single Amazon mail.
            if (data.BoxID > -1)
            {
                //修改同一组会话为已读
                if (StringHelper.IsNotNull(data.ConversationID))
                {
                    // Read is written for every mail that shares the ConversationID, except mail
                    // in folder -1.
                    bll_Mails.UpdateQzObjectColumns(new Model.Mail.Mails() { IsRead = "1" }, u => u.ConversationID == data.ConversationID && u.BoxID != -1, c => c.IsRead);
                }

                DataSet ds = null;
                if (StringHelper.IsNotNull(data.ConversationID))
                {
                    if (StringHelper.IsNotNull(data.OrderID))
                    {
                        // The thread combines three parts. The received mails of the conversation
                        // have IsMain 1. Sent replies whose source is in the conversation have
                        // IsMain 0. When an order is linked, Amazon's delivery notices for that
                        // seller and order from the fixed no-reply sender are added too, matched
                        // by subject prefix in English or Chinese.
                        ds = bll_Mails.GetDataSetAll("select 1 as IsMain,b.ContentText,MailDate,AttachmentFileName as Attachment,isnull(ismarknoreplyrequired,0)as  ismarknoreplyrequired  from Mails  a left join MailsContent b on a.ID=b.PRecordID where ConversationID='" + data.ConversationID + "'" +
                    "union select 0 as IsMain,b.ContentText,MailDate,Attachment as Attachment,0 as ismarknoreplyrequired  from MailSendTask a left join MailSendContent  b on a.SendID=b.PSendID where  exists  (select m.id from Mails m where ConversationID='" + data.ConversationID + "' and a.SourceID=m.id) and a.ActionType is null " +

                    "union select 0 as IsMain, b.ContentText, MailDate, AttachmentFileName as Attachment,isnull(ismarknoreplyrequired,0)as  ismarknoreplyrequired  from Mails a   left join MailsContent b on a.ID = b.PRecordID"
                    + "  where a.SellerID='" + data.SellerID + "' and  OrderID = '" + data.OrderID + "' and MailFrom = 'donotreply@amazon.com' and" +
                    "(Subject like 'Your e-mail to%' or Subject like 'Your mail to%' or  Subject like '您发送至%')");
                    }
                    else
                    {
                        // Without an order, only the received mails and their replies are
                        // included.
                        ds = bll_Mails.GetDataSetAll("select 1 as IsMain,b.ContentText,MailDate,AttachmentFileName as Attachment,isnull(ismarknoreplyrequired,0)as  ismarknoreplyrequired  from Mails  a left join MailsContent b on a.ID=b.PRecordID where ConversationID='" + data.ConversationID + "'" +
                    "union select 0 as IsMain,b.ContentText,MailDate,Attachment as Attachment,0 as  ismarknoreplyrequired  from MailSendTask a left join MailSendContent  b on a.SendID=b.PSendID where a.SourceID in (select id from Mails where ConversationID='" + data.ConversationID + "') and a.ActionType is null ");
                    }

                }
                else
                {
                    // A mail with no ConversationID is shown with its own replies only.
                    ds = bll_Mails.GetDataSetAll("select 1 as IsMain,b.ContentText,MailDate,AttachmentFileName as Attachment,isnull(ismarknoreplyrequired,0)as  ismarknoreplyrequired  from Mails  a left join MailsContent b on a.ID=b.PRecordID where id='" + data.ID + "'" +
                    "union select 0 as IsMain,b.ContentText,MailDate,Attachment as Attachment,0as  ismarknoreplyrequired  from MailSendTask a left join MailSendContent  b on a.SendID=b.PSendID where a.SourceID in (select id from Mails where Id='" + data.ID + "') and a.ActionType is null ");
                }

                List<MailsDetailResponse> maildatas = ds.Tables[0].ToDataList<MailsDetailResponse>();
                if (maildatas != null)
                {
                    maildatas.ForEach(f =>
                    {
                        // Each row starts without the show-more flag. The flag is set below when
                        // the text still exceeds 1000 characters.
                        f.IsHasMore = false;
                        if (StringHelper.IsNotNull(f.Attachment))
                        {
                            f.AttachmentList = new List<string>();
                            f.IsAttachment = true;
                            // Attachment names are separated by pipes. Absolute http or https
                            // links are kept, and bare names get the attachment host path in
                            // front.
                            foreach (var item in f.Attachment.Split('|'))
                            {
                                if (item.ToLower().Contains("http://") || item.ToLower().Contains("https://"))
                                {
                                    f.AttachmentList.Add(item);
                                }
                                else
                                {
                                    f.AttachmentList.Add("http://mailfile.shopdesk.example/EmailAttach/" + item);
                                }
                            }
                        }
                        try
                        {
                            if (StringHelper.IsNotNull(f.ContentText))
                            {
                                // Parses the HTML body and takes the first element with class
                                // endrTextContent. If none exists, First throws, and the catch
                                // keeps the original text and only sets the show-more flag.
                                var document = NSoup.NSoupClient.Parse(f.ContentText);
                                var endrtxtdiv = document.GetElementsByClass("endrTextContent").First();
                                string replaystr = string.Empty;
                                var body = string.Empty;
                                // Three layouts are tried in order. A cite-prefix block keeps its
                                // parent's child elements. An h4 heading keeps the children of its
                                // next sibling. Otherwise the first p, ul or text element keeps
                                // its children, but only those between the begin and end message
                                // markers.
                                if (StringHelper.IsNotNull(endrtxtdiv.GetElementsByClass("moz-cite-prefix").Text))
                                {

                                    foreach (var item in endrtxtdiv.GetElementsByClass("moz-cite-prefix").Parents.First().ChildNodes)
                                    {
                                        // Text nodes, blockquotes, images, cite-prefix elements
                                        // and empty paragraphs are skipped, so quoted history and
                                        // noise are left out.
                                        if (item.NodeName != "#text" && item.NodeName != "blockquote" && item.NodeName != "img" && !item.Attributes.ToString().Contains("moz-cite-prefix") && item.OuterHtml().Trim() != "<p></p>")
                                        {
                                            // Self-closing img tags and pre tags are stripped. On
                                            // the web, newlines in the text collected so far
                                            // become <br/>.
                                            replaystr += Regex.Replace(Regex.Replace(item.OuterHtml(), @"<img[^>]*?/>", "", RegexOptions.IgnoreCase), @"<pre[^>]*?>", "", RegexOptions.IgnoreCase).Replace("</pre>", "");
                                            if (req.platformType == OperPlatformTypeEnum.WEB)
                                            {
                                                replaystr = replaystr.Replace("\n", "<br/>");
                                            }
                                        }

                                    }
                                }
                                else if (StringHelper.IsNotNull(endrtxtdiv.Select("h4").Text))
                                {
                                    foreach (var item in endrtxtdiv.Select("h4").First().NextElementSibling.ChildNodes)
                                    {
                                        if (item.NodeName != "#text" && item.NodeName != "blockquote" && item.NodeName != "img" && !item.Attributes.ToString().Contains("moz-cite-prefix") && item.OuterHtml().Trim() != "<p></p>")
                                        {
                                            replaystr += Regex.Replace(Regex.Replace(item.OuterHtml(), @"<img[^>]*?/>", "", RegexOptions.IgnoreCase), @"<pre[^>]*?>", "", RegexOptions.IgnoreCase).Replace("</pre>", "");
                                            if (req.platformType == OperPlatformTypeEnum.WEB)
                                            {
                                                replaystr = replaystr.Replace("\n", "<br/>");
                                            }
                                        }
                                    }
                                }
                                else if (StringHelper.IsNotNull(endrtxtdiv.GetElementsByTag("p,ul,text").Text))
                                {
                                    // IsStartRelay turns on at an element holding a begin marker
                                    // and off at one holding an end marker. Only elements strictly
                                    // between them are kept; the marker elements themselves are
                                    // dropped.
                                    bool IsStartRelay = false;
                                    foreach (var item in endrtxtdiv.GetElementsByTag("p,ul,text").First().ChildNodes)
                                    {
                                        if (item.NodeName != "#text" && item.NodeName != "blockquote" && item.NodeName != "img" && !item.Attributes.ToString().Contains("moz-cite-prefix") && item.OuterHtml().Trim() != "<p></p>")
                                        {
                                            if (item.OuterHtml().Contains("开始使用邮件") || item.OuterHtml().Contains("Begin message"))
                                            {
                                                IsStartRelay = true;
                                            }

                                            if (item.OuterHtml().Contains("结束消息") || item.OuterHtml().Trim().Contains("End message"))
                                            {
                                                IsStartRelay = false;
                                                continue;
                                            }
                                            if (IsStartRelay && !(item.OuterHtml().Contains("开始使用邮件") || item.OuterHtml().Contains("Begin message")))
                                            {
                                                replaystr += item.OuterHtml().Replace("\n", "<br/>");
                                            }


                                        }
                                    }
                                    f.IsHasMore = false;
                                    // In this layout, image and pre cleanup runs once on the
                                    // collected text instead of once per element.
                                    replaystr = Regex.Replace(Regex.Replace(replaystr, @"<img[^>]*?/>", "", RegexOptions.IgnoreCase), @"<pre[^>]*?>", "", RegexOptions.IgnoreCase).Replace("</pre>", "");
                                    if (req.platformType == OperPlatformTypeEnum.WEB)
                                    {
                                        replaystr = replaystr.Replace("\n", "<br/>");
                                    }
                                }
                                if (StringHelper.IsNotNull(replaystr))
                                {
                                    // The inner regex turns paragraphs holding only breaks, spaces
                                    // or &nbsp; (plus any trailing <br/>) into a single <br/>. The
                                    // outer regex then collapses runs of breaks, so a<br/><br/>
                                    // <br/>b becomes a<br/>b. When nothing was collected,
                                    // ContentText keeps the raw HTML.
                                    f.ContentText = new Regex(@"<br/>( |<br/>)*<br/>", RegexOptions.IgnoreCase).Replace(new Regex(@"<p>(<br>|<p>|<\/p>|&nbsp;| |)*<\/p>(<br\/>)*", RegexOptions.IgnoreCase).Replace(replaystr, @"<br/>"), @"<br/>");
                                }

                                // The length check runs on the cleaned text, or on the raw HTML
                                // when no part was kept.
                                if (f.ContentText.Length > 1000)
                                {
                                    f.IsHasMore = true;
                                }

                                // For mail not yet marked, the first td whose text is the no-reply
                                // label and which holds exactly one link supplies
                                // NoReplyRequiredUrl. When IsFormal is 0, a fixed site address is
                                // used instead of the mail's own link.
                                if (!f.IsMarkNoReplyRequired)
                                {
                                    var HMTLElements = document.GetElementsByTag("td");
                                    foreach (Element Element in HMTLElements)
                                    {
                                        if (Element.Text() == "不需要回复" && Element.GetElementsByTag("a").Count == 1)
                                        {
                                            if (SettingConfigHelper.GetSettingConfig("IsFormal") == "0")
                                            {
                                                f.NoReplyRequiredUrl = "https://www.shopdesk.example";//正式后屏蔽
                                            }
                                            else
                                            {
                                                f.NoReplyRequiredUrl = Element.GetElementsByTag("a")[0].Attributes["href"];

                                            }
                                            break;
                                        }
                                    }
                                }

                            }

                        }
                        catch (Exception)
                        {
                            if (f.ContentText.Length > 1000)
                            {
                                f.IsHasMore = true;
                            }
                        }

                    });



                    // The thread is returned oldest first, by MailDate.
                    result.MailsDetails = maildatas.OrderBy(u => u.MailDate).ToList();
                }
            }
            else
            {
                // Amazon mail marks only this mail read, and its stored content is used as is.
                bll_Mails.UpdateQzObjectColumns(new Model.Mail.Mails() { IsRead = "1" }, u => u.ID == data.ID, c => c.IsRead);

                var mailcontent = (new BaseBLL<Model.Mail.MailsContent>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype())).GetObject(u => u.PRecordID == data.ID);

                // Looks up the account bound to the mail's seller and returns its address as
                // SellerIDBindMail.
                var account = (new BaseBLL<Model.Mail.MailAccounts>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype())).GetObject(u => u.SellerID == result.SellerID);

                if (account != null)
                {
                    result.SellerIDBindMail = account.Account;
                }


                if (mailcontent != null)
                {
                    // The detail list is created only when content exists; without content,
                    // MailsDetails stays unset.
                    result.MailsDetails = new List<MailsDetailResponse>();
                    var list = new List<string>();
                    if (StringHelper.IsNotNull(data.AttachmentFileName))
                    {
                        foreach (var item in data.AttachmentFileName.Split('|'))
                        {
                            if (item.ToLower().Contains("http://") || item.ToLower().Contains("https://"))
                            {
                                list.Add(item);
                            }
                            else
                            {
                                list.Add("http://mailfile.shopdesk.example/EmailAttach/" + item);
                            }
                        }
                    }

                    string strerror = mailcontent.ContentText;
                    // For the app, href values in anchors lose their quotes and the attribute is
                    // renamed link-url, so <a href="x"> becomes <a link-url=x>. The quote removal
                    // applies to every occurrence of the quoted text in the body, not only inside
                    // that anchor.
                    if (StringHelper.IsNotNull(strerror) && req.platformType == OperPlatformTypeEnum.APP)
                    {
                        foreach (Match item in Regex.Matches(strerror, "\\<a([^\\>]+|\\s+)href\\s*=\\s*((\"[^\"]*\")|(\\'[^\\']*\\')|[^>^\\s]+)"))
                        {
                            var one = Regex.Match(item.Value, "\"([^\"\"]*)\"").Value;
                            if (StringHelper.IsNull(one))
                            {
                                // Falls back to a single-quoted value when no double-quoted one is
                                // found.
                                one = Regex.Match(item.Value, @"'([^\""\""]*)'").Value;
                            }
                            if (!string.IsNullOrEmpty(one))
                            {
                                strerror = strerror.Replace(one, (one.Replace("\"", "").Replace("'", "") ?? ""));
                            }
                        }
                        if (!string.IsNullOrEmpty(strerror))
                        {
                            strerror = strerror.Replace("href=", "link-url=");
                        }
                    }

                    // Amazon mail yields one detail entry with IsMain true. It carries the mail's
                    // MailDate, which the sent view sorts by.
                    result.MailsDetails.Add(new MailsDetailResponse()
                    {
                        IsMain = true,
                        IsAttachment = StringHelper.IsNotNull(data.AttachmentFileName),
                        AttachmentList = list,
                        ContentText = strerror,
                        MailDate = data.MailDate//发件箱根据这个排序

                    });

                }
            }



            return result;

        }



        /// <summary>
        /// 查询历史订单详情信息
        /// </summary>
        /// <returns></returns>
        public List<AmazonOrderHistoryDetailsResponse> QueryHistoryOrderDetail(QueryHistoryOrderDetailReq req)
        {
            //查询订单信息
            BaseBLL<Amazon_OrderItems> bll_orderItems = new BaseBLL<Amazon_OrderItems>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            // Lists up to 10 other orders that share the given order's seller and buyer email,
            // newest purchase first, each with its item rows and an address block.
            BaseBLL<Amazon_Orders> bll_orders = new BaseBLL<Amazon_Orders>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            BaseBLL<AmazonOrderDetailsResponse> bll = new BaseBLL<AmazonOrderDetailsResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            SugarParameter[] parm =
            {
                new SugarParameter("@SellerID", req.SellerID),
                new SugarParameter("@OrderID",req.OrderID),
            };
            // The self-join finds the buyer email of @OrderID and excludes that order itself, so
            // an unknown order, or a buyer with no other orders, returns an empty list.
            List<AmazonOrderHistoryDetailsResponse> orderlist = bll_orders.GetDataSetAll("select top 10 a.OrderID,OrderStatus,PurchaseDate,ShipServiceLevel,ShippingCountryCode,SalesChannel,BuyerName,FulfillmentChannel,ShippingName,ShipmentDate,ShippingStreet1,ShippingStreet2,ShippingStreet3,ShippingCity,ShippingState,ShippingPostalCode,ShippingPhone,a.BuyerEmail from Amazon_Orders a inner join( select SellerID, BuyerEmail, OrderId from Amazon_Orders where OrderId = @OrderID and  SellerID = @SellerID) as b on a.SellerID = b.SellerID and a.BuyerEmail = b.BuyerEmail and a.OrderId <> b.OrderId order by a.PurchaseDate desc", parm).Tables[0].ToDataList<AmazonOrderHistoryDetailsResponse>();

            if (orderlist != null && orderlist.Count > 0)
            {
                SugarParameter[] parm2 =
                {
                    new SugarParameter("@SellerID", req.SellerID),
                };
                // Items for all the found orders are loaded in one query, using an IN list of
                // their IDs, and then attached to the matching orders in the loop below.
                var orderdetails = bll.GetDataSetAll("select ac.MarketplaceName,o.SellerID, o.OrderId,o.OrderStatus,oi.OrderItemId as OrderItemID,oi.Price,oi.Currency,oi.Title as ProductName,oi.ASIN,oi.SellerSKU as SKU,oi.OrderedQuantity as ProductCount,o.PurchaseDate,l.SmallImageUrl from Amazon_OrderItems oi left join Amazon_Orders o on oi.OrderID = o.OrderId left join Amazon_Listing l on l.SellerSKU = oi.SellerSKU collate Chinese_PRC_CS_AS   and l.SellerID = @SellerID and l.Status <> 'Deleted'  left join Amazon_Account ac on ac.SellerID=o.SellerID where oi.orderid in ('" + string.Join("','", orderlist.Select(s => s.OrderID).ToList()) + "')", parm2).Tables[0].ToDataList<AmazonOrderDetailsResponse>();
                if (orderdetails != null && orderdetails.Count > 0)
                {
                    orderdetails.ForEach(f =>
                    {
                        f.Currency = QUASATOR.Common.CurrencyHelper.GetCurrencySymboByCurrencyID(f.Currency);
                        f.AmazonUrl = "http://www." + f.MarketplaceName.NullToString() + "/gp/product/" + f.Asin;
                        if (f.Price == 0)
                        {
                            var itemdata = new BaseBLL<Amazon_AllOrdersReport>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype()).GetObject(u => u.AmazonOrderItemCode == f.OrderItemID);
                            if (itemdata != null)
                            {
                                if (itemdata.Itemprice != null)
                                {
                                    f.Price = (decimal)itemdata.Itemprice;
                                }
                            }
                        }
                        // Each item is added to every order with the same OrderID, and the item
                        // list is created on first use.
                        orderlist.ForEach(m =>
                        {
                            if (m.OrderID == f.OrderID)
                            {
                                if (m.amazonOrderDetailsResponses == null)
                                {
                                    m.amazonOrderDetailsResponses = new List<AmazonOrderDetailsResponse>();
                                }
                                m.amazonOrderDetailsResponses.Add(f);
                            }
                        });
                    });

                    // Addresses are built only when at least one item row exists. Unlike the mail
                    // detail, the phone line is always added, left empty when there is no phone.
                    orderlist.ForEach(m =>
                    {
                        m.ShippingAddress += "******<br>";
                        m.ShippingAddress += m.ShippingCity.NullToString() + ",";
                        m.ShippingAddress += m.ShippingState.NullToString() + ",";
                        m.ShippingAddress += m.ShippingPostalCode.NullToString() + "<br>";
                        m.ShippingAddress += m.ShippingCountryCode.NullToString() + "<br>";
                        m.ShippingAddress += "Phone:" + m.ShippingPhone.NullToString() + "<br>";
                    });

                }
            }

            return orderlist;
        }


        /// <summary>
        /// 操作邮件目录
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public bool OperateMailBox(OperateMailBoxReq req)
        {
            // Moves one mail to another folder by writing only BoxID. Moving into folder 3 is
            // refused with false; true means a row changed.
            if (req.BoxID == 3)
            {
                //已发送不允许移动目录
                return false;
            }
            return new BaseBLL<Mails>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype()).UpdateQzObjectColumns(new Model.Mail.Mails() { ID = req.ID, BoxID = req.BoxID }, u => u.ID == req.ID, c => c.BoxID) > 0;

        }

        /// <summary>
        /// 重新发送回复邮件或转寄邮件
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public string OperateSendMailTask(OperateSendMailTaskReq req)
        {

            // Sends a reply or forward for a stored mail through the mail web service and records
            // it as a send task. It returns an empty string on success, or a user-facing message
            // for each kind of failure.
            BaseBLL<QueryMailsDetailResponse> bll_Mails = new BaseBLL<QueryMailsDetailResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            QueryMailsDetailResponse maillinfo = new QueryMailsDetailResponse();
            SugarParameter[] parm =
            {
                    new SugarParameter("@ID",req.ID),
            };
            // Loads the mail together with its content. IsReply is selected as the constant 1.
            maillinfo = bll_Mails.GetDataSetAll("select ID,MailFromName,MailFrom,MailTo, Subject,MailDate,AttachmentFileName as Attachment, BoxID,MailStatus,isRead,1 as IsReply,SellerID,b.ContentText,OrderID from Mails left join MailsContent b on PRecordID = ID where ID = @ID", parm).Tables[0].ToDataList<QueryMailsDetailResponse>().FirstOrDefault();
            if (maillinfo == null)
            {
                return "未找到邮件,无法发送";
            }
            // Sending requires an account bound to the mail's seller.
            var account = (new BaseBLL<Model.Mail.MailAccounts>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype())).GetObject(u => u.SellerID == maillinfo.SellerID);
            if (account == null)
            {
                return "该店铺没有绑定邮箱,无法发送";
            }

            BaseBLL<Model.Mail.Mails> bll_Mails_s = new BaseBLL<Model.Mail.Mails>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            MailWebservice.MailWSSoapClient _client = new MailWebservice.MailWSSoapClient();
            // A null QUASATOR_Account counts as 1, which is the only setting for which sending is
            // attempted. Any other value returns the not-applied message.
            if (account.QUASATOR_Account.NullToString("1") == "1")
            {
                BaseBLL<Model.Mail.MailSendTask> bll_MailSendTask = new BaseBLL<Model.Mail.MailSendTask>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                BaseBLL<Model.Mail.MailSendContent> bll_MailSendContent = new BaseBLL<Model.Mail.MailSendContent>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                BaseBLL<Model.Mail.Mails> bll_Mails1 = new BaseBLL<Model.Mail.Mails>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
                var accessKeyID = "YOUR_AWS_ACCESS_KEY_ID";
                var secretAccessKey = "YOUR_AWS_SECRET_ACCESS_KEY";
                try
                {
                    // When the recipient is the shop's own address, the mail had been forwarded
                    // in, so the reply goes to the stored sender instead.
                    if (req.MailTo == account.Account)
                    {//被转寄过来的邮件，需要去查询收件箱获取真实发件人
                        var mail = bll_Mails1.GetObject(u => u.ID == req.ID);
                        req.MailTo = mail.MailFrom;
                    }

                    // Outside formal mode (IsFormal 0), every reply goes to a fixed test address.
                    if (SettingConfigHelper.GetSettingConfig("IsFormal") == "0")
                    {
                        req.MailTo = "tester@mailbox.example";//测试环境只回复到测试邮箱
                    }

                    // The body is the new text followed by the quoted original, and attachments
                    // are joined with | and trimmed of pipes at either end. Only ok, in any letter
                    // case, counts as sent; any other answer falls through to the final failure
                    // message.
                    if (_client.SendEmailByAmazonQUASATOR(account.Account, req.MailTo, req.Subject, req.SendContentText.NullToString() + req.ContentText.NullToString(), req.AttachmentList != null ? String.Join("|", req.AttachmentList).Trim('|') : "", accessKeyID, secretAccessKey, account.QUASATOR_Region).ToLower() == "ok")
                    {
                        // SendID is a GUID without dashes, 32 hex characters, and links the task
                        // row to its content row.
                        string sendid = Guid.NewGuid().ToString().Replace("-", "");
                        // The task records the shop address as sender and the final recipient,
                        // after the forward and test-mode changes above.
                        if (bll_MailSendTask.InsertModel(new Model.Mail.MailSendTask()
                        {
                            SendID = sendid,
                            SellerID = maillinfo.SellerID,
                            SourceID = req.ID,
                            MailFromName = account.Account,
                            MailFrom = account.Account,
                            MailTo = req.MailTo,
                            MailDate = DateTime.Now,
                            Subject = req.Subject,
                            IsHTML = true,
                            Attachment = req.AttachmentList != null ? String.Join("|", req.AttachmentList).Trim('|') : "",
                            MailStatus = 1,
                            SendMan = this.tokenResponse.UserID,
                            OrderID = maillinfo.OrderID
                        }) > 0)
                        {
                            // Content is stored in a separate row keyed by PSendID, holding the
                            // same combined body that was sent.
                            bll_MailSendContent.InsertModel(new Model.Mail.MailSendContent()
                            {
                                PSendID = sendid,
                                ContentText = req.SendContentText.NullToString() + req.ContentText.NullToString(),
                                PUpdateDate = DateTime.Now
                            });

                            // OperateType 1 marks the source mail as replied by this user at the
                            // current time. Other types leave it unmarked.
                            if (req.OperateType == 1)
                            {
                                bll_Mails1.UpdateQzObjectColumns(new Model.Mail.Mails() { ReplyMan = this.tokenResponse.UserID, ReplyTime = DateTime.Now }, u => u.ID == req.ID, w => new { w.ReplyMan, w.ReplyTime });
                            }

                            return "";
                        }
                        // The mail went out, but the task row was not stored.
                        return "发送成功,插入失败";
                    }

                }
                catch (Exception ex)
                {
                    LogHelper.LogError("OperateSendMailTask", this.tokenResponse, ModuNameTypeEnum.AppMail, "发送邮件", JsonHelper.ToSerializeObject(req), ex, req.platformType);
                    return "发送失败";
                }
            }
            else
            {
                return "账号未申请";
            }
            return "发送失败";
        }


        /// <summary>
        /// Sends a test mail from strFrom with the key pair chosen by QUASATOR_Account and reports
        /// the outcome. On OK the account is flagged IsDaifa. An unverified sender triggers a
        /// verification request, which is retried once in USEast1 if the region has too many
        /// verified identities.
        /// </summary>
        public string ValidateSend(string SellerID, string QUASATOR_Account, string QUASATOR_Region, string strFrom, string strTo)
        {
            string strAccessKeyID = "";
            string strSecretAccessKey = "";
            string strSubject = "您的邮箱发送设置成功 -- ShopDesk";
            string strContentText = "这是在测试您的Email帐户设置时，ShopDesk 自动发送的电子邮件(QUASATOR)，当您看到这封邮件时表明您可以在ShopDesk中发送邮件了。";
            string msg = "";

            // Empty or 1 uses the built-in key pair, 2 uses empty keys, and any other value is
            // rejected before any service call.
            if (QUASATOR_Account == "" || QUASATOR_Account == "1")
            {
                strAccessKeyID = "YOUR_AWS_ACCESS_KEY_ID";
                strSecretAccessKey = "YOUR_AWS_SECRET_ACCESS_KEY";
            }
            else if (QUASATOR_Account == "2")
            {
                strAccessKeyID = "";
                strSecretAccessKey = "";
            }
            else
            {
                return "QUASATOR_Account 无效";
            }
            MailWebservice.MailWSSoapClient _client = new MailWebservice.MailWSSoapClient();
            BaseBLL<Model.Mail.MailAccounts> bll = new BaseBLL<Model.Mail.MailAccounts>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            try
            {
                // The test mail goes out without attachments, using the chosen keys and region.
                msg = _client.SendEmailByAmazonQUASATOR(strFrom, strTo, strSubject, strContentText, "", strAccessKeyID, strSecretAccessKey, QUASATOR_Region);

            }
            catch (Exception ex)
            {
                // Transport errors become the message, so they flow through the checks below like
                // a service answer.
                msg = ex.Message;
            }

            // Only an exact OK flags every account row with this address as able to send.
            if (msg == "OK")
            {
                //记录有该条支持发件的地址
                bll.UpdateQzObjectColumns(new Model.Mail.MailAccounts() { IsDaifa = true }, w => w.Account == strFrom, u => new { u.IsDaifa });
            }
            else if (msg.ToLower().Contains("is not verified"))
            {
                // The loop makes at most two verification calls. If the first call hits the
                // region's identity limit, the region switches to USEast1 and IsDaifa becomes
                // false, so the loop runs again. The second call runs in USEast1 and saves that
                // region on the seller's account, and iCount reaching 2 ends the loop.
                int iCount = 0;
                bool IsDaifa = true;
                do
                {
                    iCount += 1;
                    try
                    {
                        // Asks the service to verify strFrom in the current region. The answer
                        // replaces msg and is returned unless it is rewritten below.
                        msg = _client.AmazonQUASATORVerifyEmail(SellerID, strFrom, strAccessKeyID, strSecretAccessKey, QUASATOR_Region);
                        if (msg == "PendingVerify")
                        {
                            // PendingVerify becomes an HTML hint that links to the webmail host of
                            // the sender's domain (the text after @) and asks the user to confirm
                            // the verification mail and then save again.
                            msg = "请先登陆<a href='http://mail." + strFrom.Substring(strFrom.IndexOf('@') + 1) + "' target='_blank'> " + strFrom.Substring(strFrom.IndexOf('@') + 1) + "</a> 邮箱确认\"Amazon Web Services – Email Address Verification Request\"邮件，然后再点【保存】。";
                        }
                        if (!IsDaifa)
                        {
                            bll.UpdateQzObjectColumns(new Model.Mail.MailAccounts() { QUASATOR_Region = "USEast1" }, w => w.SellerID == SellerID, u => new { u.QUASATOR_Region });
                        }
                        if (msg == "Maximum number of verified identities exceeded.")
                        {
                            QUASATOR_Region = "USEast1";
                            IsDaifa = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        return ex.Message;
                    }
                    if (iCount >= 2) break;
                } while (!IsDaifa);
            }
            else
            {
                // Other send failures are returned with a prefix.
                msg = "测试发送邮件失败：" + msg;
            }
            return msg;

        }

        /// <summary>
        /// Tests IMAP access with the account's settings through the configured web service URL. OK
        /// passes through. Any other answer gets a prefix and a provider hint from
        /// ConvertErrorByEmail.
        /// </summary>
        public string ValidateReceive(MailAccounts mailAccounts)
        {
            var _client = new MailWebservice.MailWSSoapClient("MailWSSoap", SettingConfigHelper.GetSettingConfig("MailWebServiceUrl"));
            var msg = string.Empty;

            try
            {
                // The password is passed exactly as it is held on the argument. A null ImapPort
                // throws inside the try, and its message is returned.
                msg = _client.ReceiveTestEmailByIMAP(mailAccounts.SellerID, mailAccounts.ImapServer, mailAccounts.ImapPort.Value.ToString(), mailAccounts.Account, mailAccounts.Password, mailAccounts.UserSSL);
                if (msg != "OK")
                {
                    msg = "测试接收邮件失败：" + ConvertErrorByEmail(mailAccounts.Account.ToLower(), msg);
                }
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
            return msg;

        }

        /// <summary>
        /// 根据邮箱转换错误信息
        /// </summary>
        /// <param name="email"></param>
        /// <param name="errmessage"></param>
        /// <returns></returns>
        private string ConvertErrorByEmail(string email, string errmessage)
        {
            // Matches the lower-cased account by domain suffix. For known error texts from several
            // public webmail providers, it appends a green HTML hint about using an authorization
            // code, enabling IMAP, or verifying in a browser. The error text is compared in lower
            // case, and each suffix includes @, so an address on a vip subdomain does not fall
            // into the plain-domain branch.
            if (email.EndsWith("@qq.com"))
            {
                if (errmessage.ToLower().Contains("please using authorized code to login"))
                {
                    return errmessage + "<br/><font color='green'>（请确认邮箱或授权码是否正确！QQ邮箱接收邮件需要授权码，请在下方“邮箱密码”处填写正确的授权码！如何生成授权码请参阅： <a target='_blank' href='http://service.mail.qq.com/cgi-bin/help?subtype=1&&id=28&&no=1001256'>http://service.mail.qq.com/cgi-bin/help?subtype=1&&id=28&&no=1001256</a>。）</font>";
                }
            }
            else if (email.EndsWith("@foxmail.com"))
            {
                if (errmessage.ToLower().Contains("please using authorized code to login"))
                {
                    return errmessage + "<br/><font color='green'>（请确认邮箱或授权码是否正确！foxmail邮箱接收邮件需要授权码，请在下方“邮箱密码”处填写正确的授权码！如何生成授权码请参阅： <a target='_blank' href='http://service.mail.qq.com/cgi-bin/help?subtype=1&&id=28&&no=1001256'>http://service.mail.qq.com/cgi-bin/help?subtype=1&&id=28&&no=1001256</a>。）</font>";
                }
            }
            else if (email.EndsWith("@hotmail.com"))
            {
                if (errmessage.ToLower().Contains("login to your account via a web browser to verify your identity"))
                {
                    return errmessage + "<br/><font color='green'>（服务器拒绝了收取邮件请求！请在浏览器中登录hotmail邮箱进行身份验证！）</font>";
                }

            }
            else if (email.EndsWith("@outlook.com"))
            {
                if (errmessage.ToLower().Contains("login to your account via a web browser to verify your identity"))
                {
                    return errmessage + "<br/><font color='green'>（服务器拒绝了收取邮件请求！请在浏览器中登录Outlook邮箱进行身份验证！）</font>";
                }
            }
            else if (email.EndsWith("@126.com"))
            {
                if (errmessage.ToLower().Contains("wrong account name and/or password"))
                {
                    return errmessage + "<br/><font color='green'>（请确认邮箱或授权码是否正确！网易邮箱接收邮件需要授权码，请在下方“邮箱密码”处填写正确的授权码！如何生成授权码请参阅： <a target='_blank' href='http://jingyan.baidu.com/article/495ba841ecc72c38b30ede38.html'>http://jingyan.baidu.com/article/495ba841ecc72c38b30ede38.html</a>。）</font>";
                }
                else if (errmessage.ToLower().Contains("the login is not safe"))
                {
                    return errmessage = errmessage + "<br/><font color='green'>（1.请确认邮箱或授权码是否正确！如何生成授权码请参阅： <a target='_blank' href='http://jingyan.baidu.com/article/495ba841ecc72c38b30ede38.html'>http://jingyan.baidu.com/article/495ba841ecc72c38b30ede38.html</a>。<br/> 2.网易邮箱阻止了收取邮件的行为！如何取消阻止，请参阅：<a target='_blank' href='http://jingyan.baidu.com/article/8cdccae945153c315513cd10.html'>http://jingyan.baidu.com/article/8cdccae945153c315513cd10.html</a>。）</font>";
                }
            }
            else if (email.EndsWith("@163.com"))
            {
                if (errmessage.ToLower().Contains("wrong account name and/or password"))
                {
                    return errmessage + "<br/><font color='green'>（请确认邮箱或授权码是否正确！网易邮箱接收邮件需要授权码，请在下方“邮箱密码”处填写正确的授权码！如何生成授权码请参阅： <a target='_blank' href='https://support.shopdesk.example/hc/zh-cn/articles/360042416612'>https://support.shopdesk.example/hc/zh-cn/articles/360042416612</a>。）</font>";
                }
                else if (errmessage.ToLower().Contains("the login is not safe"))
                {
                    return errmessage = errmessage + "<br/><font color='green'>（1.请确认邮箱或授权码是否正确！如何生成授权码请参阅： <a target='_blank' href='http://jingyan.baidu.com/article/495ba841ecc72c38b30ede38.html'>http://jingyan.baidu.com/article/495ba841ecc72c38b30ede38.html</a>。<br/> 2.网易邮箱阻止了收取邮件的行为！如何取消阻止，请参阅：<a target='_blank' href='http://jingyan.baidu.com/article/8cdccae945153c315513cd10.html'>http://jingyan.baidu.com/article/8cdccae945153c315513cd10.html</a>。）</font>";
                }
            }
            else if (email.EndsWith("@vip.163.com"))
            {
                if (errmessage.ToLower().Contains("wrong account name and/or password"))
                {
                    return errmessage = errmessage + "<br/><font color='green'>（请确认邮箱或授权码是否正确！vip163邮箱接收邮件需要授权码，请在下方“邮箱密码”处填写正确的授权码！如何生成授权码请参阅： <a target='_blank' href='http://help.163.com/14/0923/22/A6S1FMJD00754KNP.html'>http://help.163.com/14/0923/22/A6S1FMJD00754KNP.html</a>。）</font>";
                }
                else if (errmessage.ToLower().Contains("the login is not safe"))
                {
                    return errmessage = errmessage + "<br/><font color='green'>（1.请确认邮箱或授权码是否正确！vip163邮箱接收邮件需要授权码，请在下方“邮箱密码”处填写正确的授权码！如何生成授权码请参阅： <a target='_blank' href='http://help.163.com/14/0923/22/A6S1FMJD00754KNP.html'>http://help.163.com/14/0923/22/A6S1FMJD00754KNP.html</a>。<br/> 2.网易邮箱阻止了收取邮件的行为！如何取消阻止，请参阅：<a target='_blank' href='http://jingyan.baidu.com/article/8cdccae945153c315513cd10.html'>http://jingyan.baidu.com/article/8cdccae945153c315513cd10.html</a>。）</font>";
                }
            }
            else if (email.EndsWith("@sina.com"))
            {
                if (errmessage.ToLower().Contains("imap4 nosupport"))
                {
                    return errmessage + "<br/><font color='green'>（该邮箱未打开Imap设置！如何打开请参阅：<a target='_blank' href='http://jingyan.baidu.com/article/4f7d5712d3451a1a201927b1.html'>http://jingyan.baidu.com/article/4f7d5712d3451a1a201927b1.html</a>。）</font>";
                }
            }
            else if (email.EndsWith("@yahoo.com"))
            {

                if (errmessage.ToLower().Contains("the server has responded with negative reply"))
                {
                    return errmessage + "<br/><font color='green'>（服务器拒绝了收取邮件请求！请在浏览器中登录yahoo邮箱进行身份验证！）</font>";
                }

            }


            // When no hint applies, the message is returned as received.
            return errmessage;
        }



        private MailDataListResponse<QueryMailsResponse> GetSendedMailList(QueryMailsReq req)
        {
            // Lists send tasks joined to their source mail as a sent view. SendID is returned as
            // ID, BoxID is fixed at 3, and IsRead and IsReply at 1. Paging, sorting and search
            // work as in the inbox lists, but on ms columns.
            BaseBLL<QueryMailsResponse> bll = new BaseBLL<QueryMailsResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            MailDataListResponse<QueryMailsResponse> result = new MailDataListResponse<QueryMailsResponse>();
            // Inside the nested literal, '''' reaches exec as '', so tasks whose ActionType is
            // empty or null are listed.
            string sql = "select  {0} {1} from MailSendTask ms left join mails m on  m.ID=ms.SourceID where (ms.ActionType='''' or ms.ActionType is null) ";
            //分页sql,需配合排序
            string sqlPage = "m.BoxID as mBoxID,ms.SendID as ID,ms.SourceID,ms.MailFromName,ms.MailFrom,ms.MailTo, ms.Subject,ms.MailDate,ms.Attachment," +
                "case when isnull(ms.Attachment,'''')='''' then 0 else  1 end as IsAttachment ,3 as BoxID,ms.MailStatus,1 as IsRead,1 as IsReply,ms.SellerID";
            //排序的字段
            string sqlSort = " order by ms.MailDate desc";

            StringBuilder sb = new StringBuilder();
            sb.Append("set nocount on\n");
            sb.Append("declare @ExecSql varchar(max)\n");
            sb.Append("declare @SqlCondition varchar(max)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");
            //排序

            try
            {
                if (StringHelper.IsNotNull(req.SortField))
                {
                    // Uses the same sort check as the inbox lists; a rejected field keeps
                    // ms.MailDate desc.
                    sqlSort = BuildSortClause(req.SortField, req.SortType, sqlSort);
                }

                //搜索条件
                if (StringHelper.IsNotNull(req.Subject))
                {
                    // Search columns get the ms. prefix, so mailSearchType must name a
                    // MailSendTask column.
                    sb.Append("set @SqlCondition = @SqlCondition + ' and ms.Subject like ''%" + EscapeSqlValue(EscapeSqlValue(req.Subject)) + "%'' '\n");
                }
                else if (StringHelper.IsNotNull(req.SearchText))
                {
                    sb.Append("set @SqlCondition = @SqlCondition + ' and ms." + req.mailSearchType.ToString() + " like ''%" + EscapeSqlValue(EscapeSqlValue(req.SearchText)) + "%'' '\n");
                }

                // Folder filters use the source mail's BoxID, and every branch adds one. Because
                // the join is a left join, tasks whose source mail is missing drop out of the
                // list.
                if (req.platformType == OperPlatformTypeEnum.APP)
                {
                    if (req.IsAmazonMail)
                    {
                        if (req.BoxID == 0)
                        {
                            sb.Append("set @SqlCondition = @SqlCondition + ' and m.BoxID <0 '\n");

                        }
                        else
                        {
                            sb.Append(string.Format("set @SqlCondition = @SqlCondition + ' and m.BoxID ={0} '\n", req.BoxID));
                        }
                    }
                    else
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and m.BoxID >-1 and m.boxid<>5 '\n");
                    }
                }
                else
                {
                    if (req.IsAmazonMail)
                    {
                        if (req.BoxID == null)
                        {
                            sb.Append("set @SqlCondition = @SqlCondition + ' and m.BoxID <0 '\n");

                        }
                        else
                        {
                            sb.Append(string.Format("set @SqlCondition = @SqlCondition + ' and m.BoxID={0}  '\n", req.BoxID));
                        }
                    }
                    else
                    {
                        sb.Append("set @SqlCondition = @SqlCondition + ' and m.BoxID > -1 and m.BoxID<>5 '\n");
                    }
                }
                // Tasks with MailStatus 8 are excluded.
                sb.Append("set @SqlCondition = @SqlCondition + ' and ms.MailStatus<> ''8'''\n");
                sb.Append("set @SqlCondition = @SqlCondition + ' and ms.SellerID in(''" + String.Join("'',''", req.SellerIDList.Select(u => EscapeSqlValue(EscapeSqlValue(u))).ToList()) + "'')'\n");

                sb.Append("set @ExecSql = '" + string.Format(sql, req.PageNum == 0 ? "" : "top ' + str(" + (req.PageSize.ToString()) + ") + '", sqlPage) + "'\n");
                if (req.PageNum <= 1)
                {
                    sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + (sqlSort) + "'\n");
                }
                else
                {
                    // Earlier pages are skipped by SendID, the key of the task table.
                    sb.Append("set @ExecSql = @ExecSql + ' and  SendID not in (" + string.Format(sql, "top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '", "SendID") + "' + @SqlCondition + '" + sqlSort + ")' + @SqlCondition + '" + sqlSort + "'\n");
                }


                //数量执行
                sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(1)") + "' + @SqlCondition \n");

                sb.Append("exec(@ExecSql)\n");

                var data = bll.GetDataSetAll(sb.ToString());
                result.Total = (int)data.Tables[1].Rows[0]["column1"];
                result.ScreenList = new Dictionary<int, string>();


                // A screen list is filled only when BoxID is above 0; otherwise it stays empty.
                // Attachments here are returned as stored, without AttachmentSplit.
                if (req.BoxID > 0)
                {
                    result.ScreenList.Add(0, "所有");
                    result.ScreenList.Add(4, "未读");
                    result.ScreenList.Add(2, "已发送");
                }
                result.List = data.Tables[0].ToDataList<QueryMailsResponse>();


            }
            catch (Exception)
            {
                throw;
            }
            return result;
        }


        private string AttachmentSplit(string attachment)
        {
            // Puts the attachment server path in front of each pipe-separated file name and
            // rejoins the names with |. For example, a.pdf|b.png yields two URLs joined by |. An
            // empty input gives an empty string.
            List<string> list = new List<string>();
            if (StringHelper.IsNotNull(attachment))
            {
                foreach (var item in attachment.Split('|'))
                {
                    list.Add("http://203.0.113.10:9001/EmailAttach/" + item);
                }
            }
            return String.Join("|", list);
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            // Doubles single quotes so the value can sit inside a T-SQL literal, so O'Neil becomes
            // O''Neil; null stays null. Callers that nest literals apply it twice.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 生成排序语句(字段须为列名,方向为asc/desc)
        /// </summary>
        private static string BuildSortClause(string sortField, string sortType, string defaultSort)
        {
            // Accepts only a plain identifier or alias.identifier, so the field can go straight
            // into the quoted dynamic SQL. Anything else, such as MailDate desc or an empty value,
            // returns defaultSort.
            string field = sortField == null ? "" : sortField.Trim();
            if (!Regex.IsMatch(field, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
            {
                return defaultSort;
            }
            string type = sortType == null ? "" : sortType.Trim();
            // The direction is asc or desc in any letter case. Other values give no direction,
            // which the server treats as ascending. For example, ms.MailDate with DESC gives '
            // order by ms.MailDate desc'.
            string direction = string.Equals(type, "desc", StringComparison.OrdinalIgnoreCase) ? "desc"
                : (string.Equals(type, "asc", StringComparison.OrdinalIgnoreCase) ? "asc" : "");
            return " order by " + field + " " + direction;
        }


        /// <summary>
        /// 操作邮件属性
        /// </summary>
        /// <returns></returns>
        public bool OperateMailsAttribute(OperateMailsAttributeReq req)
        {
            // Applies one attribute change to the given mails and to every mail that shares their
            // ConversationID. Returns true when any row changed.
            BaseBLL<object> bll = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            StringBuilder strsql = new StringBuilder();
            string setStr = string.Empty;
            // Each enum value maps to one SET expression. Moving writes BoxID, deleting moves the
            // mail to folder 5, and reply stamps the current user and the server time.
            switch (req.OperateMailsAttribute)
            {
                case OperateMailsAttributeEnum.MoveBox:
                    setStr = string.Format("a.BoxID={0}", req.BoxID);
                    break;
                case OperateMailsAttributeEnum.SetupStarMark:
                    setStr = "a.IsStarMark=1";
                    break;
                case OperateMailsAttributeEnum.CancelStarMark:
                    setStr = "a.IsStarMark=0";
                    break;
                case OperateMailsAttributeEnum.DeleteMail:
                    setStr = "a.BoxID=5";
                    break;
                case OperateMailsAttributeEnum.UnRead:
                    setStr = "a.isRead=0";
                    break;
                case OperateMailsAttributeEnum.Read:
                    setStr = "a.isRead=1";
                    break;
                case OperateMailsAttributeEnum.MarkNoReplyRequired:
                    setStr = "a.IsMarkNoReplyRequired=1";
                    break;
                case OperateMailsAttributeEnum.Reply:
                    setStr = "a.ReplyMan='" + this.tokenResponse.UserID + "',a.ReplyTime=getdate()";
                    break;
            }
            // The derived table b is the union of every mail in the conversations of the given IDs
            // and the given mails themselves, so a mail without a ConversationID is still updated.
            // For example, ID X in conversation C with Y and Z updates X, Y and Z.
            strsql.Append(" update a  set " + setStr + "  from Mails a inner join" +
                "(select ConversationID, ID from Mails a where a.ConversationID in (\n" +
                "select ConversationID from Mails where   id in " +
                "('" + string.Join("','", req.MailIDs.Select(s => EscapeSqlValue(s))) + "')  and ConversationID is not null)\n" +
                "union \n" +
                "select ConversationID, ID from Mails where  id in ('" + string.Join("','", req.MailIDs.Select(s => EscapeSqlValue(s))) + "')) b on a.ID = b.ID ");
            return bll.ExecuteNonQuery(strsql.ToString()) > 0 ? true : false;
        }



        /// <summary>
        /// 查询邮件统计
        /// </summary>
        /// <returns></returns>
        public BaseDataListResponse<QueryMailStatisticsResponse> QueryMailStatistics(QueryMailStatisticsReq req)
        {
            // Reports, per replier, how many replied mails in the date range were answered within
            // 6 hours, within 6–12, within 12–24, and after 24 or more, plus the average delay.
            // Total is the number of repliers.
            BaseDataListResponse<QueryMailStatisticsResponse> result = new BaseDataListResponse<QueryMailStatisticsResponse>();
            BaseBLL<QueryMailStatisticsResponse> bll = new BaseBLL<QueryMailStatisticsResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            StringBuilder sb = new StringBuilder();
            List<SellerIDResponse> list = new SystemBussiness(this.tokenResponse).GetAllSellerID(this.tokenResponse.IsRegister, this.tokenResponse.UserID);
            SugarParameter[] parm =
            {
                new SugarParameter("@DateFrom", req.DateFrom),
                new SugarParameter("@DateTo", req.DateTo),
            };
            // Delays are DATEDIFF in hours, which counts the hour boundaries crossed, and the
            // average uses integer division. Delays of 2, 7 and 30 hours give buckets 1, 1, 0 and
            // 1 and an average of 39/3 = 13. Only mails with a ReplyMan are counted, and UserID
            // and UserName both carry ReplyMan.
            sb.Append(" select ReplyMan as UserID,ReplyMan as UserName," +
              "count(case when(datediff(HOUR, MailDate, ReplyTime) < 6)"
            + "then '' end) as Within6Hours,"
            + "count(case when(datediff(HOUR, MailDate, ReplyTime) >= 6 and datediff(HOUR, MailDate, ReplyTime) < 12)"
            + "then '' end) as Within6and12Hours,"
            + "count(case when(datediff(HOUR, MailDate, ReplyTime) >= 12 and datediff(HOUR, MailDate, ReplyTime) < 24)"
            + "then '' end) as Within12and24Hours,"
            + "count(case when(datediff(HOUR, MailDate, ReplyTime) >= 24) then '' "
            + "end) as MoreThan24Hours,"
            + "sum(datediff(HOUR, MailDate, ReplyTime)) / count(1) as AverageDuration "
            + "from Mails where "
            + "MailDate between @DateFrom and @DateTo and isnull(ReplyMan, '') <> ''" //查询日期由前端选取
            + "group by ReplyMan");

            // Dates go in as parameters, and between includes both ends.
            result.List = bll.GetDataSetAll(sb.ToString(), parm).Tables[0].ToDataList<QueryMailStatisticsResponse>();
            result.Total = result.List.Count;

            return result;
        }



        #region 亚马逊邮件同步

        /// <summary>
        /// 亚马逊邮件准备同步（服务器全获取一次uid,再返回给接收方）
        /// </summary>
        public BaseDataListResponse<QuerySyncEmailUidsResponse> QuerySyncEmailUids(BussinessBaseRequest req)
        {
            // For each valid Type 0 account in the seller scope, asks the mail service over IMAP
            // for the UIDs of the mail to fetch, and returns them per seller. An account with no
            // password, or whose call fails, gets a message instead. Requested sellers with no
            // account get a not-configured entry.
            BaseDataListResponse<QuerySyncEmailUidsResponse> result = new BaseDataListResponse<QuerySyncEmailUidsResponse>();
            BaseBLL<Model.Mail.MailAccounts> bll = new BaseBLL<Model.Mail.MailAccounts>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            result.List = new List<QuerySyncEmailUidsResponse>();
            string sqlwhere = string.Empty;
            string sellerIDs = req.SellerID;//店铺列表
            // Registered users are limited only when they pass SellerID. Other users default to
            // every seller they may see, and those IDs also become the list checked for missing
            // accounts.
            if (this.tokenResponse.IsRegister == true)
            {
                if (StringHelper.IsNotNull(req.SellerID))
                {
                    sqlwhere = " and SellerID " + (req.SellerID.Contains(",") ? "in ('" + EscapeSqlValue(req.SellerID).Replace(",", "','") + "')" : "='" + EscapeSqlValue(req.SellerID) + "'") + "" + "  ";
                }
            }
            else
            {
                if (StringHelper.IsNotNull(req.SellerID))
                {
                    sqlwhere = " and SellerID " + (req.SellerID.Contains(",") ? "in ('" + EscapeSqlValue(req.SellerID).Replace(",", "','") + "')" : "='" + EscapeSqlValue(req.SellerID) + "'") + "" + "  ";
                }
                else
                {
                    List<SellerIDResponse> list = new SystemBussiness(this.tokenResponse).GetAllSellerID(this.tokenResponse.IsRegister, this.tokenResponse.UserID);
                    sqlwhere = " and SellerID in('" + String.Join("','", list.Select(u => u.SellerID).ToList()) + "') ";
                    sellerIDs = String.Join(",", list.Select(u => u.SellerID).ToList());
                }
            }

            // isvalid 1 and Type 0 select the accounts to sync, and sqlwhere adds the seller scope
            // built above.
            List<Model.Mail.MailAccounts> accountlist = bll.GetDataSetAll("select * from MailAccounts where  isvalid=1 and  Type =0 " + sqlwhere + " ").Tables[0].ToDataList<Model.Mail.MailAccounts>();

            var service = new MailWebservice.MailWSSoapClient("MailWSSoap", SettingConfigHelper.GetSettingConfig("MailWebServiceUrl"));
            List<Task> tasks = new List<Task>();
            foreach (Model.Mail.MailAccounts item in accountlist)
            {
                // A missing password is reported for that account without calling the service.
                if (item.Password.NullToString() == string.Empty)
                {
                    result.List.Add(new QuerySyncEmailUidsResponse()
                    {
                        SellerID = item.SellerID,
                        EmailAccount = item.Account,
                        Message = "邮箱密码为空,请在邮箱设置页面填写密码"
                    });
                }
                else
                {

                    try
                    {
                        // Accounts are called one after another. The stored password is decrypted
                        // with DESDecrypt and the ScretKey setting, and CompanyID is passed along.
                        long[] uids = service.ReceiveEmailByIMAP(item.SellerID, item.ImapServer.Trim(), item.ImapPort.HasValue ? item.ImapPort.Value.ToString() : "", item.Account.Trim(), item.Password.Trim().DESDecrypt(SettingConfigHelper.GetSettingConfig("ScretKey")), item.UserSSL, this.tokenResponse.CompanyID.ToString());
                        result.List.Add(new QuerySyncEmailUidsResponse()
                        {
                            SellerID = item.SellerID,
                            Uids = uids.ToList()
                        });
                    }
                    catch (Exception ex)
                    {
                        result.List.Add(new QuerySyncEmailUidsResponse()
                        {
                            SellerID = item.SellerID,
                            EmailAccount = item.Account,
                            Message = ex.Message
                        });
                    }

                }

            }

            if (StringHelper.IsNotNull(sellerIDs))
            {
                // Sellers from the comma list that produced no entry get one; for example, A,B,C
                // with entries for A and B adds C as not configured.
                var alllist = sellerIDs.Split(',').ToList().Except(result.List.Select(u => u.SellerID).ToList()).ToList();
                foreach (var item in alllist)
                {
                    result.List.Add(new QuerySyncEmailUidsResponse()
                    {
                        SellerID = item,
                        EmailAccount = "",
                        Message = "未配置"
                    });
                }
            }

            return result;
        }

        /// <summary>
        /// 亚马逊邮件同步
        /// </summary>
        public List<string> SyncEmailDetails(SyncEmailDetailsReq req)
        {
            // Fetches the mails with the given UIDs for the seller's valid account through the
            // mail service and returns the service's strings. Any failure, including a missing
            // account, returns a one-element list holding the error text.
            try
            {
                BaseBLL<Model.Mail.MailAccounts> bll = new BaseBLL<Model.Mail.MailAccounts>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());

                string sqlwhere = string.Empty;
                var model = bll.GetObject(w => w.SellerID == req.SellerID && w.IsValid == true);

                if (this.tokenResponse.IsRegister == true)
                {
                    if (StringHelper.IsNotNull(req.SellerID))
                    {
                        sqlwhere = " and SellerID " + (req.SellerID.Contains(",") ? "in ('" + req.SellerID.Replace(",", "','") + "')" : "='" + req.SellerID + "'") + "" + "  ";
                    }
                }
                else
                {
                    if (StringHelper.IsNotNull(req.SellerID))
                    {
                        sqlwhere = " and SellerID " + (req.SellerID.Contains(",") ? "in ('" + req.SellerID.Replace(",", "','") + "')" : "='" + req.SellerID + "'") + "" + "  ";
                    }
                    else
                    {
                        List<SellerIDResponse> list = new SystemBussiness(this.tokenResponse).GetAllSellerID(this.tokenResponse.IsRegister, this.tokenResponse.UserID);
                        sqlwhere = " and SellerID in('" + String.Join("','", list.Select(u => u.SellerID).ToList()) + "') ";
                    }
                }


                var service = new MailWebservice.MailWSSoapClient("MailWSSoap", SettingConfigHelper.GetSettingConfig("MailWebServiceUrl"));

                // ImapPort is sent as empty text when unset. The UIDs go in as an array, and the
                // service's answer comes back as a list.
                return service.ReceiveEmailDetailByImap(model.SellerID, model.ImapServer.Trim(), model.ImapPort.HasValue ? model.ImapPort.Value.ToString() : "", model.Account.Trim(), model.Password.Trim().DESDecrypt(SettingConfigHelper.GetSettingConfig("ScretKey")), model.UserSSL, this.tokenResponse.CompanyID.ToString(), req.MailUids.ToArray()).ToList();
            }
            catch (Exception ex)
            {

                return new List<string>() { ex.Message };
            }
        }



        #endregion

        #region 邮箱接口

        /// <summary>
        /// 查询所有邮件目录
        /// </summary>
        /// <returns></returns>
        public List<MailBox> GetAllMailBox()
        {
            // Returns every visible folder, with no ordering and no seller scope. Exceptions
            // propagate to the caller.
            BaseBLL<Model.Mail.MailBox> bll = new BaseBLL<MailBox>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            try
            {
                StringBuilder strsql = new StringBuilder();
                strsql.Append("select * from MailBox where isShow=1 ");
                return bll.QueryDataTable(strsql.ToString()).ToDataList<MailBox>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 查询邮件规则
        /// </summary>
        /// <returns></returns>
        public DataListResponse<ChildMailRules> QueryMailRules(IDictionary<string, object> transferParams)
        {
            // Pages MailRules joined to their folder names. transferParams must hold DataSort,
            // PageSize and PageIndex. DataSort is read before the try, so if it is absent the
            // error goes to the caller; errors inside the try return an empty result.
            BaseBLL<Model.Response.DataListResponse<Model.ChildMailRules>> bll = new BaseBLL<DataListResponse<ChildMailRules>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            DataListResponse<ChildMailRules> result = new DataListResponse<ChildMailRules>();

            string sql = "select {0} {1} from MailRules as R left join MailBox as B on R.BoxID = B.BoxID where 1=1 ";
            string sqlPage = " R.*,B.BoxName ";
            string sqlSort = " order by " + transferParams["DataSort"].ToString();

            StringBuilder sb = new StringBuilder();
            sb.Append("set nocount on\n");
            sb.Append("declare @ExecSql varchar(max)\n");
            sb.Append("declare @SqlCondition varchar(max)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");

            try
            {

                sb.Append("set @ExecSql = '" + string.Format(sql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", sqlPage) + "'\n");
                // PageIndex is compared as text. Only 1 takes the first page without a skip; any
                // other value skips (PageIndex-1)*PageSize RulesIDs.
                if (transferParams["PageIndex"].ToString() == "1")
                {
                    sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + (sqlSort) + "'\n");
                }
                else
                {
                    sb.Append("set @ExecSql = @ExecSql + ' and R.RulesID not in (" + string.Format(sql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "R.RulesID") + "' + @SqlCondition + '" + sqlSort + ")' + @SqlCondition + '" + sqlSort + "'\n");
                }
                sb.Append("set @ExecSql = @ExecSql + ' " + string.Format(sql, "", "count(*)") + "' + @SqlCondition\n");
                sb.Append("exec(@ExecSql)\n");
                var data = bll.GetDataSetAll(sb.ToString());
                // Total is the count(*) column of the second table.
                result.Total = ((int)data.Tables[1].Rows[0]["column1"]);
                result.List = data.Tables[0].ToDataList<ChildMailRules>();
            }
            catch (Exception)
            {
            }
            return result;
        }

        /// <summary>
        /// 查询邮件规则信息
        /// </summary>
        /// <returns></returns>
        public Model.MailRules QueryMailRulesInfo(Int32 RulesID)
        {
            // Returns one rule with its folder name, looked up by RulesID. First throws when the
            // rule does not exist.
            SqlParameter[] parm = {
            new SqlParameter("@RulesID",RulesID)
                                  };
            StringBuilder strsql = new StringBuilder();
            strsql.Append("select R.*,B.BoxName from MailRules as R left join MailBox as B on R.BoxID = B.BoxID ");
            strsql.Append("  where R.RulesID=@RulesID");
            return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strsql.ToString(), parm).Tables[0].ToDataList<Model.MailRules>().First();
        }

        /// <summary>
        /// 匹配全部邮件
        /// </summary>
        public void MatchAllMail(bool IsReapply, string companyid)
        {

            // Sorts inbox mail (BoxID 1) into folders, writing BoxID mail by mail. Amazon system
            // rules run first when enabled, then user header rules, then content keyword scoring,
            // and conversations are regrouped at the end. IsReapply takes mail from the last three
            // months instead of the newest 2000 mails.
            string mailfrom = "", mailto = "", subject = "", contentkeyword = "", rulePath = "", ruleFrom = "", ruleTo = "", ruleSubject = "", Rtarget = "";
            BaseBLL<object> bll = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            BaseBLL<object> bll_main = new BaseBLL<object>(MainDBConn.ToDBConneactionDESDecrype());
            string strsql = "select rtrim(ltrim(ParaValue)) as DisplayMember,ParaID as ValueMember from SystemParameter where ParaID='IsExcAmazonMailRule' and ParaValue='0'";
            // Amazon rules run unless SystemParameter has IsExcAmazonMailRule with the value 0.
            bool IsExcAmazonMailRule = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strsql).Tables[0].Rows.Count == 0 ? true : false;
            // Makes sure the Amazon folders exist before mail is moved into them.
            Rest();
            // Amazon rules come from the main database: the valid ones with IsSync null or 1, in
            // RulesOrder.
            string strAmazonRulesSql = "select * from AmazonMailRules where Isvalid='1' and isnull(IsSync,1)=1  order by RulesOrder ";
            DataTable dt_AmazonMailRules = UserDbHelperSQL.Query(MainDBConn.ToDBConneactionDESDecrype(), strAmazonRulesSql).Tables[0];
            DataTable dt_Rules = new DataTable();
            // Type 0 rules match sender, recipient and subject, and type 1 rules score content
            // keywords. Both are read in RulesOrder, so earlier rules win.
            strsql = " select BoxID,isNull(MailFrom,'') as MailFrom,isNull(MailTo,'') as MailTo,isNull([subject],'') as [subject] from MailRules where RulesType=0 order by RulesOrder,BoxID ";
            dt_Rules = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strsql).Tables[0];
            DataTable dt_RulesContent = new DataTable();
            strsql = " select BoxID,isNull(ContentKeywords,'') as ContentKeywords from MailRules where RulesType=1 order by RulesOrder,BoxID ";
            dt_RulesContent = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strsql).Tables[0];
            DataSet ds_RulesType = new DataSet();
            DataTable dt_Mail = new DataTable();
            // Content is joined only when keyword rules exist, because only the scoring step reads
            // ContentText.
            if (dt_RulesContent != null && dt_RulesContent.Rows.Count > 0)
            {
                if (IsReapply)
                {
                    strsql = "select  [ID],MailFrom,MailTo,[Subject],c.ContentText,isHTML from Mails a inner join MailsContent c on c.PRecordID = a.ID where BoxID=1 and MailDate>DATEADD(MONTH,-3,GETDATE())  ";
                }
                else
                {
                    strsql = "select top 2000 [ID],MailFrom,MailTo,[Subject],c.ContentText,isHTML from Mails a inner join MailsContent c on c.PRecordID = a.ID where BoxID=1 order by MailDate desc  ";
                }
            }
            else
            {
                if (IsReapply)
                {
                    strsql = "select  [ID],MailFrom,MailTo,[Subject],isHTML from Mails  where BoxID=1 and MailDate>DATEADD(MONTH,-3,GETDATE()) order by MailDate desc ";
                }
                else
                {
                    strsql = "select top 2000 [ID],MailFrom,MailTo,[Subject],isHTML from Mails  where BoxID=1 order by MailDate desc ";
                }
            }
            //不执行亚马逊规则时，先把亚马逊分类的邮件恢复到收件箱
            if (!IsExcAmazonMailRule)
            {
                // With Amazon rules off, Amazon-classified mail is moved back to the inbox in the
                // same batch, so the select below picks it up as well.
                strsql = "update Mails set BoxID =1 where BoxID <0 \n " + strsql;
            }

            // Runs the optional reset together with the select; the mail table comes from the
            // select.
            dt_Mail = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strsql).Tables[0];
            int score = 0, scoretop = 0;
            string newBoxid = "";
            bool ismatch = false;
            try
            {
                // newBoxid records whether a stage has placed the mail. It is reset for each mail
                // and for each rule.
                foreach (DataRow dr_Mail in dt_Mail.Rows)
                {//循环所有未处理的邮件
                    newBoxid = "";
                    if (IsExcAmazonMailRule)
                    {
                        // An Amazon rule matches when a sender keyword matches and, if the rule
                        // has subject keywords, one of them matches too. A rule with no sender
                        // keywords never matches. The first matching rule moves the mail and ends
                        // the search.
                        foreach (DataRow dr_NewRules in dt_AmazonMailRules.Rows)
                        {//匹配亚马逊邮件规则
                            newBoxid = "";
                            ismatch = false;
                            mailfrom = dr_Mail["MailFrom"].ToString().Trim();
                            subject = dr_Mail["Subject"].ToString().Trim();

                            //匹配发件人
                            if (!string.IsNullOrEmpty(dr_NewRules["MailFrom"].ToString().Trim()))
                            {
                                foreach (var str in dr_NewRules["MailFrom"].ToString().Trim().Split('|'))//一条规则可以对应多个关键字
                                {
                                    // Keywords are split on |, and most regex metacharacters are
                                    // escaped, so each keyword is matched as text, ignoring case,
                                    // anywhere in the field.
                                    rulePath = str.Replace("\\", "\\\\").Replace("?", "\\?").Replace("*", "\\*").Replace("^", "\\^").Replace("$", "\\$").Replace("+", "\\+").Replace("(", "\\(").Replace(")", "\\)").Replace("{", "\\{").Replace("}", "\\}").Replace("[", "\\[").Replace("]", "\\]");//将规则里面的正则进行转义处理
                                    if (System.Text.RegularExpressions.Regex.IsMatch(mailfrom, rulePath, RegexOptions.IgnoreCase))
                                    {
                                        ismatch = true;
                                        break;
                                    }
                                    else
                                    {
                                        ismatch = false;
                                    }
                                }

                            }

                            //匹配主题
                            if (!string.IsNullOrEmpty(dr_NewRules["Subject"].ToString().Trim()) && ismatch)
                            {
                                foreach (var str in dr_NewRules["Subject"].ToString().Trim().Split('|'))//一条规则可以对应多个关键字
                                {
                                    rulePath = str.Replace("\\", "\\\\").Replace("?", "\\?").Replace("*", "\\*").Replace("^", "\\^").Replace("$", "\\$").Replace("+", "\\+").Replace("(", "\\(").Replace(")", "\\)").Replace("{", "\\{").Replace("}", "\\}").Replace("[", "\\[").Replace("]", "\\]");//将规则里面的正则进行转义处理
                                    if (System.Text.RegularExpressions.Regex.IsMatch(subject, rulePath, RegexOptions.IgnoreCase))
                                    {
                                        ismatch = true;
                                        break;
                                    }
                                    else
                                    {
                                        ismatch = false;

                                    }
                                }
                            }
                            //根据上面匹配的结果添加分类
                            if (ismatch)
                            {
                                newBoxid = dr_NewRules["BoxID"].ToString();
                                // BoxID comes from the rule row and the mail ID from the loaded
                                // row. Each match is written with its own UPDATE.
                                strsql = " update Mails set BoxID=" + newBoxid + " where [ID]='" + dr_Mail["ID"].ToString() + "'";
                                UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strsql);
                                break;
                            }
                        }

                        // A mail placed by an Amazon rule skips the user rules.
                        if (newBoxid != "")//亚马逊规则已匹配中，则进行下一封邮件
                        {
                            continue;
                        }
                    }



                    // User rules use ;-separated entries as regex patterns. The sender is tested
                    // first. The recipient is tested only if the rule has no sender part or the
                    // sender matched. The subject is tested only if the rule has neither part or
                    // the earlier part matched. The last test decides, and the first matching rule
                    // wins.
                    foreach (DataRow dr_Rules in dt_Rules.Rows)
                    {//匹配用户自己的规则
                        newBoxid = "";
                        ismatch = false;
                        ruleFrom = dr_Rules["MailFrom"].ToString();
                        ruleTo = dr_Rules["MailTo"].ToString();
                        ruleSubject = dr_Rules["Subject"].ToString();
                        mailfrom = dr_Mail["MailFrom"].ToString().Trim();
                        mailto = dr_Mail["MailTo"].ToString().Trim();
                        subject = dr_Mail["Subject"].ToString().Trim();
                        //匹配发件人
                        if (ruleFrom != "")
                            foreach (string str in ruleFrom.Split(';'))
                            {
                                rulePath = str;
                                if (System.Text.RegularExpressions.Regex.IsMatch(mailfrom, rulePath, RegexOptions.IgnoreCase))
                                {
                                    ismatch = true;
                                    break;
                                }
                                else
                                {
                                    ismatch = false;
                                }
                            }


                        //匹配收件人
                        if (ruleTo != "" && (string.IsNullOrEmpty(ruleFrom) || ismatch))
                            foreach (string str in ruleTo.Split(';'))
                            {
                                rulePath = str;
                                if (System.Text.RegularExpressions.Regex.IsMatch(mailto, rulePath, RegexOptions.IgnoreCase))
                                {
                                    ismatch = true;
                                    break;
                                }
                                else
                                {
                                    ismatch = false;
                                }
                            }

                        //匹配主题
                        if (ruleSubject != "")
                            if ((string.IsNullOrEmpty(ruleFrom) && string.IsNullOrEmpty(ruleTo)) || ismatch)
                                foreach (string str in ruleSubject.Split(';'))
                                {
                                    rulePath = str;
                                    if (System.Text.RegularExpressions.Regex.IsMatch(subject, rulePath, RegexOptions.IgnoreCase))
                                    {
                                        ismatch = true;
                                        break;
                                    }
                                    else
                                    {
                                        ismatch = false;
                                    }
                                }
                        if (ismatch)
                        {
                            newBoxid = dr_Rules["BoxID"].ToString();
                            strsql = " update Mails set BoxID=" + newBoxid + " where [ID]='" + dr_Mail["ID"].ToString() + "'";
                            UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strsql);
                            break;
                        }
                    }

                    // Keyword scoring runs only if no header rule placed the mail and keyword
                    // rules exist.
                    if (newBoxid == "" && dt_RulesContent != null && dt_RulesContent.Rows.Count > 0)
                    {
                        // The scoring text is the body followed by the subject. Each ;-separated
                        // keyword is matched as a whole word, and every occurrence adds one to
                        // that rule's score.
                        Rtarget = dr_Mail["ContentText"].ToString() + dr_Mail["Subject"].ToString();
                        scoretop = 0;
                        foreach (DataRow dr_Rules in dt_RulesContent.Rows)
                        {
                            contentkeyword = dr_Rules["ContentKeywords"].ToString();
                            score = 0;
                            foreach (string str in contentkeyword.Split(';'))
                            {
                                // The \b anchors make the keyword refund match the word refund but
                                // not refunded.
                                rulePath = "\\b" + str.Trim() + "\\b";
                                System.Text.RegularExpressions.MatchCollection macthret = System.Text.RegularExpressions.Regex.Matches(Rtarget, rulePath, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                if (macthret.Count > 0)
                                {
                                    score = score + macthret.Count;
                                }

                            }
                            // Only a strictly higher score replaces the leader, so ties go to the
                            // earlier rule: scores of 3 and 3 keep the first rule. If every rule
                            // scores 0, the mail stays where it is.
                            if (score > scoretop)
                            {
                                scoretop = score;
                                newBoxid = dr_Rules["BoxID"].ToString();
                            }
                        }
                        if (newBoxid != "")
                        {
                            strsql = " update Mails set BoxID=" + newBoxid + " where [ID]='" + dr_Mail["ID"].ToString() + "'";
                            UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strsql);
                        }

                    }
                }

                // Conversation grouping runs after classification, because which mail it groups
                // depends on the folders.
                GenertateMailConversationID(IsExcAmazonMailRule);

            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a new exception that keeps only the message text,
                // after a prefix. Mails updated before the failure keep their new folder.
                throw new Exception("关键字规则匹配失败" + Environment.NewLine + ex.Message);
            }
            finally
            {
                dt_RulesContent.Dispose();
                dt_Mail.Dispose();
            }
            return;
        }

        /// <summary>
        /// 重置亚马逊邮件规则
        /// </summary>
        public void Rest()
        {
            // Inserts the Amazon folder set (-1 as the parent, -11 to -15 as subfolders) only when
            // folder -15 is missing, so repeated calls add nothing.
            string strSql = "if(select COUNT(*) from MailBox where BoxID <0 and BoxID=-15)=0\r\n                        begin \r\n\r\n\t                        --delete from MailBox where BoxID <0\r\n                            insert into MailBox(BoxID,BoxName ,ParentID ,isSystem ,SortID ,isShow ) values(-1 ,'亚马逊邮件',-1,1,0,1)\r\n\t                        insert into MailBox(BoxID,BoxName ,ParentID ,isSystem ,SortID ,isShow ) values(-11 ,'Case',-1,1,1,1)\r\n\t                        insert into MailBox(BoxID,BoxName ,ParentID ,isSystem ,SortID ,isShow ) values(-12 ,'绩效警告',-1,1,2,1)\r\n\t                        insert into MailBox(BoxID,BoxName ,ParentID ,isSystem ,SortID ,isShow ) values(-13 ,'活动推广',-1,1,3,1)\r\n\t                        insert into MailBox(BoxID,BoxName ,ParentID ,isSystem ,SortID ,isShow ) values(-14 ,'产品变动',-1,1,4,1)\r\n\t                        insert into MailBox(BoxID,BoxName ,ParentID ,isSystem ,SortID ,isShow ) values(-15 ,'其他',-1,1,5,1)\r\n\t                        ---update [Mails] set BoxID =1 where BoxID <>'5' --排除已删除\r\n                        end\r\n                        ";

            UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql);
        }


        /// <summary>
        /// 合并亚马逊邮件
        /// </summary>
        /// <param name="IsExcAmazonMailRule"></param>
        public void GenertateMailConversationID(bool IsExcAmazonMailRule)
        {
            // Assigns ConversationIDs to mails that have none and marks the newest mail of each
            // affected conversation as IsLast. The normalized subject drops Re: prefixes, or, when
            // the subject has more than one colon, drops the text up to and including the first
            // colon: Re: Order 5 gives Order 5, and Fwd: Inquiry: item gives Inquiry: item. The ID
            // is a lowercase hex MD5 of seller, sender, recipient and normalized subject.
            string strSql = "----初始化邮件数据\r\n                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#subjecttable'))\r\n\t                drop  table #subjecttable\r\n                select [ID],[SellerID],[MailFromName],[MailFrom],[MailTo],\r\n                Subject,\r\n                case \r\n                when left(Subject,3)='Re:' then LTRIM(REPLACE([Subject],'Re:','')) \r\n                when len(Subject)-len(replace(Subject, ':', ''))>1 then  LTRIM(REPLACE(Subject,SUBSTRING(Subject,1,charindex(':',Subject)),''))\r\n                else LTRIM(Subject) end as newSubject,MailUID, [IsLast], [ConversationID],BoxID " +
                " into  #subjecttable  from Mails \n" + (IsExcAmazonMailRule ? "where  OriginalMailFrom like '%@marketplace.%' and ConversationID is null and BoxID not in(select BoxID  from MailBox  where BoxID <0) and BoxID<>5 " : "where ConversationID is null and BoxID<>5 ") + "\n" +
                                "--生成组id\n" +
                                (!IsExcAmazonMailRule ? "---1.卖家邮件\r\n                " +
                                "update #subjecttable set [ConversationID]=LOWER(RIGHT(sys.fn_varbintohexstr(HASHBYTES('MD5',SellerID+MailFrom+MailTo+newSubject)),36)) where [MailFrom] like '%@marketplace.%' and ConversationID is null " +
                                "\r\n\t\t\t\t---2.Amazon邮件增加MailUID分组，一封邮件一个分组\r\n\t\t\t\tupdate #subjecttable set [ConversationID]=LOWER(RIGHT(sys.fn_varbintohexstr(HASHBYTES('MD5',SellerID+MailFrom+MailTo+newSubject+convert(varchar, MailUID))),36)) " +
                                "where ConversationID is null  " : "update #subjecttable set [ConversationID]=LOWER(RIGHT(sys.fn_varbintohexstr(HASHBYTES('MD5',SellerID+MailFrom+MailTo+newSubject)),36)) ") +
                                "\n" + "update Mails set ConversationID=b.ConversationID from Mails m  inner join #subjecttable b on m.ID = b.ID \r\n" +
                                "\r\n" +
                                "\r\n                " +
                                "--清空之前的\r\n                update Mails set [IsLast] =0 from Mails m where  exists (select * from #subjecttable b  where b.ConversationID =m.ConversationID)\r\n" +
                                "\r\n                --重新设置\r\n                update  Mails set [IsLast]=1,ConversationID=b.ConversationID  from Mails a\r\n                inner join (select max(MailUID) as MailUID,ConversationID from #subjecttable  group by [ConversationID]) as b\r\n                on a.MailUID=b.MailUID and a.ConversationID =b.ConversationID";

            // With Amazon rules on, only marketplace-sender mail outside the Amazon folders and
            // folder 5 is grouped. With them off, all ungrouped mail outside folder 5 is taken:
            // marketplace senders share conversations, and every other mail gets its own because
            // MailUID is added to its hash. IsLast is cleared for the whole conversation before it
            // is set on the highest MailUID among the newly grouped mails.
            UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql);
        }

        /// <summary>
        /// 邮件规则-更新邮件分类
        /// </summary>
        public int InitialMailsBoxID()
        {
            // Moves mail from the last three months back to the inbox from every defined folder
            // except 4, and returns the number of rows changed.
            String strSql = "update [Mails] set boxid=1 where MailDate>DATEADD(MONTH,-3,GETDATE()) and boxid in (select boxid from MailBox where BoxID <>4 )";
            return UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql);
        }

        /// <summary>
        /// 恢复邮件设置(支持的目录，支持的规则)
        /// </summary>
        public void ResetMailSetting()
        {
            // Replaces this tenant's folders and rules with the system templates from the main
            // database. All existing rows are deleted and the template rows reinserted as quoted
            // values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from SystemMailBox  \n");
            strSql.Append("select * from SystemMailRules  \n");

            // Table 0 holds the system folders and table 1 the system rules, in that order.
            DataSet ds = UserDbHelperSQL.Query(MainDBConn.ToDBConneactionDESDecrype(), strSql.ToString());

            StringBuilder sb = new StringBuilder();

            sb.Append("delete from MailBox \n");//目录
            sb.Append("delete from MailRules \n");//规则

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                sb.Append("insert into MailBox(BoxID ,BoxName ,ParentID ,isSystem ,SortID ,isShow) values('" + dr["BoxID"]?.ToString() + "','" + dr["BoxName"]?.ToString() + "','" + dr["ParentID"]?.ToString() + "'," +
                    "'" + dr["isSystem"]?.ToString() + "','" + dr["SortID"]?.ToString() + "','" + dr["isShow"]?.ToString() + "') \n");
            }
            foreach (DataRow dr in ds.Tables[1].Rows)
            {
                sb.Append("Insert Into MailRules(RulesType,RulesName,RulesOrder,MailFrom,MailTo,Subject,ContentKeywords,BoxID) " +
                        "values('" + dr["RulesType"]?.ToString() + "','" + dr["RulesName"]?.ToString() + "','" + dr["RulesOrder"]?.ToString() + "'," +
                        "'" + dr["MailFrom"]?.ToString() + "','" + dr["MailTo"]?.ToString() + "','" + dr["Subject"]?.ToString() + "','" + dr["ContentKeywords"]?.ToString() + "','" + dr["BoxID"]?.ToString() + "') \n");
            }

            // The whole script is one TrackInfo, so ExecuteSqlTran receives the deletes and the
            // inserts as a single unit.
            TrackInfo trackInfoModel = new TrackInfo();
            trackInfoModel.ExcuteSql = sb.ToString();
            List<TrackInfo> list = new List<TrackInfo>();
            list.Add(trackInfoModel);
            UserDbHelperSQL.ExecuteSqlTran(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), list);
        }

        #endregion

        /// <summary>
        /// 邮件未读数量
        /// </summary>
        /// <param name="sellerIds"></param>
        /// <returns></returns>
        public MailBoxResponse<QueryMailCountResponse> QueryMailCount(List<string> sellerIds)
        {
            // Returns two counts for the user's permitted sellers, narrowed to sellerIds when
            // given: the number of latest conversation mails across the visible buyer folders
            // other than 3 to 6, and the number of mails in Amazon folder -12.
            BaseBLL<QueryMailBoxResponse> bll = new BaseBLL<QueryMailBoxResponse>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype());
            MailBoxResponse<QueryMailCountResponse> result = new MailBoxResponse<QueryMailCountResponse>();
            string sql = string.Empty;
            string sellerwhere = string.Empty;
            string sellerwhere2 = string.Empty;
            List<SellerIDResponse> list = new SystemBussiness(this.tokenResponse).GetAllSellerID(this.tokenResponse.IsRegister, this.tokenResponse.UserID);
            sellerwhere = "where SellerID in ('" + String.Join("', '", list.Select(u => u.SellerID).ToList()) + "') ";
            if (sellerIds != null && sellerIds.Count > 0)
            {
                // Both IN clauses apply, so requested sellers outside the permitted set count
                // nothing.
                sellerwhere = sellerwhere + " and SellerID in ('" + String.Join("', '", sellerIds.Select(s => EscapeSqlValue(s))) + "') ";
            }
            // The first select sums the per-folder counts of IsLast=1 mails, so each conversation
            // counts once, and isnull turns folders without mail into 0.
            sql = @"select sum(isnull(b.MailCount,0))MailCount from ( select a.*,b.MailCount from MailBox a left join(select BoxID, isnull(count(1), 0) MailCount from Mails " + sellerwhere + @" and IsLast=1 group by BoxID) as b on  a.BoxID = b.BoxID where a.isShow = 1 and a.boxid>-1 and a.BoxID not in (3,4,5,6) )b ";

            // The second select counts every mail in folder -12, without the IsLast limit.
            sql = sql + @" select  isnull(count(1), 0) MailCount from Mails " + sellerwhere + @" and  boxid=-12 ";

            var data = bll.GetDataSetAll(sql);
            QueryMailCountResponse resp = new QueryMailCountResponse()
            {
                BuyerMailCount = 0,
                AmazonMailCount = 0
            };
            // Both counts stay 0 unless both result sets came back. Total is always 1.
            if (data != null && data.Tables.Count > 1)
            {
                resp.BuyerMailCount = int.Parse(data.Tables[0].Rows[0][0].ToString());
                resp.AmazonMailCount = int.Parse(data.Tables[1].Rows[0][0].ToString());
            }
            result.Data = resp;
            result.Total = 1;
            return result;
        }
    }
}
