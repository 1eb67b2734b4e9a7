/*
 * Reads, exports, soft-deletes and inserts rows of the Amazon_InventoryLoader table. Each method
 * builds its own BaseBLL data layer from the connection string held in tokenResponse, after
 * passing it through DefaultFunction.ToDBConneactionDESDecrype. The list and export methods
 * assemble the same filter: a base WHERE clause, seller IDs expanded into numbered parameters, a
 * keyword search whose column depends on SearchMode, and an optional status. Caller-supplied sort
 * text is spliced into ORDER BY only after IsSortExpression accepts it. The existence checks count
 * rows by seller, SKU and status, and both insert methods write IsDel as 0 so that new rows pass
 * the ISNULL(IsDel,0)=0 filters.
 */
using SqlSugar;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;
using QUASATOR.Common;
using QUASATOR.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.Listing
{
    public class Amazon_InventoryLoaderBussiness : BaseBussiness
    {
        /// <summary>
        /// Uses the main database connection string, which the methods later decrypt before opening
        /// the data layer.
        /// </summary>
        public Amazon_InventoryLoaderBussiness()
        {
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        /// <summary>
        /// 构造函数，初始化数据库连接
        /// </summary>
        public Amazon_InventoryLoaderBussiness(QUASATOR.Model.Response.TokenResponse token)
        {
            // Keeps the caller's token, so every later query runs against whatever DBconnstr that
            // token carries.
            tokenResponse = token;
        }

        /// <summary>
        /// 排序表达式只允许列名(可带表别名或方括号)加可选的 asc/desc,多个以逗号分隔
        /// </summary>
        private static bool IsSortExpression(string sort)
        {
            // Every comma-separated part must match on its own. If any part fails, the whole sort
            // is rejected and the caller keeps its default ORDER BY. A trailing comma, as in
            // "Price,", yields an empty part that fails, so that sort is dropped entirely.
            foreach (string part in sort.Split(','))
            {
                // A part is a name that starts with a letter or underscore, or a bracketed name.
                // Dotted segments may follow, then an optional asc or desc after whitespace,
                // matched case-insensitively. For example, "a.InputDate desc" and "[Merchant SKU]"
                // pass, while anything with parentheses, quotes or semicolons fails.
                if (!Regex.IsMatch(part.Trim(), @"^(\[[^\[\]]+\]|[^\W\d]\w*)(\.(\[[^\[\]]+\]|[^\W\d]\w*))*(\s+(asc|desc))?$", RegexOptions.IgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// 获取批量跟卖的帖子
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<AmazonInventoryLoaderResponse> GetAmazonListingFollowList(IDictionary<string, object> transferParams)
        {
            // The connection string is decrypted on each call, and a fresh data layer is built per
            // request.
            BaseBLL<AmazonInventoryLoaderResponse> dal = new BaseBLL<AmazonInventoryLoaderResponse>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<AmazonInventoryLoaderResponse> response = new DataListResponse<AmazonInventoryLoaderResponse>();

            // The left join keeps loader rows that have no matching listing, and those rows get a
            // null Asin1. The collate clause makes the SKU comparison use one collation on both
            // sides.
            string formStr = " Amazon_InventoryLoader  as a left join Amazon_Listing as b on a.SellerID=b.SellerID and a.SKU=b.SellerSKU collate Chinese_PRC_CI_AS ";
            string columnStr = " a.*,b.Asin1 ";
            // This default order applies when DataSort is blank or fails the sort check.
            string orderBy = " inputdate desc";

            // The sort text is trimmed and must be non-empty and pass IsSortExpression before it
            // replaces the default. A leading space is added because the text is placed straight
            // after "order by".
            if (transferParams["DataSort"] != null && transferParams["DataSort"].ToString().Trim() != "" && IsSortExpression(transferParams["DataSort"].ToString().Trim()))
            {
                orderBy = " " + transferParams["DataSort"].ToString().Trim();
            }
            // int.Parse throws on a missing or non-numeric page value. Only pageIndex is clamped,
            // not pageSize.
            int pageIndex = int.Parse(transferParams["PageIndex"].ToString());
            int pageSize = int.Parse(transferParams["PageSize"].ToString());
            pageIndex = pageIndex < 1 ? 1 : pageIndex;
            // This converts the 1-based page number to 0-based to get the inclusive row_number
            // range. For example, PageIndex 3 and PageSize 20 give a range of 41 to 60, and
            // PageIndex 0 is clamped to 1, giving 1 to 20. A PageSize of 0 gives 1 to 0, which
            // selects no rows.
            pageIndex--;
            int lower = pageIndex * pageSize + 1;
            int upper = pageIndex * pageSize + pageSize;

            List<SugarParameter> parameterList = new List<SugarParameter>();
            parameterList.Add(new SugarParameter("@lower", lower));
            parameterList.Add(new SugarParameter("@upper", upper));
            StringBuilder wSql = new StringBuilder();

            // The "1=1" start lets every later clause begin with " and". ISNULL treats a null
            // IsDel as not deleted.
            wSql.Append(" 1=1 and ISNULL(a.IsDel,0)=0");
            //店铺    
            if (transferParams["SellerID"].ToString() != "")
            {
                //多个SellerID的处理方式
                List<string> tmp = transferParams["SellerID"].ToString().Split(',').ToList();
                // Each seller ID gets its own numbered parameter. For example, "A1, B2" becomes
                // in(@SellerID0,@SellerID1) with the trimmed values A1 and B2. An empty segment,
                // such as one from a trailing comma, still adds a parameter whose value is an
                // empty string.
                List<string> tmp2 = new List<string>();
                for (int i = 0; i < tmp.Count; i++)
                {
                    tmp2.Add("@SellerID" + i.ToString());
                    parameterList.Add(new SugarParameter("@SellerID" + i.ToString(), tmp[i].Trim()));
                }
                wSql.Append(string.Format(" and a.SellerID in({0})", string.Join(",", tmp2.ToArray())));
            }
            //关键字
            if (transferParams["KeyWords"].ToString() != "")
            {
                // The keyword is wrapped in % for a contains match, so any % or _ inside it also
                // acts as a LIKE wildcard. A SearchMode that matches no case adds no condition, so
                // the keyword is ignored.
                switch (transferParams["SearchMode"].ToString())
                {
                    case "SellerSKU":
                        // The collate clause sets the collation used for the SKU LIKE comparison.
                        wSql.Append(" and a.SKU collate Chinese_PRC_CI_AS like @SKU");
                        parameterList.Add(new SugarParameter("@SKU", "%" + transferParams["KeyWords"].ToString() + "%"));
                        break;
                    case "ProductID":
                        wSql.Append(" and a.product_id like @product_id");
                        parameterList.Add(new SugarParameter("@product_id", "%" + transferParams["KeyWords"].ToString() + "%"));
                        break;
                    case "inputUserID":
                        wSql.Append(" and a.inputUserID like @inputUserID");
                        parameterList.Add(new SugarParameter("@inputUserID", "%" + transferParams["KeyWords"].ToString() + "%"));
                        break;
                    case "ProductCode":
                        // This searches by product code through ListingSkuRelational rows with the
                        // same SKU. EXISTS keeps one result row per loader row, however many
                        // relation rows match.
                        wSql.Append(" and exists (select 1 from ListingSkuRelational c where c.SKU collate Chinese_PRC_CI_AS =a.Sku and c.ProductCode like @ProductCode ) ");
                        parameterList.Add(new SugarParameter("@ProductCode", "%" + transferParams["KeyWords"].ToString() + "%"));
                        break;
                }
            }
            //状态
            if (transferParams["Status"].ToString() != "")
            {
                // Status is compared for equality, not with LIKE.
                wSql.Append(" and a.Status=@Status");
                parameterList.Add(new SugarParameter("@Status", transferParams["Status"].ToString()));
            }

            // The filtered select becomes a derived table numbered by row_number in the chosen
            // order. Only numbers inside the inclusive @lower..@upper range are kept. The ORDER BY
            // text therefore has to name columns that are visible inside the numbered select.
            string strSql = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 where temp2.num between @lower and @upper;
", orderBy, string.Format(@"select {0} from {1} where {2} ", columnStr, formStr, wSql));
            // This is a second statement in the same batch that reuses the same FROM, WHERE and
            // parameters. The result set therefore holds the page at index 0 and the total count
            // at index 1, which the reads below depend on.
            strSql += string.Format("\n select count(*) from {0} where {1} ", formStr, wSql);
            try
            {
                DataSet ds = dal.GetDataSetAll(strSql, parameterList.ToArray());
                // count(*) comes back as an int, and it counts all filtered rows, not just the
                // rows on this page.
                response.Total = (int)ds.Tables[1].Rows[0][0];
                response.List = ds.Tables[0].ToDataList<AmazonInventoryLoaderResponse>();
                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 批量删除批量跟卖记录
        /// </summary>
        /// <param name="Ids"></param>
        /// <param name="UserID"></param>
        /// <param name="IP"></param>
        /// <returns></returns>
        public int DelAmazonListingFollowList(List<int> Ids, string UserID, string IP)
        {
            try
            {
                BaseBLL<object> dal = new BaseBLL<object>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                // The Ids are integers joined into the IN list as text. An empty list produces "in
                // ()", which fails, and the catch below then returns 0. The SystemLog insert runs
                // before the update and writes one log row per matched record, with module
                // '301002' and a description built from its SellerID and sku. It does not filter
                // on IsDel, so records that are already deleted are logged again. The update then
                // soft-deletes the rows by setting IsDel to 1 instead of removing them.
                string sql = string.Format(@"
                insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
                select lower(REPLACE(NEWID(), '-', '')),getdate(),@UserID UserID,@IP IP,'301002','在批量跟卖模块删除了SellerID:'+a.SellerID+',SKU:'+a.sku COLLATE Chinese_PRC_CS_AS  as Description   from dbo.Amazon_InventoryLoader a where ID in ({0});
               
                update Amazon_InventoryLoader set IsDel=1 where ID in ({0})", string.Join(",", Ids.ToArray()));

                // Only the user and IP are parameters here. The IDs are already embedded in the
                // SQL text.
                SugarParameter[] parameters = new SugarParameter[]
               {
                    new SugarParameter("@UserID", UserID),
                    new SugarParameter("@IP", IP)
              };
                return dal.ExecuteNonQuery(sql, parameters);

            }
            catch (Exception ex)
            {
                // Any failure returns 0, the same value as deleting nothing, so callers cannot
                // tell the two cases apart.
                return 0;
            }
        }

        /// <summary>
        /// 导出批量跟卖的帖子
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public System.Data.DataTable ExportAmazonListingFollowList(IDictionary<string, object> transferParams)
        {
            BaseBLL<DataTable> dal = new BaseBLL<DataTable>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<AmazonInventoryloader> response = new DataListResponse<AmazonInventoryloader>();

            // There is no join to Amazon_Listing here, so the export has no ASIN column from
            // listings.
            string formStr = " Amazon_InventoryLoader  as a  ";
            string columnStr = "  ";
            // The bracketed aliases give the exported table readable column headers.
            columnStr += @" SellerID,sku [Merchant SKU],product_id [ASIN/ISBN], ";
            // Numeric type codes become names, so '3' becomes 'UPC'. Any other value is passed
            // through unchanged.
            columnStr += @" case product_id_type when '1' then 'ASIN' when '2' then 'ISBN' when '3' then 'UPC' when '4' then 'EAN' else product_id_type end ProcudtType, ";
            // Condition codes 1 to 11 map to condition texts, so '11' becomes 'New', and any other
            // value is passed through unchanged.
            columnStr += @" case item_condition when '1' then 'Used Like New' when '2' then 'Used Very Good' when '3' then 'Used Good' when '4' then 'Used Acceptable' when '5' then 'Collectible Like New'  ";
            columnStr += @" when '6' then 'Collectible Very Good' when '7' then 'Collectible Good' when '8' then 'Collectible Acceptable' when '9' then 'Not used' when '10' then 'Refurbished' when '11' then 'New'  ";
            columnStr += @" else item_condition end Condition ";
            columnStr += @" ,item_note [Condition Note],Price,quantity,Fulfillment_center_id  ";
            columnStr += @" ,InputDate,InputUserID,Status,ErrorMessage ";
            string orderBy = " inputdate desc";

            if (transferParams["DataSort"] != null && transferParams["DataSort"].ToString().Trim() != "" && IsSortExpression(transferParams["DataSort"].ToString().Trim()))
            {
                orderBy = " " + transferParams["DataSort"].ToString().Trim();
            }

            List<SugarParameter> parameterList = new List<SugarParameter>();

            StringBuilder wSql = new StringBuilder();

            // Unlike the list query, the export also limits rows to add_delete = 'a'.
            wSql.Append(" add_delete ='a' and ISNULL(a.IsDel,0)=0 ");
            //店铺    
            if (transferParams["SellerID"].ToString() != "")
            {
                //多个SellerID的处理方式
                List<string> tmp = transferParams["SellerID"].ToString().Split(',').ToList();
                List<string> tmp2 = new List<string>();
                for (int i = 0; i < tmp.Count; i++)
                {
                    tmp2.Add("@SellerID" + i.ToString());
                    parameterList.Add(new SugarParameter("@SellerID" + i.ToString(), tmp[i].Trim()));
                }
                wSql.Append(string.Format(" and a.SellerID in({0})", string.Join(",", tmp2.ToArray())));
            }
            //关键字
            if (transferParams["KeyWords"].ToString() != "")
            {
                switch (transferParams["SearchMode"].ToString())
                {
                    case "SellerSKU":
                        wSql.Append(" and a.SKU collate Chinese_PRC_CI_AS like @SKU");
                        parameterList.Add(new SugarParameter("@SKU", "%" + transferParams["KeyWords"].ToString() + "%"));
                        break;
                    case "ProductID":
                        wSql.Append(" and a.product_id like @product_id");
                        parameterList.Add(new SugarParameter("@product_id", "%" + transferParams["KeyWords"].ToString() + "%"));
                        break;
                    case "inputUserID":
                        wSql.Append(" and a.inputUserID like @inputUserID");
                        parameterList.Add(new SugarParameter("@inputUserID", "%" + transferParams["KeyWords"].ToString() + "%"));
                        break;
                    case "ProductCode":
                        wSql.Append(" and exists (select 1 from ListingSkuRelational c where c.SKU collate Chinese_PRC_CI_AS =a.Sku and c.ProductCode like @ProductCode ) ");
                        parameterList.Add(new SugarParameter("@ProductCode", "%" + transferParams["KeyWords"].ToString() + "%"));
                        break;
                }
            }
            //状态
            if (transferParams["Status"].ToString() != "")
            {
                wSql.Append(" and a.Status=@Status");
                parameterList.Add(new SugarParameter("@Status", transferParams["Status"].ToString()));
            }


            //选中导出
            if (transferParams.ContainsKey("Ids") && transferParams["Ids"].ToString() != "")
            {
                // Selected IDs are bound as trimmed string parameters @Id0, @Id1 and so on, and
                // they narrow the other filters rather than replacing them.
                List<string> idList = transferParams["Ids"].ToString().Split(',').ToList();
                List<string> idParams = new List<string>();
                for (int i = 0; i < idList.Count; i++)
                {
                    idParams.Add("@Id" + i.ToString());
                    parameterList.Add(new SugarParameter("@Id" + i.ToString(), idList[i].Trim()));
                }
                wSql.AppendFormat(" and a.id in({0})", string.Join(",", idParams.ToArray()));
            }

            // The same row_number wrapper is used as in the list query, but with no range filter
            // and no count. Every filtered row is returned, along with the extra num column.
            string strSql = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2;
", orderBy, string.Format(@"select {0} from {1} where {2} ", columnStr, formStr, wSql));

            try
            {
                // The parameter list is passed as a List here, whereas the list query passes an
                // array.
                DataSet ds = dal.GetDataSetAll(strSql, parameterList);
                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 是否存在该记录,除已删除之外,是否存在相同SKU和发布状态的数据
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="SKU"></param>
        /// <returns></returns>
        public bool AmazonListingFollowExists(string SellerID, string SKU, string Status)
        {
            try
            {
                BaseBLL<object> dal = new BaseBLL<object>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

                // Values are written into the condition text rather than bound as parameters.
                // Nulls become empty strings, and each single quote is doubled, so O'Brien is
                // written as O''Brien.
                return dal.CheckExist("Amazon_InventoryLoader", string.Format(" ISNULL(IsDel,0)=0 and  SellerID='{0}' and SKU='{1}' and Status='{2}'", (SellerID ?? "").Replace("'", "''"), (SKU ?? "").Replace("'", "''"), (Status ?? "").Replace("'", "''")));
            }
            catch (Exception ex)
            {
                // Any error reports false, the same answer as "no such record".
                return false;
            }
        }

        #region 保存数据

        /// <summary>
        /// 保存数据
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public int SaveAmazonListingFollow(QUASATOR.Model.AmazonInventoryloader request)
        {
            // The data layer's type argument is not used by the insert itself.
            BaseBLL<QUASATOR.Model.Response.DataListResponse<QUASATOR.Model.AmazonInventoryloader>> dal = new BaseBLL<QUASATOR.Model.Response.DataListResponse<QUASATOR.Model.AmazonInventoryloader>>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            StringBuilder srtSql = new StringBuilder();
            srtSql.Append("insert into Amazon_InventoryLoader(");
            srtSql.Append("sku,product_id,product_id_type,price,item_condition,quantity,add_delete,will_ship_internationally,expedited_shipping,item_note,fulfillment_center_id,status,inputUserID,inputDate,lastupdate,SellerID,feedSubmissionId,errorMessage,handling_time,batteries_required,supplier_declared_dg_hz_regulation1,IsDel)");
            srtSql.Append(" values (");
            // IsDel is fixed to 0, so new rows show up in the list, export and existence queries.
            srtSql.Append("@sku,@product_id,@product_id_type,@price,@item_condition,@quantity,@add_delete,@will_ship_internationally,@expedited_shipping,@item_note,@fulfillment_center_id,@status,@inputUserID,@inputDate,@lastupdate,@SellerID,@feedSubmissionId,@errorMessage,@handling_time,@batteries_required,@supplier_declared_dg_hz_regulation1,0)");
            // The batch ends with a select of @@IDENTITY, but the method returns the
            // ExecuteNonQuery result.
            srtSql.Append(";select @@IDENTITY");

            // All values, including inputDate and lastupdate, are taken from the request as given.
            SqlSugar.SugarParameter[] parameters = new SqlSugar.SugarParameter[] 
            {
            new SqlSugar.SugarParameter("@sku",request.Sku),					    
            new SqlSugar.SugarParameter("@product_id",request.ProductId),				    
            new SqlSugar.SugarParameter("@product_id_type",request.ProductIdType),				    
            new SqlSugar.SugarParameter("@price",request.Price),				    
            new SqlSugar.SugarParameter("@item_condition",request.ItemCondition),	   			    
            new SqlSugar.SugarParameter("@quantity",request.Quantity),				    
            new SqlSugar.SugarParameter("@add_delete",request.AddDelete),				    
            new SqlSugar.SugarParameter("@will_ship_internationally",request.WillShipInternationally),				    
            new SqlSugar.SugarParameter("@expedited_shipping",request.ExpeditedShipping),				    
            new SqlSugar.SugarParameter("@item_note",request.ItemNote),				    
            new SqlSugar.SugarParameter("@fulfillment_center_id",request.FulfillmentCenterId),
            new SqlSugar.SugarParameter("@status",request.Status),			    
            new SqlSugar.SugarParameter("@inputUserID",request.InputUserID),				    
            new SqlSugar.SugarParameter("@inputDate",request.InputDate),				    
            new SqlSugar.SugarParameter("@lastupdate",request.Lastupdate),				    
            new SqlSugar.SugarParameter("@SellerID",request.SellerID),
            new SqlSugar.SugarParameter("@feedSubmissionId",request.FeedSubmissionId),
            new SqlSugar.SugarParameter("@errorMessage",request.ErrorMessage),
            new SqlSugar.SugarParameter("@handling_time",request.HandlingTime),
            new SqlSugar.SugarParameter("@batteries_required", request.BatteriesRequired),
            new SqlSugar.SugarParameter("@supplier_declared_dg_hz_regulation1", request.supplier_declared_dg_hz_regulation1)
            };
            return dal.ExecuteNonQuery(srtSql.ToString(), parameters);
        }
        #endregion

        /// <summary>
        /// 判断除已删除的记录以外，记录是否存在
        /// </summary>
        /// <param name="SellerID"></param>
        /// <param name="SKU"></param>
        /// <param name="Status"></param>
        /// <returns></returns>
        public bool Exists(string SellerID, string SKU, string Status)
        {
            // This is the parameterized counterpart of AmazonListingFollowExists. Here exceptions
            // propagate instead of becoming false.
            BaseBLL<object> dal = new BaseBLL<object>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            SqlSugar.SugarParameter[] parameters = new SqlSugar.SugarParameter[] 
             {
            new SqlSugar.SugarParameter("@SellerID",SellerID),					    
            new SqlSugar.SugarParameter("@SKU",SKU),
            new SqlSugar.SugarParameter("@Status",Status)
             };
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Amazon_InventoryLoader");
            strSql.Append(" where ISNULL(IsDel,0)=0 and SellerID=@SellerID and SKU=@SKU and Status=@Status ");

            // The first cell of the first table holds count(1), and any positive count means a
            // matching non-deleted row exists.
            return Convert.ToInt32(dal.GetDataSetAll(strSql.ToString(), parameters).Tables[0].Rows[0][0]) > 0;
        }

        /// <summary>
        /// 根据sku和sellerid查询是否已上传fba,存在且status为Unpublished返回true
        /// </summary>
        /// <returns></returns>
        public bool ExistsBySku(string sku, string sellerID)
        {
            BaseBLL<object> dal = new BaseBLL<object>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Amazon_InventoryLoader");
            // The status is fixed to 'Unpublished', and there is no IsDel filter, so soft-deleted
            // rows also count toward the result.
            strSql.Append(" where sku=@sku and status='Unpublished' and  sellerID=@sellerID ");
            SqlSugar.SugarParameter[] parameters = new SqlSugar.SugarParameter[]{
                new SqlSugar.SugarParameter("@sku",sku ),
                new SqlSugar.SugarParameter("@sellerID",sellerID )
                };
            return Convert.ToInt32(dal.GetDataSetAll(strSql.ToString(), parameters).Tables[0].Rows[0][0]) > 0;
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int Add(QUASATOR.Model.Listing.Amazon_InventoryLoader model)
        {
            // This uses the same column list as SaveAmazonListingFollow but takes the other model
            // type.
            BaseBLL<object> dal = new BaseBLL<object>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Amazon_InventoryLoader(");
            strSql.Append("sku,product_id,product_id_type,price,item_condition,quantity,add_delete,will_ship_internationally,expedited_shipping,item_note,fulfillment_center_id,status,inputUserID,inputDate,lastupdate,SellerID,feedSubmissionId,errorMessage,handling_time,batteries_required,supplier_declared_dg_hz_regulation1,IsDel)");
            strSql.Append(" values (");
            strSql.Append("@sku,@product_id,@product_id_type,@price,@item_condition,@quantity,@add_delete,@will_ship_internationally,@expedited_shipping,@item_note,@fulfillment_center_id,@status,@inputUserID,@inputDate,@lastupdate,@SellerID,@feedSubmissionId,@errorMessage,@handling_time,@batteries_required,@supplier_declared_dg_hz_regulation1,0)");
            strSql.Append(";select @@IDENTITY");
            SqlSugar.SugarParameter[] parameters = new SqlSugar.SugarParameter[]{
new SqlSugar.SugarParameter("@sku",model.sku ),
					new SqlSugar.SugarParameter("@product_id",model.product_id ),
					new SqlSugar.SugarParameter("@product_id_type",model.product_id_type ),
					new SqlSugar.SugarParameter("@price",model.price ),
					new SqlSugar.SugarParameter("@item_condition",model.item_condition ),
					new SqlSugar.SugarParameter("@quantity",model.quantity ),
					new SqlSugar.SugarParameter("@add_delete",model.add_delete ),
					new SqlSugar.SugarParameter("@will_ship_internationally",model.will_ship_internationally ),
					new SqlSugar.SugarParameter("@expedited_shipping",model.expedited_shipping ),
					new SqlSugar.SugarParameter("@item_note",model.item_note ),
					new SqlSugar.SugarParameter("@fulfillment_center_id",model.fulfillment_center_id ),
					new SqlSugar.SugarParameter("@status",model.status ),
					new SqlSugar.SugarParameter("@inputUserID",model.inputUserID ),
					new SqlSugar.SugarParameter("@inputDate",DateTime.Now ),
					new SqlSugar.SugarParameter("@lastupdate",DateTime.Now ),
					new SqlSugar.SugarParameter("@SellerID",model.SellerID ),
					new SqlSugar.SugarParameter("@feedSubmissionId",model.feedSubmissionId ),
					new SqlSugar.SugarParameter("@errorMessage",model.errorMessage ),
					new SqlSugar.SugarParameter("@handling_time",model.handling_time ),
					new SqlSugar.SugarParameter("@batteries_required", model.batteries_required),
					new SqlSugar.SugarParameter("@supplier_declared_dg_hz_regulation1", model.supplier_declared_dg_hz_regulation1)};
            // The batch again ends with a select of @@IDENTITY, and ExecuteNonQuery's return value
            // is passed straight back to the caller.
            return dal.ExecuteNonQuery(strSql.ToString(), parameters);
        }
    }
}
