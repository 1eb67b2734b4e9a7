/*
 * Serves the system-management and lookup queries of a multi-account seller tool: menus and
 * privileges, roles and users, seller accounts, marketplaces, currencies, shipping modes, plugin
 * heartbeats, package quotas and product attributes fetched through the Amazon MWS Products API.
 * Almost every method decrypts tokenResponse.DBconnstr, runs SQL against that database and maps
 * the rows to response models. The quota methods read MainDBConn or HTMLCrawlingConn, and the
 * WeChat methods read WeiXinDB. Registered users see every valid account, while other users are
 * filtered by the OpreationUser column when the IsSetAccountsPer parameter is '1'. The paged list
 * methods build a T-SQL batch that assembles a second statement and runs it with exec, so every
 * value spliced into it first goes through the private escaping helpers. Page column settings,
 * page setup lists and company user maps are cached in Redis through redisHelper.
 */
using MarketplaceWebServiceProducts;
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.ListingMonitor;
using QUASATOR.Model.Response;
using QUASATOR.Model.SystemManage;
using QUASATOR.Model.SystemManage.Response;
using QUASATOR.Model.SystemManage.Request;
using QUASATOR.Model.CommonUtils;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace QUASATOR.Business
{
    /// <summary>
    /// The tokenResponse, redisHelper and connection-string members used throughout come from
    /// BaseBussiness, and every instance method reads its tenant connection from
    /// tokenResponse.DBconnstr at call time.
    /// </summary>
    public class SystemBussiness : BaseBussiness
    {
        /// <summary>
        /// XML namespace of the MWS Products attribute sets; the GetAsinAttribute overloads bind it
        /// to the prefix n so their XPath queries can match the namespaced SmallImage, URL,
        /// ItemAttributes and Title elements.
        /// </summary>
        private const string NAMESPACE = "http://mws.amazonservices.com/schema/Products/2011-10-01/default.xsd";

        /// <summary>
        /// SQL CASE fragment that maps the MarketplaceName column to a currency code and yields ''
        /// for any name it does not list; it is spliced into query text, so the surrounding query
        /// must read from a table that has a MarketplaceName column.
        /// </summary>
        public string CurrencySql = "case MarketplaceName when 'amazon.com' then 'USD' when 'amazon.ca' then 'CAD' when 'amazon.com.mx' then 'MXN'\r\n            when 'Amazon.com.au' then 'AUD' when 'Amazon.co.uk' then 'GBP' \r\n              when 'Amazon.de' then 'EUR' when 'amazon.es' then 'EUR' when 'amazon.fr' then 'EUR' when 'amazon.it' then 'EUR'\r\n              when 'Amazon.jp' then 'JPY' when 'Amazon.co.jp' then 'JPY' when 'Amazon.in' then 'INR' when 'Amazon.ae' then 'AED'\r\n              when 'Amazon.se' then 'SEK'  when 'amazon.nl' then 'EUR' when 'amazon.pl' then 'PLN'  when 'Amazon.sg' then 'SGD'  when 'Amazon.com.br' then 'BRL'  when 'Amazon.sa' then 'SAR'\r\n              else '' end ";

        /// <summary>
        /// SQL CASE fragment that maps the MarketplaceId column to a Chinese country name, with a
        /// fixed fallback for unlisted IDs; GetAllCounrty splices it next to a group by
        /// MarketplaceId, which is legal because the CASE only reads the grouped column.
        /// </summary>
        public string CountryNameSql = "case MarketplaceId when 'A2Q3Y263D00KWC' then '巴西' when 'A2EUQ1WTGCTBG2' then '加拿大' \r\n                      when 'A1AM78C64UM0Y8' then '墨西哥' when 'ATVPDKIKX0DER' then '美国' when 'A2VIGQ35RCS4UG' then '阿拉伯联合酋长国'  when 'A1PA6795UKMFR9' then '德国'\r\n                    when 'ARBP9OOSHTCHU' then '埃及' when 'A1RKKUPIHCS9HS' then '西班牙'  when 'A13V1IB3VIYZZH' then '法国' when 'A1F83G8C2ARO7P' then '英国'\r\n                    when 'A21TJRUUN4KGV' then '印度' when 'APJ6JRA9NG5V4' then '意大利'  when 'A1805IZSGTT6HS' then '荷兰'  when 'A1C3SOZRARQ6R3' then '波兰'\r\n                    when 'A17E79C6D8DWNP' then '沙特阿拉伯'  when 'A2NODRKZP88ZB9' then '瑞典'   when 'A33AVAJ2PDY3EV' then '土耳其' when 'A19VAU5U5O7RUS' then '新加坡'\r\n                    when 'A39IBJ37TRP1C6' then '澳大利亚'  when 'A1VC38T7YXB528' then '日本'  else '未知国家' end  ";

        /// <summary>
        /// Parameterless form: keeps the inherited tokenResponse and points its DBconnstr at
        /// MainDBConn, so every tenant query below runs against that connection string.
        /// </summary>
        public SystemBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Replaces the inherited token wholesale, so the caller's token supplies the connection
        /// string, CompanyID and UserID used by the Redis keys and queries.
        /// </summary>
        public SystemBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 转义嵌套在动态SQL字符串中的文本
        /// </summary>
        private static string EscapeDynamicSqlText(object value)
        {
            // The text ends up nested in two SQL literals, so each quote becomes four. For O'Neil
            // the batch holds O''''Neil; the outer literal turns that into O''Neil inside
            // @SqlCondition, and exec reads it as O'Neil. A null value throws on ToString.
            return value.ToString().Replace("'", "''''");
        }

        /// <summary>
        /// 转换为动态SQL中使用的数字
        /// </summary>
        private static string ToSqlNumber(object value)
        {
            // Every numeric value spliced into the dynamic SQL passes through here, so only digits
            // and a sign can reach the SQL text.
            int number;
            // Anything that is not an int comes back as "0": "20" gives "20", while null, "" or
            // "abc" give "0".
            return int.TryParse(value?.ToString(), out number) ? number.ToString() : "0";
        }

        /// <summary>
        /// 清理排序表达式中的非法字符
        /// </summary>
        private static string CleanSortExpression(string sort)
        {
            // Keeps letters, digits, underscore, dots, square brackets, commas and spaces and
            // drops everything else, so "a.OperDate desc" survives unchanged and "Name'--" becomes
            // "Name". Null gives "", which leaves a bare "order by" in the calling query.
            return Regex.Replace(sort ?? "", @"[^\w\.\[\], ]", "");
        }

        /// <summary>
        /// 将逗号分隔的值列表转换为IN子句参数
        /// </summary>
        private static string BuildInParameters(string values, string prefix, List<SqlParameter> parameters)
        {
            // Each comma-separated item gets its own numbered parameter in the caller's list. The
            // return value is the placeholder text for an IN clause. The values string must not be
            // null, since Split is called on it directly.
            var names = new List<string>();
            foreach (var item in values.Split(','))
            {
                // Names are numbered by position within this call, so callers that build two IN
                // lists into one parameter list must pass different prefixes to avoid duplicate
                // names.
                string name = "@" + prefix + names.Count;
                names.Add(name);
                // Surrounding spaces and single quotes are trimmed, so " 'A' ,B" yields the values
                // A and B under @p0 and @p1. An empty item such as the middle of "A,,B" still
                // becomes a parameter holding "".
                parameters.Add(new SqlParameter(name, item.Trim().Trim('\'')));
            }
            return string.Join(",", names);
        }

        /// <summary>
        /// 获取redis页面设置自定义列表项的数据
        /// </summary>
        public PageCustomColumnConfigResponse GetPageCustomColumnConfig(string pageid)
        {
            // One Redis hash per company and user; each page is a field of that hash, so the
            // settings of different pages stay separate while sharing a key.
            string redisKey = $"SystemManager:PageCustomColumnConfig:{tokenResponse.CompanyID}:{tokenResponse.UserID}";
            // A null pageid is read as the field "", matching the key used by the Set and Delete
            // methods.
            return redisHelper.HashGet<PageCustomColumnConfigResponse>(redisKey, (pageid ?? ""));
        }

        /// <summary>
        /// 设置页面自定义命名列表头的名称
        /// </summary>
        public void SetPageCustomColumnConfig(string pageid, string columnjson)
        {
            // Read-modify-write: an existing entry keeps its UserID, PageID and CreateDate and
            // only gets new ColumnJson and UpdateDate.
            var customColumn = GetPageCustomColumnConfig(pageid);
            if (customColumn != null)
            {
                customColumn.ColumnJson = columnjson;
                // Dates are stored as DateTime.Now.ToString(), so their text follows the server's
                // current culture.
                customColumn.UpdateDate = DateTime.Now.ToString();
                string redisKey = $"SystemManager:PageCustomColumnConfig:{tokenResponse.CompanyID}:{tokenResponse.UserID}";
                redisHelper.HashSet(redisKey, (pageid ?? ""), customColumn);
                return;
            }
            // First save for this page: both dates are set to the current time.
            PageCustomColumnConfigResponse model = new PageCustomColumnConfigResponse()
            {
                UserID = tokenResponse.UserID,
                PageID = pageid,
                ColumnJson = columnjson,
                CreateDate = DateTime.Now.ToString(),
                UpdateDate = DateTime.Now.ToString()
            };
            string redisKey2 = $"SystemManager:PageCustomColumnConfig:{tokenResponse.CompanyID}:{tokenResponse.UserID}";
            redisHelper.HashSet(redisKey2, (pageid ?? ""), model);
        }
        /// <summary>
        /// 删除页面自定义命名列表头的名称
        /// </summary>
        public bool DeletePageCustomColumnConfig(string pageid)
        {
            string redisKey = $"SystemManager:PageCustomColumnConfig:{tokenResponse.CompanyID}:{tokenResponse.UserID}";
            // Returns the HashDelete result, which is false when the page had no stored field.
            return redisHelper.HashDelete(redisKey, (pageid ?? ""));
        }


        /// <summary>
        /// 获取菜单列表
        /// </summary>
        public List<AuthSystemModuleResponse> GetAuthMenuList(int companyID)
        {
            // Returns every valid module that the company has enabled in SystemComanyModule, with
            // no per-user filtering; the per-user overload below narrows this list.
            BaseBLL<AuthSystemModuleResponse> baseBLL = new BaseBLL<AuthSystemModuleResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] parms = new SugarParameter[]
            {
                new SugarParameter("@ComanyID", companyID)
            };
            // The parameter name @ComanyID matches the column spelling ComanyID used in
            // SystemComanyModule.
            var sql = @"select b.ID,b.ModuleID,b.ModuleName,b.ModuleEName, b.PageUrl,b.ParentID,b.TopLevelModuleID,b.FunctionModule,b.SortID,b.ModuleType,b.SiteUrl,b.Icon  from SystemComanyModule  a inner join SystemModule b on b.ModuleID = a.ModuleID and b.IsValid = 1 where ComanyID =@ComanyID   ";
            return baseBLL.QueryDataTable(sql, parms).ToDataList<AuthSystemModuleResponse>();
        }

        /// <summary>
        /// Builds a user's menu from the company's full menu list. A module is kept if the user
        /// holds any privilege mapped to it, directly or through a role. The module's immediate
        /// parent is added too, so the tree has an entry to hang it under.
        /// </summary>
        public List<AuthSystemModuleResponse> GetAuthMenuList(int companyID, string userId)
        {
            BaseBLL<AuthSystemModuleResponse> baseBLL = new BaseBLL<AuthSystemModuleResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            List<AuthSystemModuleResponse> list = new List<AuthSystemModuleResponse>();

            SugarParameter[] parms = new SugarParameter[]
            {
                new SugarParameter("@UserID",  userId)
            };

            // Loaded once and scanned for every privileged module, so the cost grows with
            // privileges times company modules.
            var listAll = GetAuthMenuList(companyID);

            // Unions the user's direct privileges with the privilege codes of the user's roles,
            // then maps them to module IDs. The where on b.IsValid keeps only privileges that
            // resolve to a valid module, and distinct removes repeats.
            var sql1 = @" select distinct ModuleID  from (  select PrivilegeID as PrivilegeID from SystemUserPrivilege where UserID = @UserID  union  select b.PrivilegeCode From SystemRoleUser a  inner join SystemRolePrivilege b on a.RoleID = b.PRecordID where a.UserID = @UserID)  as a   left join SysytemModulePrivilege b on b.PrivilegeID = a.PrivilegeID   where b.IsValid = 1 ";
            List<AuthSystemModuleResponse> privileges = baseBLL.QueryDataTable(sql1.ToString(), parms).ToDataList<AuthSystemModuleResponse>();

            foreach (var menu in privileges)
            {
                foreach (var mainitem in listAll)
                {
                    // Trims IDs on the shared listAll items in place, so both the comparisons and
                    // the returned objects use trimmed ModuleID and ParentID values.
                    mainitem.ModuleID = mainitem.ModuleID.Trim();
                    mainitem.ParentID = StringHelper.NullToString(mainitem.ParentID).Trim();
                    if (menu.ModuleID.Trim() == mainitem.ModuleID.Trim())
                    {
                        // The Contains checks keep a module from being added twice when it is
                        // reached both directly and as a parent of another module.
                        if (!list.Contains(mainitem))
                        {
                            list.Add(mainitem);
                        }
                        if (!string.IsNullOrEmpty(mainitem.ParentID))
                        {
                            // Only the direct parent is looked up. A grandparent is added only if
                            // the user also holds a privilege on one of its own children.
                            var item = listAll.Find(f => StringHelper.NullToString(f.ModuleID).Trim() == mainitem.ParentID);

                            if (item != null)
                            {
                                item.ModuleID = item.ModuleID.Trim();
                                item.ParentID = StringHelper.NullToString(item.ParentID).Trim();
                                if (!list.Contains(item))
                                {
                                    list.Add(item);
                                }
                            }
                        }

                    }
                }
            }

            return list;
        }
        /// <summary>
        /// 获取报表-页面列配置
        /// </summary>
        public List<QUASATOR.Model.SystemPageColumnsSetup> GetSystemPageColumnsAll()
        {
            // Single global cache key, kept for one day. An empty result is not cached, so the
            // next call queries the database again.
            string redisKey = "SystemManager:SystemPageColumnsSetupAll";//缓存设置字段
            var list = redisHelper.StringGet<List<QUASATOR.Model.SystemPageColumnsSetup>>(redisKey);
            if (list == null || list.Count == 0)
            {
                BaseBLL<QUASATOR.Model.SystemPageColumnsSetup> baseBLL = new BaseBLL<QUASATOR.Model.SystemPageColumnsSetup>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                list = baseBLL.GetObjectList(u => u.IsValid == true);
                if (list.Count > 0)
                {
                    redisHelper.StringSet(redisKey, list, new TimeSpan(1, 0, 0, 0));
                }
            }
            return list;
        }
        /// <summary>
        /// 获取报表-页面列配置
        /// </summary>
        public List<PageColumnsSetup> GetCompanyPageColumnsSetupAll(int companyID)
        {
            List<PageColumnsSetup> list = null;
            // The key is per company, but the query itself has no company filter; it reads
            // whatever database tokenResponse.DBconnstr points to.
            string redisKey = "SystemManager:PageColumnsSetupAll:CompanyID:" + companyID.ToString();//缓存设置字段
            list = redisHelper.StringGet<List<PageColumnsSetup>>(redisKey);
            if (list == null || list.Count == 0)
            {
                BaseBLL<PageColumnsSetup> baseBLL = new BaseBLL<PageColumnsSetup>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                list = baseBLL.GetObjectList(u => u.IsEnabled == true);
                if (list.Count > 0)
                {
                    // Only a non-empty list is written, with a one-day expiry, so a company with
                    // no enabled setups re-queries on every call.
                    redisHelper.StringSet(redisKey, list, new TimeSpan(1, 0, 0, 0));
                }
            }
            return list;
        }
        /// <summary>
        /// 获取账号信息
        /// </summary>
        public List<SellerIDResponse> GetAllSellerID(bool isRegister, string userId)
        {
            BaseBLL<SellerIDResponse> baseBLL = new BaseBLL<SellerIDResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@UserID","%," + userId + ",%")
            };
            string sql = "";
            if (isRegister)
            {
                //有权限的都能查看所有账号
                sql = @" select SellerID,MarketplaceId,MarketplaceName from Amazon_Account where isvalid in('1','5') order by  SortNo, Inputdate";
            }
            else
            {
                // If SystemParameter has no IsSetAccountsPer row, the comparison is NULL and the
                // else branch runs, so every valid account is returned.
                sql = @" if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                sql += " begin select SellerID,MarketplaceId,MarketplaceName from Amazon_Account where isvalid in('1','5') and OpreationUser like @UserID order by SortNo,Inputdate end ";
                sql += @" else begin select SellerID,MarketplaceId,MarketplaceName from Amazon_Account where isvalid in('1','5') order by  SortNo,Inputdate end ";
            }
            return baseBLL.QueryDataTable(sql.ToString(), parameters).ToDataList<SellerIDResponse>();
        }


        /// <summary>
        /// 获取首页账号信息
        /// </summary>
        public List<HomePageShopResponse> GetHomePageShop(bool isRegister, string userId)
        {
            // Same visibility rules as GetAllSellerID, plus the advertising ProfileId and the
            // country sort order used by the home page.
            BaseBLL<HomePageShopResponse> baseBLL = new BaseBLL<HomePageShopResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@UserID","%," + userId + ",%")
            };
            string sql = "";
            if (isRegister)
            {
                //有权限的都能查看所有账号
                sql = @"  select a.SellerID,a.MarketplaceId,a.MarketPlaceName,b.ProfileId,c.Sort as CurrencySort from Amazon_Account a  left join Amazon_AdAccount b on a.MerchantId = b.MerchantId and a.MarketplaceId = b.MarketplaceId and b.IsValid = 1 left join CodeDeclaredCountry c on a.MarketplaceId=c.MarketplaceId 
 where a.isvalid in('1', '5') order by  a.SortNo, a.Inputdate";
            }
            else
            {
                sql = @" if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                sql += " begin  select a.SellerID,a.MarketplaceId,a.MarketPlaceName,b.ProfileId,c.Sort as CurrencySort from Amazon_Account a left join Amazon_AdAccount b on a.MerchantId = b.MerchantId and a.MarketplaceId = b.MarketplaceId and b.IsValid = 1 left join CodeDeclaredCountry c on a.MarketplaceId=c.MarketplaceId where a.isvalid in('1', '5') and a.OpreationUser like @UserID order by a.SortNo,a.Inputdate end ";
                sql += @" else begin  select a.SellerID,a.MarketplaceId,a.MarketPlaceName,b.ProfileId,c.Sort as CurrencySort from Amazon_Account a left join Amazon_AdAccount b on a.MerchantId=b.MerchantId and a.MarketplaceId=b.MarketplaceId and b.IsValid=1 left join CodeDeclaredCountry c on a.MarketplaceId=c.MarketplaceId where a.isvalid in('1','5') order by  a.SortNo, a.Inputdate end ";
            }
            return baseBLL.QueryDataTable(sql.ToString(), parameters).ToDataList<HomePageShopResponse>();
        }


        /// <summary>
        /// DataTable form of GetAllSellerID that returns only SellerID and runs through
        /// UserDbHelperSQL with plain SqlParameter objects.
        /// </summary>
        public DataTable GetDtAllSellerID(bool isRegister, string userId)
        {
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@UserID","%," + userId + ",%")
            };
            string sql = "";
            if (isRegister)
            {
                //有权限的都能查看所有账号
                sql = @" select SellerID from Amazon_Account where isvalid in('1','5') order by  SortNo, Inputdate";
            }
            else
            {
                sql = @" if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                sql += " begin select SellerID from Amazon_Account where isvalid in('1','5') and OpreationUser like @UserID order by SortNo,Inputdate end ";
                sql += @" else begin select SellerID from Amazon_Account where isvalid in('1','5') order by  SortNo,Inputdate end ";
            }
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql.ToString(), parameters).Tables[0];
        }
        /// <summary>
        /// 获取全部账号
        /// </summary>
        public DataTable GetAllAccount()
        {
            StringBuilder sbSql = new StringBuilder();
            // Unlike the permission-aware lists, this one includes only IsValid '1' accounts and
            // ignores the user's account restrictions.
            sbSql.Append("select SellerID,MerchantId from Amazon_Account where IsValid='1' order by SortNo, Inputdate ");
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sbSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 根据SellerID获取账号信息
        /// </summary>
        public DataTable GetAccountBySellerID(string sellerID)
        {
            try
            {
                // Top 1 with no order by and no validity filter: if a SellerID appears more than
                // once, which row comes back is not fixed.
                string sql = "select top 1 *  from Amazon_Account where SellerID=@SellerID";
                SqlParameter[] parameters = new SqlParameter[]
                {
                    new SqlParameter("@SellerID",sellerID)
                };
                return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr),sql,parameters).Tables[0];
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a new Exception carrying only the message text,
                // without the original as an inner exception.
                throw new Exception("获取SellerID发错异常：" + ex.Message);
            }
        }
        /// <summary>
        /// 获取国家
        /// </summary>
        public List<SellerIDResponse> GetAllCounrty(bool isRegister, string userId)
        {
            // Returns one row per marketplace the user may see, with a country name from
            // CountryNameSql, following the same visibility branches as GetAllSellerID.
            BaseBLL<SellerIDResponse> baseBLL = new BaseBLL<SellerIDResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@UserID","%," + userId + ",%")
            };
            string sql = "";
            if (isRegister)
            {
                //有权限的都能查看所有账号
                sql = @" select MarketplaceId," + CountryNameSql + @" CountryName
                    from Amazon_Account where isvalid in('1','5') group by MarketplaceId order by  min(SortNo), min(Inputdate)";
            }
            else
            {
                sql = @" if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                sql += " begin select  MarketplaceId," + CountryNameSql + @" CountryName
                    from Amazon_Account where isvalid in('1','5') and OpreationUser like @UserID group by MarketplaceId order by min(SortNo),min(Inputdate) end ";
                sql += @" else begin select  MarketplaceId," + CountryNameSql + @" CountryName
                      from Amazon_Account where isvalid in('1','5') group by MarketplaceId order by  min(SortNo),min(Inputdate) end ";
            }
            return baseBLL.QueryDataTable(sql.ToString(), parameters).ToDataList<SellerIDResponse>();
        }
        /// <summary>
        /// 获取账户币种和人民币
        /// </summary>
        public List<DataValueDto> GetAllCurrencyBySellerIDWithRMB(bool IsMustContainRMB = true)
        {
            // Lists each distinct currency of the visible accounts, optionally adding RMB at the
            // end of the list.
            BaseBLL<DataValueDto> baseBLL = new BaseBLL<DataValueDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] parameters = new SugarParameter[] { };
            string sql = "";
            // The inner query maps each account through CurrencySql. Unmapped marketplaces yield
            // '' and are filtered out, and group by removes duplicates, so two amazon.de and one
            // amazon.fr account give a single EUR.
            sql = "select currency Value from \r\n            (select SellerID," + CurrencySql + " currency  from Amazon_Account where isvalid in('1','5') ) a where currency!='' group by currency ";
            var dt = baseBLL.QueryDataTable(sql.ToString(), parameters);
            var listCurrencys = dt.ToDataList<DataValueDto>();
            if (IsMustContainRMB)
            {
                // RMB is appended last, and only when IsMustContainRMB is true and the query did
                // not already return it.
                if (!listCurrencys.Exists(x => x.Value == "RMB"))
                {
                    listCurrencys.Add(new DataValueDto() { Value = "RMB" });
                }
            }
            return listCurrencys;
        }
        /// <summary>
        /// 获取账户及币种
        /// </summary>
        public List<DataValueDto> GetAllSellerIDWithCurrency()
        {
            BaseBLL<DataValueDto> baseBLL = new BaseBLL<DataValueDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] parameters = new SugarParameter[] { };
            string sql = "";
            // Returns one pair per valid account: Name is the SellerID and Value its CurrencySql
            // code, which is '' for an unmapped marketplace.
            sql = " select SellerID Name," + CurrencySql + " Value  from Amazon_Account where isvalid in('1','5') order by SortNo, Inputdate";
            return baseBLL.QueryDataTable(sql.ToString(), parameters).ToDataList<DataValueDto>();
        }

        /// <summary>
        /// 获取仓库
        /// </summary>
        public List<WarehouseResponse> GetAllWarehouse()
        {
            BaseBLL<WarehouseResponse> baseBLL = new BaseBLL<WarehouseResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Only valid stores, ordered by SortID and then by name.
            string sql = @" select Code,[Name] from CodeStore where IsValid='1' order by SortID asc,[Name] asc ";
            return baseBLL.QueryDataTable(sql.ToString()).ToDataList<WarehouseResponse>();
        }

        /// <summary>
        /// 获取国家
        /// </summary>
        public List<CountryResponse> GetAllCountry()
        {
            BaseBLL<CountryResponse> baseBLL = new BaseBLL<CountryResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Every valid country in CodeDeclaredCountry, whether or not any account sells there;
            // GetAllCountryV2 narrows this list.
            string sql = @" select * from CodeDeclaredCountry where IsValid = 1 order by Sort ";
            return baseBLL.QueryDataTable(sql.ToString()).ToDataList<CountryResponse>();
        }

        public List<CountryResponse> GetAllCountryV2()
        {
            BaseBLL<CountryResponse> baseBLL = new BaseBLL<CountryResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Keeps only countries that have at least one account with status '1' or '5' on the
            // same MarketplaceId, in country Sort order.
            string sql = @" select * from CodeDeclaredCountry a where a.IsValid = 1
and exists ( select * from Amazon_Account where isvalid in('1','5') and MarketplaceId=a.MarketplaceId )
 order by a.Sort";
            return baseBLL.QueryDataTable(sql.ToString()).ToDataList<CountryResponse>();
        }

        /// <summary>
        /// 获取共享仓账号
        /// </summary>
        public List<DataValueDto> GetSharedWarehouse(bool isRegister, string userId)
        {
            // Lists merchants that have a shared FBA store name. Value is MerchantId and Name is
            // FBAStoreAnother, with the same visibility branches as GetAllSellerID.
            BaseBLL<DataValueDto> baseBLL = new BaseBLL<DataValueDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@UserID","%," + userId + ",%")
            };
            string sql = "";
            if (isRegister)
            {
                //有权限的都能查看所有账号
                sql = @" select MerchantId as Value,isnull(FBAStoreAnother,merchantid) Name from Amazon_Account where isvalid in('1','5') AND FBAStoreAnother IS NOT NULL group by MerchantId,FBAStoreAnother order by  FBAStoreAnother";
            }
            else
            {
                sql = @" if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                sql += " begin select MerchantId as Value,isnull(FBAStoreAnother,merchantid) Name from Amazon_Account where isvalid in('1','5') AND FBAStoreAnother IS NOT NULL and OpreationUser like @UserID group by MerchantId,FBAStoreAnother order by FBAStoreAnother end ";
                sql += @" else begin select MerchantId as Value,isnull(FBAStoreAnother,merchantid) Name from Amazon_Account where isvalid in('1','5') AND FBAStoreAnother IS NOT NULL group by MerchantId,FBAStoreAnother order by  FBAStoreAnother end ";
            }
            return baseBLL.QueryDataTable(sql.ToString(), parameters).ToDataList<DataValueDto>();
        }

        /// <summary>
        /// 获取供应商
        /// </summary>
        public List<VendorResponse> GetAllVendor()
        {
            BaseBLL<VendorResponse> baseBLL = new BaseBLL<VendorResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(@"select VendorID,Name from BizVendor where IsValid='1'");
            return baseBLL.QueryDataTable(sbSql.ToString()).ToDataList<VendorResponse>();
        }
        /// <summary>
        /// 获取物流公司
        /// </summary>
        public List<CarrierResponse> GetAllCarrier()
        {
            //查询所有物流公司
            BaseBLL<CarrierResponse> baseBLL = new BaseBLL<CarrierResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = @" select CarrierCode Code,CarrierName Name from FBAShipmentCarrier where isvalid='1' order by id ";
            return baseBLL.QueryDataTable(sql.ToString()).ToDataList<CarrierResponse>();
        }
        /// <summary>
        /// 获取所有发运方式
        /// </summary>
        public List<ShippingModeResponse> GetAllShippingMode(string SellerID, string UserID, bool IsRegister)
        {

            // Both parameters are always bound; the SQL text chosen below uses @SellerID or
            // @UserID or neither.
            List<ShippingModeResponse> list = new List<ShippingModeResponse>();

            BaseBLL<ShippingModeResponse> baseBLL = new BaseBLL<ShippingModeResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            //查询所有发运
            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@SellerID",SellerID),
                new SugarParameter("@UserID","%," + UserID + ",%")
            };
            // With a SellerID, only that seller's forecast rows are read, ordered by ArrivalDays.
            string sql = "select * from Amazon_SMReplenishmentForecast where SellerID=@SellerID order by ArrivalDays \n";

            // With no SellerID, distinct method and days pairs are gathered across accounts. This
            // path counts only isvalid '1' accounts, not '5', and applies the user's account
            // restrictions when they are on.
            if (string.IsNullOrEmpty(SellerID))
            {
                if (IsRegister)
                {
                    sql = @"select ShippingMethod,ArrivalDays from Amazon_SMReplenishmentForecast where SellerID in(select SellerID from Amazon_Account where isvalid in('1')) group by ShippingMethod,ArrivalDays order by ArrivalDays";
                }
                else
                {
                    sql = @" if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                    sql += @" begin select ShippingMethod,ArrivalDays from Amazon_SMReplenishmentForecast where SellerID in(select SellerID from Amazon_Account where isvalid in('1') and OpreationUser like @UserID ) group by ShippingMethod,ArrivalDays order by ArrivalDays end ";
                    sql += " else begin select ShippingMethod,ArrivalDays from Amazon_SMReplenishmentForecast where SellerID in(select SellerID from Amazon_Account where isvalid in('1') ) group by ShippingMethod,ArrivalDays order by ArrivalDays end ";
                }
            }

            var dt = baseBLL.QueryDataTable(sql.ToString(), parameters);
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    ShippingModeResponse entity = new ShippingModeResponse();
                    // The display name appends the arrival days to the method, so Air with
                    // ArrivalDays 7 becomes "Air(7天)", and the Code stays Air.
                    entity.Name = dr["ShippingMethod"].ToString().Trim() + "(" + dr["ArrivalDays"].ToString().Trim() + "天)";
                    entity.Code = dr["ShippingMethod"].ToString().Trim();
                    list.Add(entity);
                }
            }
            else
            {
                // When nothing is configured, five built-in modes with fixed day counts are
                // returned, so callers always get a non-empty list.
                list.Add(new ShippingModeResponse()
                {
                    Name = "空派极速(4天)",
                    Code = "空派极速"
                });
                list.Add(new ShippingModeResponse()
                {
                    Name = "空派正常(10天)",
                    Code = "空派正常"
                });
                list.Add(new ShippingModeResponse()
                {
                    Name = "海派极速(20天)",
                    Code = "海派极速"
                });
                list.Add(new ShippingModeResponse()
                {
                    Name = "海派正常(30天)",
                    Code = "海派正常"
                });
                list.Add(new ShippingModeResponse()
                {
                    Name = "海卡(40天)",
                    Code = "海卡"
                });
            }
            return list;
        }

        /// <summary>
        /// 获取微信已绑定的账户
        /// </summary>
        public List<WeChatUserResponse> GetAllBindWechatUser(int CompanyID)
        {
            BaseBLL<WeChatUserResponse> baseBLL = new BaseBLL<WeChatUserResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Users of the company whose UnionID is set and non-empty. CompanyID is an int, so its
            // text is only digits.
            string sql = " select a.UserID,a.UserName from SystemUser a where ISNULL(a.UnionID,'')!='' and a.CompanyID = " + CompanyID.ToString();
            return baseBLL.QueryDataTable(sql.ToString()).ToDataList<WeChatUserResponse>();
        }

        /// <summary>
        /// 获取币种
        /// </summary>
        public List<CurrencyResponse> GetAllCurrency()
        {
            BaseBLL<CurrencyResponse> baseBLL = new BaseBLL<CurrencyResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Valid currencies as code/name pairs, ordered by English name.
            string sql = @" select Code ,EName Name from CodeCurrency  where IsValid='1' order by EName asc ";
            return baseBLL.QueryDataTable(sql.ToString()).ToDataList<CurrencyResponse>();
        }

        /// <summary>
        /// 获取币种
        /// </summary>
        public List<CodeCurrency> GetCodeCurrencyList()
        {
            BaseBLL<CodeCurrency> baseBLL = new BaseBLL<CodeCurrency>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Full valid currency rows, including Rate and ConvertRate, with no ordering.
            string sql = @"select Code ,EName,CName,Rate,ConvertRate from CodeCurrency  where IsValid='1' ";
            return baseBLL.QueryDataTable(sql.ToString()).ToDataList<CodeCurrency>();
        }

        /// <summary>
        /// 根据账号获取账号信息
        /// </summary>
        public Amazon_Account GetAccountInfoBySellerID(string SellerID)
        {
            // Loads one account with status '1' or '5' and prepares its credentials for API calls,
            // or returns null when none matches.
            BaseBLL<Amazon_Account> baseBLL = new BaseBLL<Amazon_Account>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@SellerID",SellerID),
          };
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("select * from Amazon_Account where IsValid in('1','5') and SellerID=@SellerID ");
            DataTable dt = baseBLL.QueryDataTable(sbSql.ToString(), parameters);
            if (dt != null && dt.Rows.Count > 0)
            {
                Amazon_Account account = DataTableEntityConvert<Amazon_Account>.FillModel(dt.Rows[0]);
                // AuthType "2" accounts store SecretAccessKey DES-encrypted under the ScretKey
                // setting, so it is decrypted in place on the returned object.
                if (account.AuthType == "2")
                {
                    account.SecretAccessKey = DefaultFunction.DESDecrypt(account.SecretAccessKey, SettingConfigHelper.GetSettingConfig("ScretKey"));
                }
                else
                {
                    // For any other AuthType, the stored SecretAccessKey value is also exposed as
                    // MWSAuthToken and SecretAccessKey itself is left as read.
                    account.MWSAuthToken = account.SecretAccessKey;
                }
                return account;
            }

            return null;
        }

        /// <summary>
        /// 根据站点名称获得该站点所用的货币
        /// </summary>
        /// <param name="marketPalceName">站点名称</param>
        /// <param name="curInfo">返回该站点所在地区</param>
        /// <returns>货币名称</returns>
        public static string GetCurencyByMarketPalceName(string marketPalceName, ref CultureInfo curInfo)
        {
            // Static lookup from a marketplace domain to a currency code and a culture for
            // formatting amounts. Input is trimmed and lower-cased, so " Amazon.DE " gives EUR
            // with de-DE. An unknown domain throws, and a null name throws on Trim.
            string strCurencyName = string.Empty;

            switch (marketPalceName.Trim().ToLower())
            {
                case "amazon.com":
                    strCurencyName = "USD";
                    // The culture is built with useUserOverride set to true. It is written to
                    // curInfo only when a domain matches; on the throw path the caller's value is
                    // left unchanged.
                    curInfo = new CultureInfo("en-US", true);
                    break;
                case "amazon.ca":
                    strCurencyName = "CAD";
                    // amazon.ca returns CAD but formats with the en-US culture.
                    curInfo = new CultureInfo("en-US", true);
                    break;
                case "amazon.co.uk":
                    strCurencyName = "GBP";
                    curInfo = new CultureInfo("en-GB", true);
                    break;
                // Unlike CurrencySql, this switch also covers amazon.cn and amazon.com.cn (RMB),
                // amazon.com.tr and amazon.eg.
                case "amazon.cn":
                case "amazon.com.cn":
                    strCurencyName = "RMB";
                    curInfo = new CultureInfo("zh-CN", true);
                    break;
                case "amazon.jp":
                case "amazon.co.jp":
                    strCurencyName = "JPY";
                    curInfo = new CultureInfo("ja-JP", true);
                    break;
                case "amazon.de":
                    strCurencyName = "EUR";
                    curInfo = new CultureInfo("de-DE", true);
                    break;
                case "amazon.es":
                    strCurencyName = "EUR";
                    curInfo = new CultureInfo("es-ES", true);
                    break;
                case "amazon.fr":
                    strCurencyName = "EUR";
                    curInfo = new CultureInfo("fr-FR", true);
                    break;
                case "amazon.it":
                    strCurencyName = "EUR";
                    curInfo = new CultureInfo("it-IT", true);
                    break;
                case "amazon.in":
                    strCurencyName = "INR";
                    curInfo = new CultureInfo("hi-IN", true);
                    break;
                case "amazon.com.mx":
                    strCurencyName = "MXN";
                    curInfo = new CultureInfo("es-MX", true);
                    break;
                case "amazon.com.au":
                    strCurencyName = "AUD";
                    curInfo = new CultureInfo("en-AU", true);
                    break;
                case "amazon.nl":
                    strCurencyName = "EUR";
                    curInfo = new CultureInfo("nl-NL", true);
                    break;
                case "amazon.sg":
                    strCurencyName = "SGD";
                    curInfo = new CultureInfo("zh-SG", true);
                    break;
                case "amazon.ae":
                    strCurencyName = "AED";
                    curInfo = new CultureInfo("ar-AE", true);
                    break;
                case "amazon.se":
                    strCurencyName = "SEK";
                    curInfo = new CultureInfo("sv-SE", true);
                    break;
                case "amazon.sa":
                    strCurencyName = "SAR";
                    curInfo = new CultureInfo("ar-SA", true);
                    break;
                case "amazon.pl":
                    strCurencyName = "PLN";
                    curInfo = new CultureInfo("pl-PL", true);
                    break;
                case "amazon.com.br":
                    strCurencyName = "BRL";
                    curInfo = new CultureInfo("pt-BR", true);
                    break;
                case "amazon.com.tr":
                    strCurencyName = "TRY";
                    curInfo = new CultureInfo("tr-TR", true);
                    break;
                case "amazon.eg":
                    strCurencyName = "EGP";
                    curInfo = new CultureInfo("ar-EG", true);
                    break;
                default:
                    throw new Exception("未知站点错误!");
            }

            return strCurencyName;

        }

        /// <summary>
        /// 获取账号信息
        /// </summary>
        public List<Amazon_Account> GetAccountInfoList()
        {
            BaseBLL<Amazon_Account> baseBLL = new BaseBLL<Amazon_Account>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            StringBuilder sbSql = new StringBuilder();
            // All accounts regardless of IsValid, with only SellerID and MarketplaceName filled in
            // the returned models.
            sbSql.Append(" select SellerID,MarketplaceName from Amazon_Account \n");
            return baseBLL.QueryDataTable(sbSql.ToString()).ToDataList<Amazon_Account>();
        }
        /// <summary>
        /// 获取重新拥有某权限的用户(从自定义权限及角色权限中查询)
        /// </summary>
        public List<SalesManResponse> GetUserByPrivilegeID(int companyID, string privilegeID)
        {
            // Users holding a privilege directly or through a role, plus every IsRegister='1' user
            // of the company; the outer filter then keeps valid users of that company, sorted by
            // name.
            BaseBLL<SalesManResponse> baseBLL = new BaseBLL<SalesManResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@CompanyID",companyID),
                new SugarParameter("@PrivilegeID",privilegeID)
            };
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select UserID,UserName from SystemUser \n");
            sbSql.Append(" where UserID in( \n");
            sbSql.Append(" select UserID from SystemUserPrivilege where PrivilegeID=@PrivilegeID \n");
            // Registered users are included unconditionally, so they appear even without any
            // privilege rows.
            sbSql.Append(" union select UserID from SystemUser where CompanyID=@CompanyID and IsRegister='1' \n");
            sbSql.Append(@"union
                             select distinct a.UserID From SystemRoleUser a inner join SystemRolePrivilege b on a.RoleID=b.PRecordID
                            where b.PrivilegeCode=@PrivilegeID ");
            sbSql.Append(" ) and IsValid='1' and CompanyID=@CompanyID \n");
            sbSql.Append(" order by UserName \n");
            return baseBLL.QueryDataTable(sbSql.ToString(), parameters).ToDataList<SalesManResponse>();
        }

        /// <summary>
        /// 获取公司所有人
        /// </summary>
        public List<SalesManResponse> GetAllUserByCompanyID(int companyID)
        {
            // Every valid user of the company, ordered by name, as ID/name pairs.
            BaseBLL<SalesManResponse> baseBLL = new BaseBLL<SalesManResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@CompanyID",companyID)
            };
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" select UserID,UserName from SystemUser \n");
            sbSql.Append(" where CompanyID = @CompanyID and IsValid ='1' \n");
            sbSql.Append(" order by UserName \n");
            return baseBLL.QueryDataTable(sbSql.ToString(), parameters).ToDataList<SalesManResponse>();
        }


        /// <summary>
        /// 获取用户权限列表
        /// </summary>
        public List<AuthSystemUserPrivilegeResponse> GetAuthUserPrivilegeList(int companyID, bool isRegister, string userId)
        {
            // Returns every valid privilege of the company's enabled modules, with IsAuth set to 1
            // when the user holds it directly or through a role and 0 otherwise.
            BaseBLL<AuthSystemUserPrivilegeResponse> baseBLL = new BaseBLL<AuthSystemUserPrivilegeResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string sql = @"select a.*,case when b.PrivilegeID is null then 0 else 1  end as IsAuth from SysytemModulePrivilege a
            left join (select * from (
            select UserID,PrivilegeID from SystemUserPrivilege
            where UserID=@UserID
             union
            select distinct a.UserID,b.PrivilegeCode From SystemRoleUser a inner join SystemRolePrivilege b on a.RoleID=b.PRecordID
                                         where a.UserID=@UserID)a) b on a.PrivilegeID=b.PrivilegeID
            inner join SystemComanyModule m on a.ModuleID=m.ModuleID and ComanyID=@CompanyID
            where IsValid=1 ";
            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@UserID", userId),
                new SugarParameter("@CompanyID",companyID)
            };

            List<AuthSystemUserPrivilegeResponse> response = baseBLL.QueryDataTable(sql.ToString(), parameters).ToDataList<AuthSystemUserPrivilegeResponse>();
            // Registered users are treated as holding every privilege, so IsAuth is forced to true
            // on all rows after the query.
            if (isRegister)
            {
                response.ForEach(f =>
                {
                    f.IsAuth = true;
                });
            }
            return response;
        }

        /// <summary>
        /// 获取角色列表
        /// </summary>
        public List<SystemRole> GetRoleList(int companyID, int pageindex, int pageSize, ref int totalcount)
        {
            BaseBLL<SystemRole> baseBLL = new BaseBLL<SystemRole>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // A pageindex of -1 returns all valid roles of the company unpaged and leaves
            // totalcount untouched; any other value is passed to the paging query.
            if (pageindex != -1)
            {
                return baseBLL.GetObjectListByPage(u => u.Isvalid == "1" && u.CompanyID == companyID, pageSize, pageindex, ref totalcount);
            }
            return baseBLL.GetObjectList(u => u.Isvalid == "1" && u.CompanyID == companyID);
        }

        /// <summary>
        /// 获取角色用户列表
        /// </summary>
        public DataListResponse<SystemUserResponse> GetRoleUserList(IDictionary<string, object> transferParams)
        {
            // Paged role list. The required keys are RoleName, CompanyID, PageSize and PageIndex,
            // and a missing key throws KeyNotFoundException. The first result set is the page and
            // the second holds the total.
            DataListResponse<SystemUserResponse> response = new DataListResponse<SystemUserResponse>();
            BaseBLL<SystemUserResponse> baseBLL = new BaseBLL<SystemUserResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Quotes are doubled because this template is pasted inside the T-SQL string literal
            // assigned to @ExecSql; {0} takes the top clause and {1} the selected columns.
            string strSql = @"select {0} {1} from SystemRole where IsValid=''1''";
            string selectColumn = @" * ";
            string orderby = " order by InputDate desc";
            StringBuilder sbSql = new StringBuilder();
            // Suppressing row counts keeps the DataSet limited to the result sets produced by
            // exec.
            sbSql.Append("set nocount on\n");
            //执行动态SQL条件为空
            sbSql.Append("declare @ExecSql varchar(4000)\n");
            //动态SQL条件初始化
            sbSql.Append("declare @SqlCondition varchar(1000)\n");
            // Both variables start as '' because NULL concatenated in T-SQL would make the whole
            // statement NULL.
            sbSql.Append("set @ExecSql = ''  --初始化\n");
            sbSql.Append("set @SqlCondition = ''  --初始化\n");
            try
            {
                //拼接查询条件
                if (transferParams["RoleName"].ToString() != "")
                {
                    // The role name filter uses LIKE with wildcards on both sides;
                    // EscapeDynamicSqlText handles the two quote levels.
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and RoleName like ''%" + EscapeDynamicSqlText(transferParams["RoleName"]) + "%'''\n");
                }
                // The company filter is always applied, and a non-numeric CompanyID becomes 0,
                // which matches no company ID other than 0.
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and CompanyID = " + ToSqlNumber(transferParams["CompanyID"]) + "'\n");
                // The top count is concatenated with str(), so the executed text starts with
                // select top <PageSize> * from SystemRole.
                sbSql.Append("set @ExecSql = '" + string.Format(strSql, string.Format("top ' + str(" + ToSqlNumber(transferParams["PageSize"]) + ") + '"), selectColumn) + "'\n");
                // PageIndex is compared as text, so only the exact string "1" takes the simple
                // first-page path.
                if (transferParams["PageIndex"].ToString() == "1")
                {
                    sbSql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderby + "'\n");
                }
                else
                {
                    // Later pages exclude the RecordIDs of all earlier pages. For PageIndex 3 and
                    // PageSize 20, the top 40 IDs in the same order are excluded and the next top
                    // 20 are taken. A PageIndex of "01" lands here with 0 excluded and returns
                    // page 1.
                    sbSql.Append("set @ExecSql = @ExecSql + ' and RecordID not in (" + string.Format(strSql, string.Format("top ' + str((" + ToSqlNumber(transferParams["PageIndex"]) + " - 1) * " + ToSqlNumber(transferParams["PageSize"]) + ") + '"), "RecordID") + "' + @SqlCondition + '" + orderby + ")' + @SqlCondition + '" + orderby + "'\n");
                }
                // Appends a count query with the same condition, which becomes the second result
                // set of the single exec.
                sbSql.Append("set @ExecSql = @ExecSql + ' " + string.Format(strSql, "", "count(*)") + "' + @SqlCondition\n");
                sbSql.Append("exec(@ExecSql)\n");
                DataSet ds = baseBLL.GetDataSetAll(sbSql.ToString());
                response.List = ds.Tables[0].ToDataList<SystemUserResponse>();
                // The count column has no name, so the DataSet names it Column1; the lookup here
                // depends on that default naming.
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 删除角色
        /// </summary>
        public bool DelRole(int companyID, string roleId)
        {
            try
            {
                BaseBLL<SystemRole> baseBLL = new BaseBLL<SystemRole>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                // Deletes only the role row, matched on both the role ID and the company; the
                // role's privilege and user links are removed by DelRolePrivilege and DelRoleUser.
                return baseBLL.DeleteObject(u => u.RecordID == roleId && u.CompanyID == companyID) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 删除角色权限表
        /// </summary>
        public bool DelRolePrivilege(string roleId)
        {
            try
            {
                BaseBLL<SystemRolePrivilege> baseBLL = new BaseBLL<SystemRolePrivilege>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                // Removes every privilege link of the role; returns false when the role had none.
                return baseBLL.DeleteObject(u => u.PRecordID == roleId) > 0 ? true : false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 删除角色用户表
        /// </summary>
        public bool DelRoleUser(string roleId)
        {
            try
            {
                BaseBLL<SystemRoleUser> baseBLL = new BaseBLL<SystemRoleUser>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                // The affected user IDs are read before the delete, because afterwards no rows
                // would point to them.
                var userIDs = baseBLL.GetObjectList(u => u.RoleID == roleId).Select(u => u.UserID).ToList();
                var result = baseBLL.DeleteObject(u => u.RoleID == roleId) > 0 ? true : false;
                // Cached session data is cleared only when rows were actually deleted, so a role
                // with no users touches nothing in Redis.
                if (result)
                {
                    foreach (var userId in userIDs)
                    {
                        // For each user, three entries go: the key named by the bare user ID, the
                        // token stored under Web:Token:<token>, and the relation key that held
                        // that token.
                        redisHelper.KeyDelete(userId);
                        string userRelationTokenKey = "Web:Token:UserRelationToken:" + userId;
                        string userToken = redisHelper.StringGet<string>(userRelationTokenKey);
                        // The relation key may be absent, in which case there is no token entry to
                        // drop.
                        if (userToken.IsNotNull())
                        {
                            redisHelper.KeyDelete("Web:Token:" + userToken);
                        }
                        redisHelper.KeyDelete(userRelationTokenKey);
                    }
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 是否有此权限
        /// </summary>
        public bool ExistRoleUser(string roleId)
        {
            BaseBLL<SystemRoleUser> baseBLL = new BaseBLL<SystemRoleUser>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // True as soon as any user is assigned to the role.
            if (baseBLL.GetObject(u => u.RoleID == roleId) == null)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取用户列表
        /// </summary>
        public List<SystemUser> GetUserList(int companyID, int pageindex, int pageSize, ref int totalcount)
        {
            BaseBLL<SystemUser> baseBLL = new BaseBLL<SystemUser>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Lambda-based paging of the company's valid users, with the total written to
            // totalcount.
            return baseBLL.GetObjectListByPage(u => u.IsValid == "1" && u.CompanyID == companyID, pageSize, pageindex, ref totalcount);
        }
        /// <summary>
        /// 请选择用户列表
        /// </summary>
        public DataListResponse<SystemUserResponse> GetUserList(IDictionary<string, object> transferParams)
        {
            // Paged user search built like GetRoleUserList. The required keys are UserName,
            // UserID, DeptName, CompanyID, PageSize and PageIndex; DataSort and Role are optional.
            DataListResponse<SystemUserResponse> response = new DataListResponse<SystemUserResponse> { };

            BaseBLL<SystemUserResponse> baseBLL = new BaseBLL<SystemUserResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string strSql = @"select {0} {1} from SystemUser c where IsValid=''1''";
            string selectColumn = @" * ";
            // Builds RoleNames from the user's valid roles by joining them with " , " via for xml
            // path, then stuff cuts the first three characters. Roles A and B give " , A , B",
            // which becomes "A , B".
            selectColumn += @"  ,stuff((select '' , '' + RoleName from SystemRoleUser a inner join SystemRole b on a.RoleID=b.RecordID where b.Isvalid=''1'' and a.UserID=c.UserID for xml path('''')), 1, 3, '''') as RoleNames ";
            string orderby = " order by InputDate desc";
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("set nocount on\n");
            //执行动态SQL条件为空
            sbSql.Append("declare @ExecSql varchar(4000)\n");
            //动态SQL条件初始化
            sbSql.Append("declare @SqlCondition varchar(1000)\n");
            sbSql.Append("set @ExecSql = ''  --初始化\n");
            sbSql.Append("set @SqlCondition = ''  --初始化\n");
            try
            {
                if (transferParams.ContainsKey("DataSort") && transferParams["DataSort"] != null && transferParams["DataSort"].ToString() != "")
                {
                    // A caller-supplied sort replaces the default InputDate order after
                    // CleanSortExpression strips characters outside the allowed set.
                    orderby = " order by  " + CleanSortExpression(transferParams["DataSort"].ToString());
                }
                //拼接查询条件
                if (transferParams["UserName"].ToString() != "")
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and UserName like ''%" + EscapeDynamicSqlText(transferParams["UserName"]) + "%'''\n");
                }
                if (transferParams["UserID"].ToString() != "")
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and UserID like ''%" + EscapeDynamicSqlText(transferParams["UserID"]) + "%'''\n");
                }
                if (transferParams["DeptName"].ToString() != "")
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and DeptName like ''%" + EscapeDynamicSqlText(transferParams["DeptName"]) + "%'''\n");
                }
                if (transferParams.ContainsKey("Role") && transferParams["Role"].ToString().Trim() != "")
                {
                    // The Role filter takes a single role name and matches it exactly, through the
                    // users assigned to a role of that name.
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and UserID in( select a.UserID from SystemRoleUser a inner join SystemRole b on a.RoleID=b.RecordID where b.RoleName in(''" + EscapeDynamicSqlText(transferParams["Role"].ToString().Trim()) + "'')) '\n");
                }
                sbSql.Append("set @SqlCondition = @SqlCondition + ' and CompanyID = " + ToSqlNumber(transferParams["CompanyID"]) + "'\n");
                sbSql.Append("set @ExecSql = '" + string.Format(strSql, string.Format("top ' + str(" + ToSqlNumber(transferParams["PageSize"]) + ") + '"), selectColumn) + "'\n");
                if (transferParams["PageIndex"].ToString() == "1")
                {
                    sbSql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderby + "'\n");
                }
                else
                {
                    // Uses the same exclusion paging as roles, on the user table's RecordID. The
                    // exclusion subquery selects from SystemUser c, so the conditions apply to
                    // that copy too.
                    sbSql.Append("set @ExecSql = @ExecSql + ' and RecordID not in (" + string.Format(strSql, string.Format("top ' + str((" + ToSqlNumber(transferParams["PageIndex"]) + " - 1) * " + ToSqlNumber(transferParams["PageSize"]) + ") + '"), "RecordID") + "' + @SqlCondition + '" + orderby + ")' + @SqlCondition + '" + orderby + "'\n");
                }
                sbSql.Append("set @ExecSql = @ExecSql + ' " + string.Format(strSql, "", "count(*)") + "' + @SqlCondition\n");
                sbSql.Append("exec(@ExecSql)\n");
                DataSet ds = baseBLL.GetDataSetAll(sbSql.ToString());
                // Column1 is the default name given to the unnamed count column.
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<SystemUserResponse>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }
        /// <summary>
        /// 删除用户信息
        /// </summary>
        public bool DelUserInfo(int companyID, string recordID)
        {
            BaseBLL<SystemUser> baseBLL = new BaseBLL<SystemUser>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Deletes by both company and record ID, so a record of another company is never
            // matched; returns false when nothing was deleted.
            return baseBLL.DeleteObject(u => u.CompanyID == companyID && u.RecordID == recordID) > 0 ? true : false;
        }

        /// <summary>
        /// 获取人员列表
        /// </summary>
        public Dictionary<string, string> GetUserListByCompanyID(int companyid)
        {
            // Returns a map from user ID to user name for the company's valid users, cached in
            // Redis under a per-company key.
            BaseBLL<SystemUser> baseBLL = new BaseBLL<SystemUser>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string redisKey = "SystemManager:UserListCompanyID:" + companyid.ToString();//缓存设置字段
            Dictionary<string, string> dic = redisHelper.StringGet<Dictionary<string, string>>(redisKey);
            // An empty map is treated as a miss, so a company with no users is re-queried on every
            // call.
            if (dic == null || dic.Count == 0)
            {
                dic = new Dictionary<string, string>();
                foreach (var item in baseBLL.GetObjectList(u => u.CompanyID == companyid && u.IsValid == "1"))
                {
                    // Dictionary.Add throws ArgumentException if two valid users share a UserID.
                    dic.Add(item.UserID, item.UserName);
                }
                // StringSet is called here without an expiry.
                redisHelper.StringSet(redisKey, dic);
            }
            return dic;
        }
        /// <summary>
        /// 获取当前系统操作日志
        /// </summary>
        public DataListResponse<SystemLogResponse> GetSystemLogList(IDictionary<string, object> transferParams)
        {
            // Paged operation log search. DataSort, OperDateFrom, OperDateTo, UserName, MouduleID,
            // Remark, LogType, IsRegister, CompanyID, PageSize and PageIndex are all read
            // unconditionally, so each must be present.
            DataListResponse<SystemLogResponse> response = new DataListResponse<SystemLogResponse> { };
            BaseBLL<SystemLogResponse> baseBLL = new BaseBLL<SystemLogResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string strSql = @"select {0} {1} from SystemLog a where 1=1 ";
            string selectColumn = @" * ";
            // Unlike GetUserList, the sort here is required; an empty DataSort leaves a bare
            // "order by", which the generated SQL cannot run.
            string orderby = " order by " + CleanSortExpression(transferParams["DataSort"].ToString());

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("set nocount on\n");
            //执行动态SQL条件为空
            sbSql.Append("declare @ExecSql varchar(4000)\n");
            //动态SQL条件初始化
            sbSql.Append("declare @SqlCondition varchar(1000)\n");
            sbSql.Append("set @ExecSql = ''  --初始化\n");
            sbSql.Append("set @SqlCondition = ''  --初始化\n");

            try
            {
                //拼接查询条件
                if (transferParams["OperDateFrom"].ToString() != "")
                {
                    // A From value D becomes a.OperDate >= 'D 0:00:00' and a To value becomes <=
                    // 'D 23:59:59', so both bounds include their whole day.
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.OperDate >= ''" + EscapeDynamicSqlText(transferParams["OperDateFrom"]) + " 0:00:00'''\n");
                }
                if (transferParams["OperDateTo"].ToString() != "")
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.OperDate <= ''" + EscapeDynamicSqlText(transferParams["OperDateTo"]) + " 23:59:59'''\n");
                }
                if (transferParams["UserName"].ToString() != "")
                {
                    // The UserName filter is matched against the UserID column.
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.UserID like ''%" + EscapeDynamicSqlText(transferParams["UserName"]) + "%'''\n");
                }
                if (transferParams["MouduleID"].ToString() != "")
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.MouduleID= ''" + EscapeDynamicSqlText(transferParams["MouduleID"]) + "'''\n");
                }
                if (transferParams["Remark"].ToString() != "")
                {
                    sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.Description like ''%" + EscapeDynamicSqlText(transferParams["Remark"]) + "%'''\n");
                }
                if (transferParams["LogType"].ToString() != "")
                {
                    // LogType codes: 1 is entries with no LogType, 2 is login, 3 is Supplier, 4 is
                    // FirstFreightList. Any other code adds no filter.
                    switch (transferParams["LogType"].ToString().Trim())
                    {
                        case "1":
                            sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.LogType is null'\n");
                            break;
                        case "2":
                            sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.LogType=''login'''\n");
                            break;
                        case "3":
                            sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.LogType=''Supplier'''\n");
                            break;
                        case "4":
                            sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.LogType=''FirstFreightList'''\n");
                            break;
                    }
                }
                else
                {
                    //判断权限，供应商的操作日志只有在注册人员可见
                    if (transferParams["IsRegister"].ToString() == "0")
                    {
                        sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.LogType<>''Supplier'''\n");
                    }
                    //判断权限，发货计划的操作日志指定账号可见
                    if (!new string[] { "1", "8093" }.Contains(transferParams["CompanyID"].ToString()))
                    {
                        sbSql.Append("set @SqlCondition = @SqlCondition + ' and a.LogType<>''FirstFreightList'''\n");
                    }
                }
                sbSql.Append("set @ExecSql = '" + string.Format(strSql, string.Format("top ' + str(" + ToSqlNumber(transferParams["PageSize"]) + ") + '"), selectColumn) + "'\n");
                if (transferParams["PageIndex"].ToString() == "1")
                {
                    sbSql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + orderby + "'\n");
                }
                else
                {
                    // Same exclusion paging as the other searches, with the table alias a on
                    // RecordID so the conditions resolve against the inner copy.
                    sbSql.Append("set @ExecSql = @ExecSql + ' and a.RecordID not in (" + string.Format(strSql, string.Format("top ' + str((" + ToSqlNumber(transferParams["PageIndex"]) + " - 1) * " + ToSqlNumber(transferParams["PageSize"]) + ") + '"), "a.RecordID") + "' + @SqlCondition + '" + orderby + ")' + @SqlCondition + '" + orderby + "'\n");
                }
                sbSql.Append("set @ExecSql = @ExecSql + ' " + string.Format(strSql, "", "count(*)") + "' + @SqlCondition\n");
                sbSql.Append("exec(@ExecSql)\n");
                DataSet ds = baseBLL.GetDataSetAll(sbSql.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<SystemLogResponse>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return response;
        }
        /// <summary>
        /// 获取功能总次数包含监控监控数量
        /// Function Name : [Review|KeyWords]Monitor
        /// </summary>
        /// <param name="FunctionName">Function Name : [Review|KeyWords]Monitor</param>
        public int GetFunctionNameCount(int CompanyID, string FunctionName)
        {
            int result = 0;
            // Reads the package tables from MainDBConn rather than the tenant database.
            BaseBLL<dynamic> baseBLL = new BaseBLL<dynamic>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn));
            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@CompanyID",CompanyID),
            };
            // Three result sets: the company's custom counts, the largest count among its active
            // main packages, and the summed counts of its active add-on packages.
            var sql = @" select a.CompanyID,a.FunctionalID,a.CustomAccountNumber,a.CusKeywordsCount,a.CusReviewAsinCount from CompanyInfo a  where  CompanyID=@CompanyID ";
            // A package line counts as active when it is not yet expired and its status is 5, or
            // its status is 0 and its payment record has status '1'.
            sql += @"  declare @timeNow datetime=getdate()
                     --主套餐
                      select isnull(max(a.KeywordCount),0) CusKeywordsCount,isnull(max(a.ReviewAsinCount),0) CusReviewAsinCount from SystemPaymentFunctionalDetailNew a left join SystemPaymentHistory b on a.PRecordID=b.RecordID
                     where b.CompanyID=@CompanyID and ((a.Status=0 and b.Status='1') or a.Status=5) and a.ItemType in('main') and a.ExpirationTime>@timeNow
                     --加油包套餐
                     select isnull(SUM(a.KeywordCount),0) CusKeywordsCount,isnull(SUM(a.ReviewAsinCount),0) CusReviewAsinCount from SystemPaymentFunctionalDetailNew a left join SystemPaymentHistory b on a.PRecordID=b.RecordID
                     where b.CompanyID=@CompanyID and ((a.Status=0 and b.Status='1') or a.Status=5) and a.ItemType in('Keywords','AsinCount') and a.ExpirationTime>@timeNow
                      ";
            var tbls = baseBLL.GetDataSetAll(sql, parameters);
            if (tbls.Tables[0] != null && tbls.Tables[0].Rows.Count > 0)
            {
                string columnName = "";
                // ReviewMonitor and PreventFollow both use the ASIN quota and KeywordsMonitor uses
                // the keyword quota. Any other name leaves columnName empty, and the column lookup
                // below throws.
                switch (FunctionName)
                {
                    case "ReviewMonitor":
                        columnName = "CusReviewAsinCount";
                        break;
                    case "KeywordsMonitor":
                        columnName = "CusKeywordsCount";
                        break;
                    case "PreventFollow":
                        columnName = "CusReviewAsinCount";
                        break;
                    default:
                        break;
                }
                // A custom count takes priority, and a zero or empty one falls back to the main
                // package. For custom 0, main 200 and add-ons 50, the result is 250. A missing
                // company row returns 0.
                result = string.IsNullOrEmpty(tbls.Tables[0].Rows[0][columnName].ToString()) ? 0 : int.Parse(tbls.Tables[0].Rows[0][columnName].ToString());
                if (result == 0)
                {
                    result = int.Parse(tbls.Tables[1].Rows[0][columnName].ToString());
                }
                result += int.Parse(tbls.Tables[2].Rows[0][columnName].ToString());
            }
            return result;
        }
        /// <summary>
        /// 获取账户剩余功能次数及监控数量
        /// </summary>
        public int GetLeftASINAndKeywordsCount(int CompanyID, ref int leftKeywordsCount, ref int leftReviewAsinCount, ref int leftFollowAsinCount, string MType = "")
        {
            // Computes the keyword and ASIN quotas the same way as GetFunctionNameCount, for both
            // at once.
            BaseBLL<dynamic> baseBLL = new BaseBLL<dynamic>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn));
            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@CompanyID",CompanyID),
            };
            // The raw SqlParameter copy is for the UserDbHelperSQL count query, which takes
            // SqlParameter rather than SugarParameter.
            SqlParameter[] parameters2 = new SqlParameter[]
            {
                new SqlParameter("@CompanyID",CompanyID),
           };

            var sql = @" select a.CompanyID,a.FunctionalID,a.CustomAccountNumber,a.CusKeywordsCount,a.CusReviewAsinCount from CompanyInfo a  where  CompanyID=@CompanyID ";
            sql += @"  declare @timeNow datetime=getdate()
                     --主套餐
                      select isnull(max(a.KeywordCount),0) CusKeywordsCount,isnull(max(a.ReviewAsinCount),0) CusReviewAsinCount from SystemPaymentFunctionalDetailNew a left join SystemPaymentHistory b on a.PRecordID=b.RecordID
                     where b.CompanyID=@CompanyID and ((a.Status=0 and b.Status='1') or a.Status=5) and a.ItemType in('main') and a.ExpirationTime>@timeNow
                     --加油包套餐
                     select isnull(SUM(a.KeywordCount),0) CusKeywordsCount,isnull(SUM(a.ReviewAsinCount),0) CusReviewAsinCount from SystemPaymentFunctionalDetailNew a left join SystemPaymentHistory b on a.PRecordID=b.RecordID
                     where b.CompanyID=@CompanyID and ((a.Status=0 and b.Status='1') or a.Status=5) and a.ItemType in('Keywords','AsinCount') and a.ExpirationTime>@timeNow
                      ";
            var tbls = baseBLL.GetDataSetAll(sql, parameters);
            if (tbls.Tables[0] != null && tbls.Tables[0].Rows.Count > 0)
            {
                //默认获取合计的Cus套餐数量
                int cKeyCount = string.IsNullOrEmpty(tbls.Tables[0].Rows[0]["CusKeywordsCount"].ToString())
                    ? 0
                    : int.Parse(tbls.Tables[0].Rows[0]["CusKeywordsCount"].ToString());
                int cAsinCount = string.IsNullOrEmpty(tbls.Tables[0].Rows[0]["CusReviewAsinCount"].ToString())
                    ? 0
                    : int.Parse(tbls.Tables[0].Rows[0]["CusReviewAsinCount"].ToString());

                //当Cus数量为0时，获取默认的配置数量
                if (cKeyCount == 0)
                {
                    // Result set 1 is read by position: column 0 is the keyword count and column 1
                    // is the ASIN count, as selected in the main-package query; result set 2
                    // follows the same layout.
                    cKeyCount = int.Parse(tbls.Tables[1].Rows[0][0].ToString());
                }
                if (cAsinCount == 0)
                {
                    cAsinCount = int.Parse(tbls.Tables[1].Rows[0][1].ToString());
                }
                //加上加油包数量
                cKeyCount += int.Parse(tbls.Tables[2].Rows[0][0].ToString());
                cAsinCount += int.Parse(tbls.Tables[2].Rows[0][1].ToString());

                // "asin" and "keywords" return the total quota directly and leave the ref
                // arguments untouched.
                switch (MType)
                {
                    case "asin":
                        return cAsinCount;
                    case "keywords":
                        return cKeyCount;
                    default:
                        {
                            // Any other MType counts the company's monitors in HTMLCrawlingConn.
                            // Keyword and review monitors count only IsValid '1' rows, while
                            // follow monitors count every row of the company.
                            sql = "select COUNT(*) from Amazon_KeywordsMonitoring where IsValid='1' and CompanyID=@CompanyID ";
                            sql += " select COUNT(*) from Amazon_Review_ASIN where IsValid='1' and CompanyID=@CompanyID ";
                            sql += "select COUNT(*) from Amazon_PreventFollowSellListNew where CompanyID=@CompanyID";
                            DataSet dataSet = UserDbHelperSQL.Query(HTMLCrawlingConn, sql, parameters2);
                            // Remaining counts are quota minus usage and can go negative. With
                            // keyword quota 120 and 30 monitors, leftKeywordsCount is 90.
                            leftKeywordsCount = cKeyCount - int.Parse(dataSet.Tables[0].Rows[0][0].ToString());
                            leftReviewAsinCount = cAsinCount - int.Parse(dataSet.Tables[1].Rows[0][0].ToString());
                            // Follow monitors draw on the same ASIN quota as review monitors, each
                            // subtracted from the full total separately.
                            leftFollowAsinCount = cAsinCount - int.Parse(dataSet.Tables[2].Rows[0][0].ToString());
                            break;
                        }
                }

            }
            // Returns 0 on this path and when the company row is missing; in the latter case the
            // ref values stay as passed.
            return 0;
        }

        public int GetListingMonitorPackagesCount(int CompanyID, string FunctionName)
        {
            // Unlike the two quota methods above, this one reads CompanyInfo from the tenant
            // connection and joins the company's price-list entry.
            BaseBLL<dynamic> baseBLL = new BaseBLL<dynamic>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@CompanyID",CompanyID),
            };
            var sql = @" select a.CompanyID,a.FunctionalID,a.CustomAccountNumber,a.CusKeywordsCount,a.CusReviewAsinCount,a.ChargeType,b.ReviewAsinCount,b.KeywordsCount,b.UnitQty,b.FunctionalCName from CompanyInfo a left join SystemFunctionalPriceList b on a.FunctionalID=b.FunctionalID ";
            sql += @" where  a.CompanyID=@CompanyID ";
            var tbls = baseBLL.GetDataSetAll(sql, parameters);
            string CuscountColumnName = "";
            string countColumnName = "";
            // Maps the function to both the price-list column and the company's custom column; an
            // unrecognised name leaves them empty and returns 0.
            switch (FunctionName)
            {
                case "ReviewMonitor":
                    countColumnName = "ReviewAsinCount";
                    CuscountColumnName = "CusReviewAsinCount";
                    break;
                case "KeywordsMonitor":
                    countColumnName = "KeywordsCount";
                    CuscountColumnName = "CusKeywordsCount";
                    break;
                case "PreventFollow":
                    countColumnName = "ReviewAsinCount";
                    CuscountColumnName = "CusReviewAsinCount";
                    break;
                default:
                    break;
            }
            if (string.IsNullOrEmpty(CuscountColumnName))
            {
                return 0;
            }
            if (tbls != null && tbls.Tables[0].Rows.Count > 0)
            {
                int CuscountColumn = 0;
                // Each value is read only when its text is non-empty, so a NULL column, whose
                // DBNull text is "", stays 0.
                if (!string.IsNullOrEmpty(tbls.Tables[0].Rows[0][CuscountColumnName].ToString()))
                {
                    CuscountColumn = tbls.Tables[0].AsEnumerable().Select(t => t.Field<int>(CuscountColumnName)).First();
                }
                int countColumn = 0;
                if (!string.IsNullOrEmpty(tbls.Tables[0].Rows[0][countColumnName].ToString()))
                {
                    countColumn = tbls.Tables[0].AsEnumerable().Select(t => t.Field<int>(countColumnName)).First();
                }
                int chargeType = 0;
                if (!string.IsNullOrEmpty(tbls.Tables[0].Rows[0]["ChargeType"].ToString()))
                {
                    chargeType = tbls.Tables[0].AsEnumerable().Select(t => t.Field<int>("ChargeType")).First();
                }
                //判断为统一计价，返回累计监控数量
                if (chargeType == 1)
                {
                    return GetFunctionNameCount(CompanyID, FunctionName);
                }
                else if (CuscountColumn > 0)
                {
                    return CuscountColumn;
                }
                return countColumn;
            }
            return 0;
        }

        /// <summary>
        /// 获取系统参数
        /// </summary>
        public string GetSystemParameter(string paramValue)
        {
            // Returns the trimmed ParaValue for the given ParaID, or "" when no row matches.
            BaseBLL<dynamic> baseBLL = new BaseBLL<dynamic>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            string data = string.Empty;

            string sql = "select rtrim(ltrim(ParaValue)) as DisplayMember,ParaID as ValueMember from SystemParameter where ParaID=@ParaID";
            SugarParameter[] parameters = new SugarParameter[]
            {
                new SugarParameter("@ParaID", paramValue)
            };
            DataTable dt = baseBLL.QueryDataTable(sql, parameters);
            if (dt.Rows.Count > 0)
            {
                data = dt.Rows[0]["DisplayMember"].ToString();
            }

            return data;
        }

        /// <summary>
        /// Same query and result as GetDtAllSellerID.
        /// </summary>
        public DataTable GetdtAllSellerID(bool isRegister, string userId)
        {
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@UserID","%," + userId + ",%")
            };
            string sql = "";
            if (isRegister)
            {
                //有权限的都能查看所有账号
                sql = @" select SellerID from Amazon_Account where isvalid in('1','5') order by  SortNo, Inputdate";
            }
            else
            {
                sql = @" if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                sql += " begin select SellerID from Amazon_Account where isvalid in('1','5') and OpreationUser like @UserID order by SortNo,Inputdate end ";
                sql += @" else begin select SellerID from Amazon_Account where isvalid in('1','5') order by  SortNo,Inputdate end ";
            }
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql.ToString(), parameters).Tables[0];
        }

        /// <summary>
        /// 获取账户插件信息
        /// </summary>
        public DataListResponse<PluginHeartbeatResponse> ExportPluginHeartbeat(QUASATOR.Model.SystemManage.Request.PluginHeartbeat request)
        {
            // Unpaged export of plugin status per valid account. The left join keeps accounts with
            // no heartbeat row, whose heartbeat columns come back NULL.
            var lstPm = new List<SqlParameter>();
            BaseBLL<PluginHeartbeatResponse> baseBLL = new BaseBLL<PluginHeartbeatResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<PluginHeartbeatResponse> response = new DataListResponse<PluginHeartbeatResponse>();

            string sql = "select aa.SellerID,b.InputDateTime,b.IPaddress,b.UserID,b.LastUploadReportTime,b.id,b.PluginVersion,b.SynchronisedTime,b.InputDate from Amazon_Account aa left join PluginHeartbeat b on aa.SellerID=b.SellerID where aa.IsValid=1 ";

            // Each requested SellerID gets its own parameter, so a list A, B becomes
            // in(@SellerID0,@SellerID1).
            if (request.SellerIDList != null && request.SellerIDList.Count > 0)
            {
                var lstSellerId = new List<string>();
                for (int i = 0; i < request.SellerIDList.Count; i++)
                {
                    lstSellerId.Add($"@SellerID{i}");
                    lstPm.Add(new SqlParameter($"@SellerID{i}", request.SellerIDList[i]));
                }
                sql += $@" and aa.SellerID in({string.Join(",", lstSellerId.ToArray())}) ";
            }

            // InstallStatus 1 keeps accounts with a heartbeat InputDate after the minimum date and
            // a non-empty plugin version. InstallStatus 2 keeps the rest, including accounts with
            // no heartbeat row. Other values add no filter.
            if (request.InstallStatus == 1)
            {
                sql += @"  and b.InputDate>'0001-1-1' and isnull(b.PluginVersion,'')<>''";
            }
            else if (request.InstallStatus == 2)
            {
                sql += @"  and (isnull(b.InputDate,'0001-1-1')<='0001-1-1' or isnull(b.PluginVersion,'')=''  or isnull(b.SellerID,'')='')";
            }

            // PluginStatus 1 keeps heartbeats received in the last 35 minutes. The threshold is
            // server local time at minute precision, so at 10:40 the cutoff is 10:05. PluginStatus
            // 2 keeps installed plugins whose last heartbeat is older or missing.
            if (request.PluginStatus == 1)
            {
                sql += $" and b.InputDateTime>='{DateTime.Now.AddMinutes(-35).ToString("yyyy-MM-dd HH:mm")}' ";
            }
            else if (request.PluginStatus == 2)
            {
                sql += $" and isnull(b.InputDateTime,'0001-1-1')<'{DateTime.Now.AddMinutes(-35).ToString("yyyy-MM-dd HH:mm")}' and b.InputDate>'0001-1-1' and isnull(b.PluginVersion,'')<>'' ";
            }
            sql += " order by b.InputDateTime desc,b.id desc;";
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr),sql,lstPm.ToArray());
            response.List = ds.Tables[0].ToDataList<PluginHeartbeatResponse>();
            return response;
        }

        public DataListResponse<PluginHeartbeatResponse> SearchPluginHeartbeat(QUASATOR.Model.SystemManage.Request.PluginHeartbeat request)
        {
            var lstPm = new List<SqlParameter>();
            BaseBLL<PluginHeartbeatResponse> baseBLL = new BaseBLL<PluginHeartbeatResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<PluginHeartbeatResponse> response = new DataListResponse<PluginHeartbeatResponse>();
            // Pages through ROW_NUMBER over the same order as the export; {0} is replaced by the
            // filtered query and num is bounded by @lower and @upper.
            string pagesql = @" select temp2.* from
(select ROW_NUMBER() over( order by InputDateTime desc,id desc) as num, * from (
{0}
) e) temp2 where  num between @lower and @upper order by InputDateTime desc,id desc;";

            // The account, install and plugin-status filters below are the same as in
            // ExportPluginHeartbeat.
            string sql = "select aa.SellerID,b.InputDateTime,b.IPaddress,b.UserID,b.LastUploadReportTime,b.id,b.PluginVersion,b.SynchronisedTime,b.InputDate from Amazon_Account aa left join PluginHeartbeat b on aa.SellerID=b.SellerID where aa.IsValid=1 ";
            if (request.SellerIDList != null && request.SellerIDList.Count > 0)
            {
                var lstSellerId = new List<string>();
                for (int i = 0; i < request.SellerIDList.Count; i++)
                {
                    lstSellerId.Add($"@SellerID{i}");
                    lstPm.Add(new SqlParameter($"@SellerID{i}", request.SellerIDList[i]));
                }
                sql += $@" and aa.SellerID in({string.Join(",", lstSellerId.ToArray())}) ";
            }
            if (request.InstallStatus == 1)
            {
                sql += @"  and b.InputDate>'0001-1-1' and isnull(b.PluginVersion,'')<>''";
            }
            else if (request.InstallStatus == 2)
            {
                sql += @"  and (isnull(b.InputDate,'0001-1-1')<='0001-1-1' or isnull(b.PluginVersion,'')='' or isnull(b.SellerID,'')='' )";
            }
            if (request.PluginStatus == 1)
            {
                sql += $" and b.InputDateTime>='{DateTime.Now.AddMinutes(-35).ToString("yyyy-MM-dd HH:mm")}' ";
            }
            else if (request.PluginStatus == 2)
            {
                sql += $" and isnull(b.InputDateTime,'0001-1-1')<'{DateTime.Now.AddMinutes(-35).ToString("yyyy-MM-dd HH:mm")}' and b.InputDate>'0001-1-1' and isnull(b.PluginVersion,'')<>'' ";
            }

            int pageIndex = request.PageNum;
            int pageSize = request.PageSize;
            // PageNum below 1 is treated as page 1. PageNum 3 with PageSize 20 gives rows 41 to
            // 60, and a PageSize of 0 gives an empty range.
            pageIndex = pageIndex < 1 ? 1 : pageIndex;
            pageIndex--;
            int lower = pageIndex * pageSize + 1;
            int upper = (pageIndex * pageSize) + pageSize;
            lstPm.Add(new SqlParameter("@lower", lower));
            lstPm.Add(new SqlParameter("@upper", upper));

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(string.Format(pagesql, sql));
            // The count wraps the same filtered query in one batch, so the seller and bound
            // parameters serve both statements.
            sbSql.Append(string.Format("select COUNT(*) from ({0}) m", sql));
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr),sbSql.ToString(),lstPm.ToArray());
            response.Total = (int)ds.Tables[1].Rows[0]["column1"];
            response.List = ds.Tables[0].ToDataList<PluginHeartbeatResponse>();
            return response;
        }

        /// <summary>
        /// 获取Asin信息
        /// </summary>
        public void GetAsinAttribute(List<Amazon_Review_ASIN> rance, string MarketPlaceName, Amazon_Account account = null)
        {
            // Fills Title, ImageUrl, IsParent and PASIN on the given models from MWS product
            // attributes, matching results to models by ASIN.
            Regex regex_ParentASIN = new Regex("<ASIN>(?<results>[\\s\\S]*?)</ASIN>",
                RegexOptions.IgnoreCase);
            try
            {
                List<string> AsinList = rance.Select(s => s.ASIN).ToList();
                if (account == null)
                {
                    // With no account passed, one is looked up by marketplace name; if none is
                    // found the method returns and leaves every model unchanged.
                    account = GetLocalSystemAccountInfoOld(MarketPlaceName);
                }
                if (account == null)
                {
                    return;
                }
                var contents = AmazonAPI.MWSProducts.FetchProductAttrForItem(AsinList, account, MarketPlaceName);
                foreach (var content in contents)
                {
                    // Results without a product or attribute sets are skipped, so their models
                    // keep their previous values.
                    if (!content.IsSetProduct()) { continue; }
                    var productMws = content.Product;
                    if (productMws == null || !productMws.IsSetAttributeSets()) { continue; }
                    //判断亚马逊ASIN是否为子体 （亚马逊ＡＳＩＮ有可能是子体也有可能是母体）
                    int IsParent = 1;//用来判断ASIN是否为父体 1是
                    string PASIN = string.Empty;//返回父体ASIN

                    // IsParent is 0 when there are no relationships. It is 1 when the first
                    // relationship element's XML mentions VariationChild, meaning the item lists
                    // variation children.
                    if (productMws.Relationships == null || productMws.Relationships.Any.Count == 0)
                    {
                        IsParent = 0;
                    }
                    else if (((XmlElement)productMws.Relationships.Any[0]).OuterXml.IndexOf("VariationChild") > 0)
                    {
                        IsParent = 1;//子体
                    }
                    else
                    {
                        // Otherwise the item is scanned for VariationParent elements, and PASIN
                        // takes the ASIN of the last one found. Any error here is swallowed, and
                        // PASIN keeps whatever it held so far.
                        IsParent = 0;//母体
                        try
                        {
                            foreach (XmlElement xmlrelationships in productMws.Relationships.Any)
                            {
                                string childHtml = string.Empty;
                                string outputVar = MarketplaceWebServiceProducts.Model.ProductsUtil.FormatXml(xmlrelationships);
                                if (outputVar.IndexOf("VariationParent") < 0)
                                {
                                    continue;
                                }
                                childHtml = QUASATOR.Business.SystemBussiness.CleanRelationshipsTag(outputVar).Replace("\r\n", "");
                                // After CleanRelationshipsTag strips the wrapper, the regex takes
                                // the first <ASIN> text and commas are removed.
                                PASIN = regex_ParentASIN.Match(childHtml).Groups["results"].Value.Replace(",", "").Trim();
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    //遍历每一个商品获取连接地址及标题
                    foreach (XmlElement xmlitem in productMws.AttributeSets.Any)
                    {
                        // Each attribute set is copied into its own XmlDocument so the namespaced
                        // XPath queries run against that set alone.
                        var xmlDoc = new XmlDocument();
                        var xmlItemNew = xmlDoc.ImportNode(xmlitem, true);
                        xmlDoc.InsertAfter(xmlItemNew, null);
                        XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                        nsmgr.AddNamespace("n", NAMESPACE);
                        //解析红框的图片地址
                        XmlNodeList item_smallimage = xmlDoc.GetElementsByTagName("SmallImage", NAMESPACE);
                        string imageUrl = string.Empty;
                        if (item_smallimage != null && item_smallimage.Count > 0)
                        {
                            // Only the first SmallImage element is used; its URL child becomes the
                            // image address, and ImageUrl is "" when there is none.
                            XmlNode node = item_smallimage.Item(0).SelectSingleNode("//n:SmallImage/n:URL", nsmgr);
                            if (node != null)
                            {
                                imageUrl = node.InnerText;
                            }
                        }
                        string title = string.Empty;
                        XmlNode title2 = xmlDoc.SelectSingleNode("//n:ItemAttributes/n:Title", nsmgr);
                        if (title2 != null)
                        {
                            title = title2.InnerText;
                        }
                        // Every model with this ASIN is updated, so duplicates in the input all
                        // receive the values. If several attribute sets are returned, the last one
                        // processed wins.
                        if (!string.IsNullOrEmpty(content.ASIN))
                        {
                            foreach (Amazon_Review_ASIN model in rance)
                            {
                                if (model.ASIN == content.ASIN)
                                {
                                    model.Title = title;
                                    model.IsParent = IsParent;
                                    model.PASIN = PASIN;
                                    model.ImageUrl = imageUrl;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// DataTable form of the method above: it reads ASIN and MarketPlaceName from each row and
        /// writes the fetched values back into the same rows.
        /// </summary>
        public void GetAsinAttribute(DataTable table, string MarketPlaceName, Amazon_Account account = null)
        {
            Regex regex_ParentASIN = new Regex("<ASIN>(?<results>[\\s\\S]*?)</ASIN>",
                RegexOptions.IgnoreCase);
            try
            {
                List<Amazon_Review_ASIN> rances = new List<Amazon_Review_ASIN>();
                foreach (DataRow dr in table.Rows)
                {
                    var model = new Amazon_Review_ASIN()
                    {
                        ASIN = dr["ASIN"].ToString(),
                        MarketPlaceName = dr["MarketPlaceName"].ToString()
                    };
                    rances.Add(model);
                }
                // Only rows for the requested marketplace are queried. Each model keeps its row's
                // place in rances, so the updates are written back into that DataTable row.
                List<Amazon_Review_ASIN> rance = rances.Where(s => s.MarketPlaceName == MarketPlaceName).ToList();
                List<string> AsinList = rance.Select(s => s.ASIN).ToList();
                if (account == null)
                {
                    account = GetLocalSystemAccountInfoOld(MarketPlaceName);
                }
                if (account == null)
                {
                    return;
                }
                // The MWS call and the relationship and attribute parsing below follow the list
                // overload step for step.
                var contents = AmazonAPI.MWSProducts.FetchProductAttrForItem(AsinList, account, MarketPlaceName);
                foreach (var content in contents)
                {
                    if (!content.IsSetProduct()) { continue; }
                    var productMws = content.Product;
                    if (productMws == null || !productMws.IsSetAttributeSets()) { continue; }
                    //判断亚马逊ASIN是否为子体 （亚马逊ＡＳＩＮ有可能是子体也有可能是母体）
                    int IsParent = 1;//用来判断ASIN是否为父体 1是
                    string PASIN = string.Empty;//返回父体ASIN

                    if (productMws.Relationships == null || productMws.Relationships.Any.Count == 0)
                    {
                        IsParent = 0;
                    }
                    else if (((XmlElement)productMws.Relationships.Any[0]).OuterXml.IndexOf("VariationChild") > 0)
                    {
                        IsParent = 1;//子体
                    }
                    else
                    {
                        IsParent = 0;//母体
                        try
                        {
                            foreach (XmlElement xmlrelationships in productMws.Relationships.Any)
                            {
                                string childHtml = string.Empty;
                                string outputVar = MarketplaceWebServiceProducts.Model.ProductsUtil.FormatXml(xmlrelationships);
                                if (outputVar.IndexOf("VariationParent") < 0)
                                {
                                    continue;
                                }
                                childHtml = QUASATOR.Business.SystemBussiness.CleanRelationshipsTag(outputVar).Replace("\r\n", "");
                                PASIN = regex_ParentASIN.Match(childHtml).Groups["results"].Value.Replace(",", "").Trim();
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                    //遍历每一个商品获取连接地址及标题
                    foreach (XmlElement xmlitem in productMws.AttributeSets.Any)
                    {
                        var xmlDoc = new XmlDocument();
                        var xmlItemNew = xmlDoc.ImportNode(xmlitem, true);
                        xmlDoc.InsertAfter(xmlItemNew, null);
                        XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDoc.NameTable);
                        nsmgr.AddNamespace("n", NAMESPACE);
                        //解析红框的图片地址
                        XmlNodeList item_smallimage = xmlDoc.GetElementsByTagName("SmallImage", NAMESPACE);
                        string imageUrl = string.Empty;
                        if (item_smallimage != null && item_smallimage.Count > 0)
                        {
                            XmlNode node = item_smallimage.Item(0).SelectSingleNode("//n:SmallImage/n:URL", nsmgr);
                            if (node != null)
                            {
                                imageUrl = node.InnerText;
                            }
                        }
                        string title = string.Empty;
                        XmlNode title2 = xmlDoc.SelectSingleNode("//n:ItemAttributes/n:Title", nsmgr);
                        if (title2 != null)
                        {
                            title = title2.InnerText;
                        }
                        if (!string.IsNullOrEmpty(content.ASIN))
                        {
                            foreach (Amazon_Review_ASIN model in rance)
                            {
                                if (model.ASIN == content.ASIN)
                                {
                                    model.Title = title;
                                    model.IsParent = IsParent;
                                    model.PASIN = PASIN;
                                    model.ImageUrl = imageUrl;
                                    // rances was built in row order, so the model's index in it is
                                    // its row index in the table.
                                    DataRow row = table.Rows[rances.IndexOf(model)];
                                    // Title and ImageUrl are written unconditionally, so the table
                                    // must have both columns; IsParent and PASIN are written only
                                    // when present.
                                    row["Title"] = title;
                                    row["ImageUrl"] = imageUrl;
                                    if (table.Columns.Contains("IsParent")) { row["IsParent"] = IsParent; }
                                    if (table.Columns.Contains("PASIN")) { row["PASIN"] = PASIN; }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 获取相关XML属性
        /// </summary>
        public static string CleanRelationshipsTag(string xml)
        {
            // Removes the exact Products namespace declaration text and the VariationParent open
            // and close tags, then trims, leaving the inner elements for the ASIN regex. A null
            // input throws.
            xml = xml.Replace(" xmlns=\"http://mws.amazonservices.com/schema/Products/2011-10-01\"", "");
            xml = xml.Replace("<VariationParent>", "");
            xml = xml.Replace("</VariationParent>", "");
            xml = xml.Trim();
            return xml;
        }

        /// <summary>
        /// 获取用户是否关注公众号
        /// </summary>
        public bool getWeiXinExists(string UserID)
        {
            StringBuilder strSql = new StringBuilder();
            // True when the user has a WeChat user record with subscribe set to 1, read from the
            // WeiXinDB connection.
            strSql.Append("select top 1 * from wx_userinfo where subscribe=1 and UserID=@UserID");
            SqlParameter[] parameters = {
					new SqlParameter("@UserID", UserID)
					};
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(WeiXinDB), strSql.ToString(), parameters);
            if (ds != null && ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// 根据参数获取二维码
        /// </summary>
        public wx_Qrcode getWXQrCodeExists(string RecordID)
        {
            StringBuilder strSql = new StringBuilder();
            // Only QR code records added less than 90 seconds ago match the scene ID. With no
            // order by, which matching row is returned is not fixed; null when none match.
            strSql.Append("select top 1 * from wx_QrCode where DATEDIFF(second, addtime,GETDATE())<90 and  sceneId=@sceneId ");
            SqlParameter[] parameters = {
					new SqlParameter("@sceneId", RecordID)
					};
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(WeiXinDB), strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataTableEntityConvert<wx_Qrcode>.FillModel(ds.Tables[0].Rows[0]);
            }
            return null;

        }

        /// <summary>
        /// 获取有效账户
        /// </summary>
        public DataTable GetAllSellerIDAndMarketPlaceId(string marketPlaceId)
        {
            var lstPm = new List<SqlParameter>();
            // Only accounts with isvalid '1'. The optional marketPlaceId list becomes parameters,
            // so "A,B" yields in (@MarketPlaceId0,@MarketPlaceId1), and an empty value adds no
            // filter.
            var sql = $"select SellerID,MarketPlaceId from Amazon_Account where isvalid='1' {(!string.IsNullOrEmpty(marketPlaceId) ? ("and marketPlaceId in (" + BuildInParameters(marketPlaceId, "MarketPlaceId", lstPm) + ")") : "")} order by SortNo, Inputdate";
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, lstPm.ToArray()).Tables[0];
        }

        /// <summary>
        /// 根据账户id查询账户名称
        /// </summary>
        /// <param name="marketPlaceId">多个用,隔开</param>
        public DataTable GetAllSellerIDAndMarketPlaceName(TokenResponse userInfo,string marketPlaceId,string SellerID)
        {
            // Visibility follows userInfo rather than tokenResponse, while the connection still
            // comes from tokenResponse.DBconnstr.
            List<SqlParameter> parameters = new List<SqlParameter>
            {
                new SqlParameter("@UserID","%," + userInfo.UserID + ",%")
            };
            // The two lists use different prefixes, so their parameter names never clash in the
            // shared list; quoted input such as 'X','Y' is unquoted by BuildInParameters.
            string marketPlaceIdIn = !string.IsNullOrEmpty(marketPlaceId) ? BuildInParameters(marketPlaceId, "MarketPlaceId", parameters) : "";
            string sellerIdIn = !string.IsNullOrEmpty(SellerID) ? BuildInParameters(SellerID, "SellerID", parameters) : "";
            string sql = "";
            if (userInfo.IsRegister)
            {
                sql = $@" select SellerID,MarketplaceName from Amazon_Account where isvalid in('1','5') {(!string.IsNullOrEmpty(marketPlaceId) ? (" and marketPlaceId in (" + marketPlaceIdIn + ")") : "")}{(!string.IsNullOrEmpty(SellerID) ? (" and SellerID in (" + sellerIdIn + ")") : "")} order by  SortNo, Inputdate";
            }
            else
            {
                // The same IsSetAccountsPer branch as GetAllSellerID, with the optional
                // marketplace and seller filters added to both branches.
                sql = @" if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                sql += $" begin select SellerID,MarketplaceName from Amazon_Account where isvalid in('1','5') and OpreationUser like @UserID {(!string.IsNullOrEmpty(marketPlaceId) ? ("and marketPlaceId in (" + marketPlaceIdIn + ")") : "")}{(!string.IsNullOrEmpty(SellerID) ? (" and SellerID in (" + sellerIdIn + ")") : "")} order by SortNo,Inputdate end ";
                sql += $@" else begin select SellerID,MarketplaceName from Amazon_Account where isvalid in('1','5') {(!string.IsNullOrEmpty(marketPlaceId) ? (" and marketPlaceId in (" + marketPlaceIdIn + ")") : "")}{(!string.IsNullOrEmpty(SellerID) ? (" and SellerID in (" + sellerIdIn + ")") : "")} order by  SortNo,Inputdate end ";
            }
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql.ToString(), parameters.ToArray()).Tables[0];
        }
    }
}
