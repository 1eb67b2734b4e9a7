using Newtonsoft.Json;

using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Listing;
using QUASATOR.Model.Listing.Request;
using QUASATOR.Model.Listing.Response;
using QUASATOR.Model.Response;

using SqlSugar;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.Listing
{
    /// <summary>
    /// Keeps no state of its own; every method reads the inherited tokenResponse for the connection
    /// string and, in a few places, the user id, so the constructor used decides which database all
    /// calls reach.
    /// </summary>
    public class ListingBussiness : BaseBussiness
    {
        /// <summary>
        /// Points the inherited tokenResponse at MainDBConn, so an instance built this way runs
        /// every query against the main database rather than a tenant one.
        /// </summary>
        public ListingBussiness() => tokenResponse.DBconnstr = MainDBConn;
        /// <summary>
        /// Replaces the inherited tokenResponse with the caller's token, so all later calls use
        /// that token's DBconnstr and UserID.
        /// </summary>
        public ListingBussiness(TokenResponse token) => tokenResponse = token;

        private static string EscapeNested(string value)
        {
            return (value ?? string.Empty).Replace("'", "''''");
        }

        /// <summary>
        /// Accepts only a comma-separated list of names made of word characters, dots and square
        /// brackets, each optionally followed by asc or desc in any case, with surrounding
        /// whitespace trimmed. "InputDate desc, [ID]" passes. Anything with quotes, parentheses,
        /// semicolons or a second word other than asc/desc fails, and null fails.
        /// </summary>
        private static bool IsSafeSortClause(string sort)
        {
            return sort != null && Regex.IsMatch(sort.Trim(), @"^[\w\.\[\]]+(\s+(asc|desc))?(\s*,\s*[\w\.\[\]]+(\s+(asc|desc))?)*$", RegexOptions.IgnoreCase);
        }


        #region 禁售词
        /// <summary>
        /// Adds one banned keyword row and reports its new id. No duplicate check is made, so
        /// saving the same keyword twice gives two rows.
        /// </summary>
        public AddListingProductBlackResult SaveListingProductBlack(ListingProductBlackReq req)
        {
            AddListingProductBlackResult result = new AddListingProductBlackResult();
            // Each platform flag is "1" when req.Prohibit contains that platform name spelled
            // exactly as written here ("AliExpress", "eBay", "Amazon") and "0" otherwise, so
            // req.Prohibit must not be null. Site and Type fields are stored empty, and Isvalid is
            // always "1", which is the only value QueryListingProductBlackList shows.
            int id = new BaseBLL<ProductTitleBlackList>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr)).InsertModel(new QUASATOR.Model.Listing.ProductTitleBlackList()
            {
                AmazonSite = string.Empty,
                EbaySite = string.Empty,
                InputDate = DateTime.Now,
                InputUserID = tokenResponse.UserID,
                Isvalid = "1",
                Keyword = req.Keyword,
                Memo = req.Memo,
                ProhibitAliExpress = req.Prohibit.Contains("AliExpress") ? "1" : "0",
                ProhibitEbay = req.Prohibit.Contains("eBay") ? "1" : "0",
                ProhibitAmazon = req.Prohibit.Contains("Amazon") ? "1" : "0",
                Type = string.Empty
            });
            // The id is whatever InsertModel returns for the inserted row. IsSuccess is set
            // without checking it.
            result.Id = id;
            result.IsSuccess = true;


            return result;
        }

        /// <summary>
        /// Removes the rows whose ID is in the list from ProductTitleBlackList outright rather than
        /// clearing Isvalid. An empty list matches no row, and IsSuccess is still reported as true.
        /// </summary>
        public AddListingProductBlackResult DeleteListingProductBlack(List<int> Ids)
        {
            AddListingProductBlackResult result = new AddListingProductBlackResult();
            new BaseBLL<ProductTitleBlackList>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr)).DeleteObject(t => Ids.Contains(t.ID));
            result.IsSuccess = true;
            return result;
        }

        /// <summary>
        /// Returns one page of banned keywords with a total count. The paging SQL is assembled as
        /// text inside a T-SQL batch and run with exec.
        /// </summary>
        public DataListResponse<ListingProductBlackResponse> QueryListingProductBlackList(QueryListingProductBlackReq req)
        {
            BaseBLL<DataListResponse<ListingProductBlackResponse>> bll = new BaseBLL<DataListResponse<ListingProductBlackResponse>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<ListingProductBlackResponse> response = new DataListResponse<ListingProductBlackResponse>();

            // {0} takes an optional TOP clause and {1} takes the column list. ''1'' is doubled
            // because this text ends up inside a T-SQL string literal, where it turns back into
            // '1'. The trailing "where 1=1" lets every condition fragment start with "and".
            string Sql = "select {0} {1} from ( \n select ID,Keyword,InputUserID,InputDate,Memo,Type,ProhibitAmazon,AmazonSite,ProhibitEbay,EbaySite,ProhibitAliExpress,Isvalid from ProductTitleBlackList where isvalid=''1''  )as tmp where 1=1 \n ";
            string field = " * ";
            string order = " order by InputDate desc ";

            // set nocount on keeps row-count messages out of the batch, so the DataSet holds only
            // the two result sets from exec.
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(max)\n");
            builder.Append("declare @SqlCondition varchar(max)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            // The caller's sort replaces the default InputDate desc only when field and direction
            // together pass IsSafeSortClause. Otherwise the default order stays, so a rejected
            // sort is ignored rather than reported.
            if (req.SortField.IsNotNull() && IsSafeSortClause(req.SortField + " " + StringHelper.NullToString(req.SortType)))
            {
                order = " order by " + req.SortField + " " + StringHelper.NullToString(req.SortType) + " \n";
            }

            if (req.KeyWord.IsNotNull())
            {
                // An exact match (an IN list with one value), not a substring search. EscapeNested
                // is used because the keyword sits inside a literal that exec parses a second
                // time.
                builder.Append("set @SqlCondition = @SqlCondition + ' and KeyWord  in ( ''" + EscapeNested(req.KeyWord) + "'')'\n");
            }

            if (req.CreationDateFrom.IsNotNull())
            {
                // The day text is spliced in raw with " 00:00" after it, so a day D becomes
                // InputDate >= 'D 00:00'. The upper bound below uses " 23:59", which leaves out
                // rows stamped within the last minute of the day.
                builder.Append("set @SqlCondition = @SqlCondition + ' and InputDate  >= ''" + req.CreationDateFrom + " 00:00'''\n");
            }

            if (req.CreationDateTo.IsNotNull())
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and InputDate  <= ''" + req.CreationDateTo + " 23:59'''\n");
            }

            // Each recognised platform adds one flag condition, compared case-insensitively, and
            // the conditions are joined with and. Asking for eBay and Amazon therefore returns
            // only keywords banned on both. Unknown names add nothing.
            if (req.Prohibit != null && req.Prohibit.Count > 0)
            {
                req.Prohibit.ForEach(p =>
                {
                    if (p.ToLower().Equals("ebay"))
                    {
                        builder.Append("set @SqlCondition = @SqlCondition +  'and ProhibitEbay =  ''1''' \n");
                    }
                    if (p.ToLower().Equals("amazon"))
                    {
                        builder.Append("set @SqlCondition = @SqlCondition +  'and ProhibitAmazon =  ''1'''\n");
                    }
                    if (p.ToLower().Equals("aliexpress"))
                    {
                        builder.Append("set @SqlCondition = @SqlCondition +  'and ProhibitAliExpress =  ''1'''\n");
                    }

                });
            }

            // str() turns PageSize into text inside the dynamic statement, so the first SELECT
            // reads "select top <PageSize> * from (...) as tmp where 1=1".
            builder.Append("set @ExecSql = '" + string.Format(Sql, "top ' + str(" + req.PageSize + ") + '", field) + "'\n");
            // Page 1 needs only the filter and order. Later pages skip earlier rows with a NOT IN
            // subquery that repeats the same filter and order.
            if (req.PageNum == 1)
            {
                builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            }
            else
            {
                // Example: PageNum 3 and PageSize 20 gives "and ID not in (select top 40 ID ...
                // order by ...)" followed by the filter and order again, so the outer TOP 20
                // returns rows 41 to 60. This only works if the subquery and the outer query use
                // the same condition and sort, which is why both receive @SqlCondition and the
                // same order text.
                builder.Append("set @ExecSql = @ExecSql + ' and  ID not in (" + string.Format(Sql, "top ' + str((" + req.PageNum + " - 1) * " + req.PageSize + ") + '", "ID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
            }
            // Adds a second SELECT with count(1) and no TOP or ORDER BY, so exec returns the count
            // as a second result set. It counts every row that matches the filter.
            builder.Append("set @ExecSql = @ExecSql +  '" + string.Format(Sql, "", "count(1)") + "' + @SqlCondition\n");
            builder.Append("exec(@ExecSql)\n");
            try
            {

                // Table 0 holds the page rows and table 1 the count, in the order they were
                // appended to @ExecSql.
                DataSet ds = bll.GetDataSetAll(builder.ToString());
                // ADO.NET names the unnamed count column Column1, and looking up a DataRow column
                // by name ignores case. count(1) produces an int, so the unboxing cast matches.
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<ListingProductBlackResponse>();

                return response;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 普源接口旧的方法
        /// <summary>
        /// 检查链接是否存在
        /// </summary>
        /// <param name="serllerID">店铺ID</param>
        /// <param name="sku">SKU</param>
        /// <param name="type">ebay,amazon,aliexpress,wish</param>
        /// <returns></returns>
        public bool ExistListing(string serllerID, string sku, string type)
        {
            // Counts listing rows in the platform's tables for this seller and SKU. Both values go
            // in as SQL parameters, so no quoting is needed here.
            string Sql = "";
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@SellerID",serllerID),
                new SqlParameter("@sku",sku)
            };
            // The platform name is matched after trimming and lower-casing, so " eBay " selects
            // the ebay branch. type must not be null.
            switch (type.Trim().ToLower())
            {
                case "ebay":
                    // The left join to variations lets the SKU match either the item SKU or any
                    // variation SKU. ltrim drops leading spaces from the stored SKU before
                    // comparing, and SQL Server's = already ignores trailing spaces.
                    Sql = @"select  Count(*) from eBaySelling 
left join eBaySelling_Variation on eBaySelling .ItemID =eBaySelling_Variation.ItemID 
where SellerID =@SellerID and (ltrim(eBaySelling_Variation.SKU) =@sku or ltrim(eBaySelling.SKU)=@sku) 
";
                    break;
                case "amazon":
                    Sql = @"select  Count(*) from Amazon_Listing where SellerID=@SellerID and ltrim(SellerSKU) =@sku 
";
                    break;
                case "aliexpress":
                    Sql = @"select  Count(*) from AliExpress_ListingDtl_SKU 
inner join AliExpress_Listing On AliExpress_Listing.ProductId =AliExpress_ListingDtl_SKU.ProductID 
where (ltrim(AliExpress_ListingDtl_SKU.SkuCode)=@sku or ltrim(AliExpress_Listing.SkuCode)=@sku) and SellerID =@SellerID";
                    break;
                case "wish":
                    Sql = @"select Count(*) from Wish_Selling 
left join Wish_Selling_Variation on Wish_Selling_Variation.product_id =Wish_Selling.product_id 
where SellerID =@SellerID and (ltrim(Wish_Selling.parent_sku) =@sku or ltrim(Wish_Selling_Variation.SKU)=@sku) 
";
                    break;
                // Shopify listings are always reported as existing, and no query runs.
                case "shopify":
                    return true;
            }
            // Exists gets the count query with the two parameters and returns its verdict.
            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(base.tokenResponse.DBconnstr), Sql, parameters);
        }


        #endregion

        #region 批量跟卖
        /// <summary>
        /// Reads the request's sort and paging values and returns a DataListResponse. No query is
        /// run against the database in this method.
        /// </summary>
        public DataListResponse<QUASATOR.Model.Listing.Response.AmazonInventoryLoaderResponse> GetAmazonListingFollowList(SelectAmazonListingFollowListRequest request)
        {
            BaseBLL<QUASATOR.Model.Listing.Response.AmazonInventoryLoaderResponse> bll = new BaseBLL<QUASATOR.Model.Listing.Response.AmazonInventoryLoaderResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<QUASATOR.Model.Listing.Response.AmazonInventoryLoaderResponse> response = new DataListResponse<QUASATOR.Model.Listing.Response.AmazonInventoryLoaderResponse>();

            string orderbyStr = string.Empty;
            if (!string.IsNullOrEmpty(request.SortField))
                orderbyStr = string.Format(" {0} {1}", request.SortField, request.SortType);

            // The defaults of 1 and 10 for lower and upper are overwritten below. A PageNum below
            // 1 is treated as page 1.
            int pageIndex = request.PageNum, pageSize = request.PageSize,
                lower = 1,
                upper = 10;
            if (pageIndex < 1)
            {
                pageIndex = 1;
            }

            pageIndex -= 1;

            // The page number is converted to a 1-based row range. Example: PageNum 3 and PageSize
            // 20 give pageIndex 2, lower 41 and upper 60.
            lower = pageIndex * pageSize + 1;
            upper = (pageIndex * pageSize) + pageSize;

            List<SugarParameter> SugarParameterList = new List<SugarParameter>();
            SugarParameterList.Add(new SugarParameter("@lower", lower));
            SugarParameterList.Add(new SugarParameter("@upper", upper));



            StringBuilder builder = new StringBuilder();
            builder.Append(" 1=1 and ISNULL(a.IsDel,0)=0");


            return response;
        }

        /// <summary>
        /// Soft-deletes follow-sell loader rows and writes one SystemLog row per affected record.
        /// Returns 0 on any exception.
        /// </summary>
        public int DelAmazonListingFollowList(List<int> Ids, string UserID, string IP)
        {
            try
            {
                BaseBLL<object> bll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                // The log INSERT reads seller and SKU from each target row and builds the
                // description text from them. RecordID is a NEWID with dashes removed and
                // lower-cased, 32 characters. The IDs are joined into both IN lists as numbers. An
                // empty list produces "in ()", which SQL Server rejects, and the catch then
                // returns 0.
                string sql = $@"
                insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
                select lower(REPLACE(NEWID(), '-', '')),getdate(),@UserID UserID,@IP IP,'301002','在批量跟卖模块删除了SellerID:'+a.SellerID+',SKU:'+a.sku COLLATE Chinese_PRC_CS_AS  as Description   from dbo.Amazon_InventoryLoader a where ID in ({string.Join(",", Ids.ToArray())});
               
                update Amazon_InventoryLoader set IsDel=1 where ID in ({string.Join(",", Ids.ToArray())})";
                SugarParameter[] SugarParameterList = new SugarParameter[] {
                    new SugarParameter("@UserID",UserID),
                    new SugarParameter("@IP",IP)
            };
                // User and IP travel as parameters. The row count reported is whatever
                // bll.ExecuteNonQuery returns for the two-statement batch.
                return bll.ExecuteNonQuery(sql, SugarParameterList);

            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Returns every non-deleted loader row with add_delete 'a' for the given seller, without
        /// paging, for export. The dictionary must contain SellerID, KeyWords, SearchMode and
        /// Status, since those are read with the indexer. Ids is optional.
        /// </summary>
        public DataTable ExportAmazonListingFollowList(IDictionary<string, object> transferParams)
        {
            BaseBLL<DataTable> bll = new BaseBLL<DataTable>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<QUASATOR.Model.Listing.Amazon_InventoryLoader> response = new DataListResponse<QUASATOR.Model.Listing.Amazon_InventoryLoader>();

            // ''a'' is doubled because the template lands inside the @ExecSql literal.
            string Sql = @"select {0} from Amazon_InventoryLoader  as a  where add_delete =''a'' and ISNULL(a.IsDel,0)=0 ";
            string field = "  ";
            field += " SellerID,sku [Merchant SKU],product_id [ASIN/ISBN], ";
            field += " case product_id_type when '1' then 'ASIN' when '2' then 'ISBN' when '3' then 'UPC' when '4' then 'EAN' else product_id_type end ProcudtType, ";
            field += " case item_condition when '1' then 'Used Like New' when '2' then 'Used Very Good' when '3' then 'Used Good' when '4' then 'Used Acceptable' when '5' then 'Collectible Like New'  ";
            field += " when '6' then 'Collectible Very Good' when '7' then 'Collectible Good' when '8' then 'Collectible Acceptable' when '9' then 'Not used' when '10' then 'Refurbished' when '11' then 'New'  ";
            field += " else item_condition end Condition ";
            field += " ,item_note [Condition Note],Price,quantity,Fulfillment_center_id  ";
            field += " ,InputDate,InputUserID,Status,ErrorMessage ";
            // The column list is written with single quotes for readability and then doubled in
            // one pass, because it is spliced into the @ExecSql literal once. The CASE expressions
            // turn product_id_type and item_condition codes into the labels listed here, and
            // unknown codes pass through unchanged.
            field = field.Replace("'", "''");
            string order = " order by a.inputdate desc";

            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(max)\n");
            builder.Append("declare @SqlCondition varchar(max)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            // The seller value goes into the IN list without escaping, so it must not contain
            // quotes.
            builder.Append("set @SqlCondition = @SqlCondition + ' and a.SellerID in (''" + transferParams["SellerID"].ToString() + "'')'\n");

            // The keyword is used only when SearchMode is one of the three names below. Any other
            // mode ignores the keyword. SKU search lower-cases both sides, while product id and
            // user searches keep the case as given.
            if (transferParams["KeyWords"].ToString() != "")
            {
                switch (transferParams["SearchMode"].ToString())
                {
                    case "SellerSKU":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(a.SKU) like ''%" + EscapeNested(transferParams["KeyWords"].ToString().ToLower()) + "%'''\n");
                        break;
                    case "ProductID":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and a.product_id like ''%" + EscapeNested(transferParams["KeyWords"].ToString()) + "%'''\n");
                        break;
                    case "inputUserID":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and a.inputUserID like ''%" + EscapeNested(transferParams["KeyWords"].ToString()) + "%'''\n");
                        break;
                }

            }
            if (transferParams["Status"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and a.Status=''" + EscapeNested(transferParams["Status"].ToString()) + "'''\n");
            }
            // Ids is spliced in as written, so it must already be a comma-separated list of
            // numbers.
            if (transferParams.ContainsKey("Ids") && transferParams["Ids"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and a.id in (" + transferParams["Ids"].ToString() + ")'\n");
            }

            // No TOP and no count query, so exec returns a single result set, table 0.
            builder.Append("set @ExecSql = '" + string.Format(Sql, field) + "'\n");
            builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            builder.Append("exec(@ExecSql)\n");
            try
            {
                return bll.GetDataSetAll(builder.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reports whether a non-deleted loader row already has this seller, SKU and status. Each
        /// value has its quotes doubled once because it sits in a single literal. A null value
        /// becomes an empty string in the condition. Any exception gives false.
        /// </summary>
        public bool AmazonListingFollowExists(string SellerID, string SKU, string Status)
        {
            try
            {
                BaseBLL<object> bll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

                return bll.CheckExist("Amazon_InventoryLoader", $" ISNULL(IsDel,0)=0 and  SellerID='{SellerID?.Replace("'", "''")}' and SKU='{SKU?.Replace("'", "''")}' and Status='{Status?.Replace("'", "''")}'");

            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Inserts one loader row from the request, with every column passed as a parameter and
        /// IsDel fixed at 0, so the row shows up in the export and is counted by
        /// AmazonListingFollowExists.
        /// </summary>
        public int SaveAmazonListingFollow(AmazonInventoryLoaderRequest request)
        {
            BaseBLL<DataListResponse<QUASATOR.Model.Listing.Amazon_InventoryLoader>> bll = new BaseBLL<DataListResponse<QUASATOR.Model.Listing.Amazon_InventoryLoader>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            StringBuilder builder = new StringBuilder();
            builder.Append("insert into Amazon_InventoryLoader(");
            builder.Append("sku,product_id,product_id_type,price,item_condition,quantity,add_delete,will_ship_internationally,expedited_shipping,item_note,fulfillment_center_id,status,inputUserID,inputDate,lastupdate,SellerID,feedSubmissionId,errorMessage,handling_time,batteries_required,supplier_declared_dg_hz_regulation1,IsDel)");
            builder.Append(" values (");
            builder.Append("@sku,@product_id,@product_id_type,@price,@item_condition,@quantity,@add_delete,@will_ship_internationally,@expedited_shipping,@item_note,@fulfillment_center_id,@status,@inputUserID,@inputDate,@lastupdate,@SellerID,@feedSubmissionId,@errorMessage,@handling_time,@batteries_required,@supplier_declared_dg_hz_regulation1,0)");
            // The batch ends with select @@IDENTITY, which returns the identity generated by this
            // insert on this connection.
            builder.Append(";select @@IDENTITY");//获取ID
            SugarParameter[] SugarParameterList = new SugarParameter[] {
                    new SugarParameter("@sku",request.sku),
                   new SugarParameter("@product_id",request.product_id),
                   new SugarParameter("@product_id_type",request.product_id_type),
                   new SugarParameter("@price",request.price),
                   new SugarParameter("@item_condition",request.item_condition),
                   new SugarParameter("@quantity",request.quantity),
                   new SugarParameter("@add_delete",request.add_delete),
                   new SugarParameter("@will_ship_internationally",request.will_ship_internationally),
                   new SugarParameter("@expedited_shipping",request.expedited_shipping),
                   new SugarParameter("@item_note",request.item_note),
                   new SugarParameter("@fulfillment_center_id",request.fulfillment_center_id),
                   new SugarParameter("@status",request.status),
                   new SugarParameter("@inputUserID",request.inputUserID),
                   new SugarParameter("@inputDate",request.inputDate),
                   new SugarParameter("@lastupdate",request.lastupdate),
                   new SugarParameter("@SellerID",request.SellerID),
                   new SugarParameter("@feedSubmissionId",request.feedSubmissionId),
                   new SugarParameter("@errorMessage",request.errorMessage),
                   new SugarParameter("@handling_time",request.handling_time),
                   new SugarParameter("@batteries_required",request.batteries_required),
                   new SugarParameter("@supplier_declared_dg_hz_regulation1",request.supplier_declared_dg_hz_regulation1)

                    };
            return bll.ExecuteNonQuery(builder.ToString(), SugarParameterList);
        }
        #endregion

        #region 批量降价
        /// <summary>
        /// 删除批量降价任务
        /// </summary>
        /// <param name="Ids"></param>
        /// <returns></returns>
        public int DelAmazonChangePriceTask(List<int> Ids, string UserID, string IP)
        {
            try
            {
                BaseBLL<object> bll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                // Hard-deletes price-change tasks. The SystemLog INSERT has to run first, because
                // its seller and SKU text is read from the rows that the DELETE then removes. An
                // empty ID list produces "in ()", which fails, and the catch returns 0.
                string sql = $@"
                insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
                select lower(REPLACE(NEWID(), '-', '')),getdate(),@UserID UserID,@IP IP,'30150203','在批量更新模块删除了SellerID:'+a.SellerID+',SKU:'+a.sku COLLATE Chinese_PRC_CS_AS  as Description   from dbo.Amazon_ChangePriceTask a where ID in ({string.Join(",", Ids.ToArray())});
               
                delete from Amazon_ChangePriceTask where ID in ({string.Join(",", Ids.ToArray())})";
                SugarParameter[] SugarParameterList = new SugarParameter[] {
                    new SugarParameter("@UserID",UserID),
                    new SugarParameter("@IP",IP)
            };
                return bll.ExecuteNonQuery(sql, SugarParameterList);

            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// 降价log
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<QUASATOR.Model.Listing.AmazonListingChangePriceLogResponse> GetAmazonListingPriceLogList(IDictionary<string, object> transferParams)
        {
            // Returns one page of price-change tasks, each joined to its listing for Asin1. Every
            // failure, including a missing dictionary key, is caught, and the response comes back
            // empty.
            BaseBLL<AmazonListingChangePriceLogResponse> bll = new BaseBLL<AmazonListingChangePriceLogResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<AmazonListingChangePriceLogResponse> response = new DataListResponse<AmazonListingChangePriceLogResponse>();
            // The left join keeps tasks that have no matching listing, and Asin1 is then NULL.
            string Sql = "select {0} {1} from Amazon_ChangePriceTask  as a left join Amazon_Listing as b on a.SellerID=b.SellerID and a.SKU=b.SellerSKU  where 1=1";
            string field = " a.*,b.Asin1 ";
            // DataSort is required and is used as given as the ORDER BY text. This method does no
            // validation of it.
            string order = " order by " + transferParams["DataSort"].ToString();
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(max)\n");
            builder.Append("declare @SqlCondition varchar(max)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            // The try wraps the whole SQL build as well as the query, so a missing optional key is
            // handled the same way as a database error.
            try
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and a.SellerID in (''" + transferParams["SellerID"].ToString() + "'')'\n");
                if (transferParams.ContainsKey("SellerSKU") && !string.IsNullOrEmpty(transferParams["SellerSKU"].ToString()))
                {
                    builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(a.SKU) like ''%" + EscapeNested(transferParams["SellerSKU"].ToString().ToLower()) + "%'''\n");
                }
                if (transferParams["Status"].ToString() != "")
                {
                    builder.Append("set @SqlCondition = @SqlCondition + ' and a.Status=''" + EscapeNested(transferParams["Status"].ToString()) + "'''\n");
                }

                if (transferParams.ContainsKey("startDateFrom") && transferParams["startDateFrom"].ToString() != "")
                {
                    builder.Append("set @SqlCondition = @SqlCondition + ' and  Convert(varchar(10),a.AddTime,23)>= ''" + EscapeNested(transferParams["startDateFrom"].ToString()) + "'''\n");
                }

                if (transferParams.ContainsKey("startDateTo") && transferParams["startDateTo"].ToString() != "")
                {
                    builder.Append("set @SqlCondition = @SqlCondition + ' and Convert(varchar(10),a.AddTime,23)<= ''" + EscapeNested(transferParams["startDateTo"].ToString()) + "'''\n");
                }
                // PageIndex and PageSize are read as text and spliced in, so they must be numeric
                // strings. PageIndex is compared to "1" as a string, and "01" takes the later-page
                // branch.
                builder.Append("set @ExecSql = '" + string.Format(Sql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", field) + "'\n");
                //如果是第一页
                if (transferParams["PageIndex"].ToString() == "1")
                {
                    builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
                }
                else
                {
                    // Same NOT IN paging as QueryListingProductBlackList, keyed on a.ID. Example:
                    // PageIndex 2 and PageSize 50 skip the first 50 task IDs in the requested
                    // order.
                    builder.Append("set @ExecSql = @ExecSql + ' and a.ID not in (" + string.Format(Sql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "a.ID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
                }
                builder.Append("set @ExecSql = @ExecSql + ' " + string.Format(Sql, "", "count(*)") + "' + @SqlCondition\n");
                builder.Append("exec(@ExecSql)\n");

                // The count query counts the joined rows, so a task that matches more than one
                // listing row is counted, and can appear, more than once.
                DataSet ds = bll.GetDataSetAll(builder.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<AmazonListingChangePriceLogResponse>();
            }
            catch
            {
            }
            return response;
        }
        /// <summary>
        /// Reports whether a price-change task exists for this seller, SKU and status, and also for
        /// the effect time when one is given. EffectTime must not be null, because it is trimmed.
        /// </summary>
        public bool AmazonChangePriceExists(string SellerID, string SKU, string Status, string EffectTime)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(1) from Amazon_ChangePriceTask");
            builder.Append(" where SellerID=@SellerID and Sku=@SKU and Status=@Status ");
            // A blank EffectTime drops that condition. @EffectTime stays in the parameter array
            // either way and is simply not referenced.
            if (!string.IsNullOrEmpty(EffectTime.Trim()))
            {
                builder.Append(" and EffectTime=@EffectTime ");
            }
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@SellerID",SellerID),
                    new SqlParameter("@Status",Status),
                    new SqlParameter("@SKU",SKU),
                    new SqlParameter("@EffectTime",EffectTime)
            };

            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), builder.ToString(), parameters);
        }

        /// <summary>
        /// Returns true only when the first Amazon_Listing row for this seller and SKU has a
        /// FulfillmentChannel containing "amazon" in any case. A value such as "Amazon_X" gives
        /// true, and "DEFAULT" gives false.
        /// </summary>
        public bool IsFulfilledByAmazon(string SellerID, string SKU)
        {
            bool isFbaFlag = false;
            string Sql = "select FulfillmentChannel from Amazon_Listing where SellerID=@SellerID and SellerSKU=@SKU";
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@SellerID",SellerID),
                    new SqlParameter("@SKU",SKU)};
            try
            {
                DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters.ToArray());
                // No row, or a null DataSet, leaves the flag false. Only the first row is examined
                // when a seller has duplicate SKUs. Query errors are caught and also give false.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                    if (ds.Tables[0].Rows[0]["FulfillmentChannel"].ToString().ToLower().Contains("amazon"))
                    {
                        isFbaFlag = true;
                    }
            }
            catch
            {
                isFbaFlag = false;
            }
            return isFbaFlag;
        }

        /// <summary>
        /// 取得价格和数量
        /// </summary>
        /// <param name="sellerID"></param>
        /// <param name="sku"></param>
        /// <returns></returns>
        public DataTable GetListingPriceAndQtyBySellerIDAndSKU(string sellerID, string sku)
        {
            // Returns Price and Quantity for every matching listing row. The table is empty when
            // the SKU is unknown.
            StringBuilder builder = new StringBuilder();
            builder.Append(" select Price,Quantity from Amazon_Listing where SellerID=@SellerID and SellerSKU=@SellerSKU ");
            SqlParameter[] parameters = new SqlParameter[]
             {
                new SqlParameter("@SellerID",sellerID),
                 new SqlParameter("@SellerSKU",sku)
             };
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), builder.ToString(), parameters).Tables[0];
        }


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public int AddAmazonChangePriceTaskGenerated(QUASATOR.Model.Listing.Amazon_ChangePriceTaskGenerated model)
        {
            // Inserts one task-generation header and returns its new identity.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Amazon_ChangePriceTaskGenerated(");
            strSql.Append("SellerID,GenerateUserID,GenerateTime,TotalCount,Remark,RecordID,Status)");
            strSql.Append(" values (");
            strSql.Append("@SellerID,@GenerateUserID,@GenerateTime,@TotalCount,@Remark,@RecordID,@Status)");
            // GetSingle returns the first column of the first result set. The INSERT returns no
            // rows, so that value is the identity from select @@IDENTITY.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@SellerID", SqlDbType.VarChar,50),
					new SqlParameter("@GenerateUserID", SqlDbType.VarChar,50),
					new SqlParameter("@GenerateTime", SqlDbType.DateTime),
					new SqlParameter("@TotalCount", SqlDbType.Int,4),
					new SqlParameter("@Remark", SqlDbType.VarChar,500),
					new SqlParameter("@RecordID", SqlDbType.Char,36),
					new SqlParameter("@Status", SqlDbType.VarChar,50)};
            parameters[0].Value = model.SellerID;
            parameters[1].Value = model.GenerateUserID;
            parameters[2].Value = model.GenerateTime;
            parameters[3].Value = model.TotalCount;
            parameters[4].Value = model.Remark;
            parameters[5].Value = model.RecordID;
            parameters[6].Value = model.Status;
            // The parameters are typed with fixed sizes, so longer values are cut to 50, 500 or 36
            // characters by the provider before they reach the table.
            object obj = UserDbHelperSQL.GetSingle(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
            // A null scalar gives 0. Otherwise the identity, returned as a numeric, is converted
            // to int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// Reports whether a SalePrice task exists for this seller, SKU and exact status.
        /// </summary>
        public bool ExistsSalePrice(string SellerID, string SKU, string Status)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Amazon_ChangePriceTask");
            strSql.Append(" where SellerID=@SellerID and Sku=@SKU and Status=@Status and DataType='SalePrice'");
            SqlParameter[] parameters = {
					new SqlParameter("@SellerID", SellerID),
					new SqlParameter("@Status", Status),
                    new SqlParameter("@SKU", SKU)	};
            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }

        /// <summary>
        /// Reports whether a BusinessPrice task exists whose status is anything other than the
        /// literal 'unsumbit'.
        /// </summary>
        public bool ExistsBusinessPrice(string SellerID, string SKU)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Amazon_ChangePriceTask");
            // The literal must match the stored status text exactly. Any other status, including a
            // different spelling, counts as existing.
            strSql.Append(" where SellerID=@SellerID and Sku=@SKU and Status!='unsumbit' and DataType='BusinessPrice'");
            SqlParameter[] parameters = {
					new SqlParameter("@SellerID", SellerID),
                    new SqlParameter("@SKU", SKU)	};
            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }

        /// <summary>
        /// Returns the highest Price across listing rows for this seller and SKU, or 0 when
        /// GetSingle returns null.
        /// </summary>
        public decimal GetMaxPrice(string SellerID, string SKU)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select max(Price) from amazon_listing ");
            strSql.Append(" where SellerID=@SellerID and SellerSKU=@SKU  ");
            SqlParameter[] parameters = {
					new SqlParameter("@SellerID", SellerID),
                    new SqlParameter("@SKU", SKU)	};
            object obj = UserDbHelperSQL.GetSingle(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToDecimal(obj);
            }
        }
        /// <summary>
        /// Reports whether any Amazon account row has this SellerID.
        /// </summary>
        public bool ExistsSellerID(string SellerID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Amazon_Account");
            strSql.Append(" where SellerID=@SellerID  ");
            SqlParameter[] parameters = {
					new SqlParameter("@SellerID", SellerID)	};
            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }

        /// <summary>
        /// Same check as ExistsBusinessPrice for MinMaxPrice tasks, again excluding only the
        /// literal 'unsumbit' status.
        /// </summary>
        public bool ExistsMinMaxPrice(string SellerID, string SKU)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Amazon_ChangePriceTask");
            strSql.Append(" where SellerID=@SellerID and Sku=@SKU and Status!='unsumbit' and DataType='MinMaxPrice'");
            SqlParameter[] parameters = {
					new SqlParameter("@SellerID", SellerID),
                    new SqlParameter("@SKU", SKU)	};
            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }
        #endregion

        #region 价格监控提醒

        /// <summary>
        ///价格监控提醒
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<AmazonPreventFollowSellRemindResponse> GetAmazon_PreventFollowSellRemindList(IDictionary<string, object> transferParams)
        {
            // Returns a page of offer-count alerts, one detail line per row, from completed check
            // runs. Errors are swallowed and give an empty response.
            BaseBLL<AmazonPreventFollowSellRemindResponse> bll = new BaseBLL<AmazonPreventFollowSellRemindResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<AmazonPreventFollowSellRemindResponse> response = new DataListResponse<AmazonPreventFollowSellRemindResponse>();
            // Each log header joins to its detail lines. The left join to the list table adds the
            // current offer count, matched on seller, SKU and ASIN, and that count is NULL when
            // the item is no longer monitored.
            string Sql = "select {0} {1} from  Amazon_PreventFollowSellLog a inner join Amazon_PreventFollowSellLogDtl b on a.ID=b.LogID  ";
            Sql += "  left join Amazon_PreventFollowSellList c on b.sellerID=c.sellerID and b.sku=c.sku and b.asin=c.asin ";
            // Only detail lines whose header status is 'Completed' are shown. The value is doubled
            // for the @ExecSql literal.
            Sql += "  where a.Status=''Completed'' ";
            string field = " b.*,a.UpdateTime,c.offercount as curoffercount ";
            // DataSort is read with the indexer here, before the null check below, so the key and
            // a non-null value are required. The check afterwards only swaps in the trimmed text.
            string order = " order by " + transferParams["DataSort"].ToString();
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(max)\n");
            builder.Append("declare @SqlCondition varchar(max)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            if (transferParams["DataSort"] != null && transferParams["DataSort"].ToString().Trim() != "")
            {
                order = " order by " + transferParams["DataSort"].ToString().Trim();
            }
            // SellerID, KeyWords, SearchMode, InputDateFrom, InputDateTo, LogID, PageSize and
            // PageIndex must all be present. They are spliced in as given, without the quote
            // handling EscapeNested provides.
            builder.Append("set @SqlCondition = @SqlCondition + ' and b.SellerID in (''" + transferParams["SellerID"].ToString() + "'')'\n");
            if (transferParams["KeyWords"].ToString() != "")
            {
                switch (transferParams["SearchMode"].ToString())
                {
                    case "Asin1":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and b.asin = ''" + transferParams["KeyWords"].ToString() + "'''\n");
                        break;
                    case "SellerSKU":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(b.SKU) like ''%" + transferParams["KeyWords"].ToString().ToLower() + "%'''\n");
                        break;
                }
            }
            if (transferParams["InputDateFrom"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and a.UpdateTime >= ''" + transferParams["InputDateFrom"].ToString() + " 0:00:00'''\n");
            }
            if (transferParams["InputDateTo"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and a.UpdateTime <= ''" + transferParams["InputDateTo"].ToString() + " 23:59:59'''\n");
            }
            if (transferParams["LogID"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and b.LogID=" + transferParams["LogID"].ToString() + "'\n");
            }
            // Always applied: only detail lines whose recorded offer count is above their warning
            // threshold count as alerts. Example: an OfferCount of 5 against a warningOfferCount
            // of 3 is listed, while 3 against 3 is not.
            builder.Append("set @SqlCondition = @SqlCondition + ' and b.OfferCount>b.warningOfferCount  '\n");
            builder.Append("set @ExecSql = '" + string.Format(Sql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", field) + "'\n");
            //如果是第一页
            if (transferParams["PageIndex"].ToString() == "1")
            {
                builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            }
            else
            {
                // Paging skips earlier rows by b.ID under the same filter and order.
                builder.Append("set @ExecSql = @ExecSql + ' and b.ID not in (" + string.Format(Sql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "b.ID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
            }


            builder.Append("set @ExecSql = @ExecSql + ' " + string.Format(Sql, "", "count(*)") + "' + @SqlCondition\n");
            builder.Append("exec(@ExecSql)\n");

            // Only the query run is inside try. A failure leaves Total at its default and List
            // unset, and nothing is rethrown.
            try
            {
                DataSet ds = bll.GetDataSetAll(builder.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<AmazonPreventFollowSellRemindResponse>();

            }
            catch (Exception)
            {
            }
            return response;
        }
        /// <summary>
        ///warninglog
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<AmazonPreventFollowSellLogResponse> GetAmazon_PreventFollowSellLogList(IDictionary<string, object> transferParams)
        {
            // Returns a page of check-run headers with no filter, only DataSort ordering and
            // paging.
            BaseBLL<AmazonPreventFollowSellLogResponse> bll = new BaseBLL<AmazonPreventFollowSellLogResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<AmazonPreventFollowSellLogResponse> response = new DataListResponse<AmazonPreventFollowSellLogResponse>();
            string Sql = "select {0} {1} from Amazon_PreventFollowSellLog where 1=1 ";
            string field = " * ";
            string order = " order by " + transferParams["DataSort"].ToString();
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            // These variables are fixed-length, so the built statement must fit in 4000 characters
            // and the condition in 1000. SQL Server silently cuts longer text on assignment.
            builder.Append("declare @ExecSql varchar(4000)\n");
            builder.Append("declare @SqlCondition varchar(1000)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            // @SqlCondition stays empty in this method, so it contributes nothing either time it
            // is concatenated.
            builder.Append("set @ExecSql = '" + string.Format(Sql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", field) + "'\n");
            //如果是第一页
            if (transferParams["PageIndex"].ToString() == "1")
            {
                builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            }
            else
            {
                // Example: PageIndex 4 and PageSize 10 skip the first 30 IDs in DataSort order and
                // return the next 10.
                builder.Append("set @ExecSql = @ExecSql + ' and ID not in (" + string.Format(Sql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "ID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
            }
            builder.Append("set @ExecSql = @ExecSql + ' " + string.Format(Sql, "", "count(*)") + "' + @SqlCondition\n");
            builder.Append("exec(@ExecSql)\n");
            try
            {
                DataSet ds = bll.GetDataSetAll(builder.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<AmazonPreventFollowSellLogResponse>();
            }
            catch (Exception)
            {
            }
            return response;
        }
        /// <summary>
        ///warninglog
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<AmazonPreventFollowSellLogDtlResponse> GetAmazon_PreventFollowSellLogDetailList(IDictionary<string, object> transferParams)
        {
            // Returns a page of detail lines, optionally limited to one LogID. Errors are
            // swallowed.
            BaseBLL<AmazonPreventFollowSellLogDtlResponse> bll = new BaseBLL<AmazonPreventFollowSellLogDtlResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<AmazonPreventFollowSellLogDtlResponse> response = new DataListResponse<AmazonPreventFollowSellLogDtlResponse>();
            string Sql = "select {0} {1} from Amazon_PreventFollowSellLogDtl where 1=1 ";
            string field = " * ";
            // The order is blank, so the TOP query and the NOT IN subquery have no ORDER BY, and
            // SQL Server decides which rows fall on each page.
            string order = "  ";
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(4000)\n");
            builder.Append("declare @SqlCondition varchar(1000)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            // LogID goes in unquoted, so it must be numeric text. An empty string returns lines
            // from all runs.
            if (transferParams["LogID"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and LogID=" + transferParams["LogID"].ToString() + "'\n");
            }
            builder.Append("set @ExecSql = '" + string.Format(Sql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", field) + "'\n");
            //如果是第一页
            if (transferParams["PageIndex"].ToString() == "1")
            {
                builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            }
            else
            {
                // Paging by ID with the same blank order on both sides.
                builder.Append("set @ExecSql = @ExecSql + ' and ID not in (" + string.Format(Sql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "ID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
            }
            builder.Append("set @ExecSql = @ExecSql + ' " + string.Format(Sql, "", "count(*)") + "' + @SqlCondition\n");
            builder.Append("exec(@ExecSql)\n");
            try
            {
                DataSet ds = bll.GetDataSetAll(builder.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<AmazonPreventFollowSellLogDtlResponse>();
            }
            catch (Exception)
            {
            }
            return response;
        }
        /// <summary>
        ///导出warninglog 详情
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataTable ExportAmazon_PreventFollowSellLogDetailList(IDictionary<string, object> transferParams)
        {
            // Returns every detail line, optionally for one LogID and in a caller-given order, for
            // export. Errors are rethrown.
            BaseBLL<DataTable> bll = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string Sql = "select {0} from Amazon_PreventFollowSellLogDtl where 1=1 ";
            string field = " sellerID,sku,asin,offercount,warningOfferCount,BuyBoxPrice,BelongsToRequester ";
            string order = " ";
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(4000)\n");
            builder.Append("declare @SqlCondition varchar(1000)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            // A null or blank DataSort leaves the single-space order, so rows come back unsorted.
            // Otherwise the trimmed text becomes the ORDER BY.
            if (transferParams["DataSort"] != null && transferParams["DataSort"].ToString().Trim() != "")
            {
                order = " order by " + transferParams["DataSort"].ToString().Trim();
            }
            if (transferParams["LogID"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and LogID=" + transferParams["LogID"].ToString() + "'\n");
            }
            builder.Append("set @ExecSql = '" + string.Format(Sql, field) + "'\n");
            builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            builder.Append("exec(@ExecSql)\n");
            try
            {
                // Only one SELECT runs, so table 0 holds the whole export.
                return bll.GetDataSetAll(builder.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
        #endregion

        #region 价格监控设置
        /// <summary>
        ///价格监控设置
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<AmazonPreventFollowSellListResponse> GetAmazon_PreventFollowSellList(IDictionary<string, object> transferParams)
        {
            // Returns a page of monitored items from Amazon_PreventFollowSellList. Errors are
            // swallowed.
            BaseBLL<AmazonPreventFollowSellListResponse> bll = new BaseBLL<AmazonPreventFollowSellListResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<AmazonPreventFollowSellListResponse> response = new DataListResponse<AmazonPreventFollowSellListResponse>();
            string Sql = "select {0} {1} from Amazon_PreventFollowSellList where 1=1";
            string field = " * ";
            string order = " order by " + transferParams["DataSort"].ToString().Trim();
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(max)\n");
            builder.Append("declare @SqlCondition varchar(max)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            // Unlike the alert list, an empty SellerID here is allowed and returns items for all
            // sellers.
            if (transferParams["SellerID"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and SellerID in (''" + transferParams["SellerID"].ToString() + "'')'\n");
            }
            // UserID is optional. When present it limits rows to items whose Updater equals it
            // exactly.
            if (transferParams.ContainsKey("UserID") && !string.IsNullOrEmpty(transferParams["UserID"].ToString()))
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and Updater = ''" + transferParams["UserID"].ToString() + "'''\n");
            }
            // KeyWords is used only with SearchMode "Asin1" (exact ASIN) or "SellerSKU"
            // (substring, lower-cased). Other modes ignore it.
            if (transferParams["KeyWords"].ToString() != "")
            {
                switch (transferParams["SearchMode"].ToString())
                {
                    case "Asin1":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and asin = ''" + transferParams["KeyWords"].ToString() + "'''\n");
                        break;
                    case "SellerSKU":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(SKU) like ''%" + transferParams["KeyWords"].ToString().ToLower() + "%'''\n");
                        break;
                }
            }
            builder.Append("set @ExecSql = '" + string.Format(Sql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", field) + "'\n");
            //如果是第一页
            if (transferParams["PageIndex"].ToString() == "1")
            {
                builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            }
            else
            {
                // Paging skips earlier IDs under the same filter and DataSort order.
                builder.Append("set @ExecSql = @ExecSql + ' and ID not in (" + string.Format(Sql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "ID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
            }
            builder.Append("set @ExecSql = @ExecSql + ' " + string.Format(Sql, "", "count(*)") + "' + @SqlCondition\n");
            builder.Append("exec(@ExecSql)\n");
            try
            {
                DataSet ds = bll.GetDataSetAll(builder.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<AmazonPreventFollowSellListResponse>();
            }
            catch (Exception)
            {
            }
            return response;
        }


        /// <summary>
        /// Applies the same filters as GetAmazon_PreventFollowSellList, optionally limited to
        /// listed Ids, and returns all matches for export, sorted by lastUpdateTime desc unless
        /// DataSort is given.
        /// </summary>
        public DataTable ExportAmazon_PreventFollowSellList(IDictionary<string, object> transferParams)
        {
            BaseBLL<DataTable> bll = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string Sql = "select {0} from Amazon_PreventFollowSellList where 1=1";
            string field = "SellerID,sku,asin,offerCount ";
            string order = " order by lastUpdateTime desc";
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(4000)\n");
            builder.Append("declare @SqlCondition varchar(1000)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            if (transferParams["DataSort"] != null && transferParams["DataSort"].ToString().Trim() != "")
            {
                order = " order by " + transferParams["DataSort"].ToString().Trim();
            }
            // SellerID is required as a key but may be empty, which exports every seller.
            if (transferParams["SellerID"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and SellerID in (''" + transferParams["SellerID"].ToString() + "'')'\n");
            }
            if (transferParams.ContainsKey("UserID") && !string.IsNullOrEmpty(transferParams["UserID"].ToString()))
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and Updater = ''" + transferParams["UserID"].ToString() + "'''\n");
            }
            if (transferParams["KeyWords"].ToString() != "")
            {
                switch (transferParams["SearchMode"].ToString())
                {
                    case "Asin1":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and asin = ''" + transferParams["KeyWords"].ToString() + "'''\n");
                        break;
                    case "SellerSKU":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(SKU) like ''%" + transferParams["KeyWords"].ToString().ToLower() + "%'''\n");
                        break;
                }
            }
            // Ids is spliced in unquoted and must be a comma-separated list of numbers.
            if (transferParams.ContainsKey("Ids") && !string.IsNullOrEmpty(transferParams["Ids"].ToString()))
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and ID in (" + transferParams["Ids"].ToString() + ")'\n");
            }
            // A single SELECT with no TOP, so the export is not paged.
            builder.Append("set @ExecSql = '" + string.Format(Sql, field) + "'\n");
            builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");

            builder.Append("exec(@ExecSql)\n");
            try
            {
                return bll.GetDataSetAll(builder.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Hard-deletes monitored items and logs each one first, because the log text is read from
        /// rows the DELETE removes. An empty list produces "in ()", and the catch returns 0.
        /// </summary>
        public int DelAmazonPreventFollowSellList(List<int> Ids, string UserID, string IP)
        {
            try
            {
                BaseBLL<object> bll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                // Both IN lists are filled from the same joined IDs, so the log rows and the
                // deleted rows are the same set.
                string sql = $@"
                insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
                select lower(REPLACE(NEWID(), '-', '')),getdate(),@UserID UserID,@IP IP,'30150401','在跟卖提醒模块删除了SellerID:'+a.sellerID+',SKU:'+a.sku COLLATE Chinese_PRC_CS_AS as Description   from dbo.Amazon_PreventFollowSellList a where ID in ({string.Join(",", Ids.ToArray())});
               
                delete from Amazon_PreventFollowSellList where ID in ({string.Join(",", Ids.ToArray())})";
                SugarParameter[] SugarParameterList = new SugarParameter[] {
                    new SugarParameter("@UserID",UserID),
                    new SugarParameter("@IP",IP)
            };
                return bll.ExecuteNonQuery(sql, SugarParameterList);

            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Despite its name, takes no arguments and reads every row of Amazon_Listing with no
        /// filter.
        /// </summary>
        public List<Amazon_Listing> GetListingBySellerIDAndSku()
        {
            BaseBLL<Amazon_Listing> bll = new BaseBLL<Amazon_Listing>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            StringBuilder builder = new StringBuilder();
            builder.Append(" select * from Amazon_Listing  ");

            // ToDataList maps each row onto Amazon_Listing.
            return bll.QueryDataTable(builder.ToString()).ToDataList<Amazon_Listing>();
        }
        /// <summary>
        /// 获取所有跟卖的sku
        /// </summary>
        /// <param name="sellerID"></param>
        /// <returns></returns>
        public List<Amazon_PreventFollowSellList> GetAllItemsBySellerID(string sellerID)
        {
            // Returns the SKU and ASIN of every monitored item for one seller. Other properties of
            // the returned objects are not read from the table.
            BaseBLL<Amazon_PreventFollowSellList> bll = new BaseBLL<Amazon_PreventFollowSellList>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));

            StringBuilder builder = new StringBuilder();
            builder.Append(" select sku,asin from Amazon_PreventFollowSellList  where sellerID=@sellerID \n");
            SugarParameter[] SugarParameterList = new SugarParameter[] {
                    new SugarParameter("@sellerID",sellerID)
            };
            return bll.QueryDataTable(builder.ToString(), SugarParameterList).ToDataList<Amazon_PreventFollowSellList>();
        }

        /// <summary>
        /// Inserts or updates the monitored item for this seller and SKU from a DataRow. The row
        /// must have sku, asin and offercount columns. Returns 0 on any exception.
        /// </summary>
        public int AddAmazonPreventFollowSellList(DataRow row, string SellerID, string UserID)
        {
            BaseBLL<object> bll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                // SKU and ASIN are trimmed before use, so " ABC " and "ABC" are the same key.
                // lastUpdateTime is this server's local time, not the database's.
                SugarParameter[] SugarParameterList = new SugarParameter[] {
                    new SugarParameter("@sellerID",SellerID),
                    new SugarParameter("@sku",row["sku"].ToString().Trim()),
                    new SugarParameter("@asin",row["asin"].ToString().Trim()),
                    new SugarParameter("@offercount",row["offercount"]),
                    new SugarParameter("@Updater",UserID),
                    new SugarParameter("@lastUpdateTime",DateTime.Now)
            };
                StringBuilder builder = new StringBuilder();
                // The key is seller plus SKU only. An existing row gets a new offer count,
                // updater, time and ASIN, so a SKU moved to another ASIN keeps a single row.
                // select 0 or 1 marks which branch ran, but the method returns
                // bll.ExecuteNonQuery's result, not that value.
                builder.Append(@" if exists(select * from Amazon_PreventFollowSellList where sellerID = @sellerID and sku = @sku )
             begin
                update Amazon_PreventFollowSellList set offercount=@offercount,Updater=@Updater,lastUpdateTime=@lastUpdateTime,asin=@asin where sellerID=@sellerID and sku=@sku
                select 0
             end 
             else
             begin
                insert into Amazon_PreventFollowSellList(sellerID,sku,asin,offercount,Updater,lastUpdateTime)
                values(@sellerID,@sku,@asin,@offercount,@Updater,@lastUpdateTime)
                select 1
             end");
                return bll.ExecuteNonQuery(builder.ToString(), SugarParameterList);
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Updates the monitored row with this id and always sets Updater and lastUpdateTime from
        /// the model.
        /// </summary>
        public void UpdateOfferCount(Amazon_PreventFollowSellList model)
        {
            BaseBLL<object> bll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            StringBuilder builder = new StringBuilder();
            builder.Append("update Amazon_PreventFollowSellList set ");
            // offercount is written only when the model has one, so a null leaves the stored count
            // as it was. The parameter is still passed and is then unreferenced.
            if (model.offercount != null)
                builder.Append("offercount=@offercount,");
            builder.Append("Updater=@Updater,");
            builder.Append("lastUpdateTime=@lastUpdateTime ");
            builder.Append(" where id=@id");
            SugarParameter[] SugarParameterList = new SugarParameter[] {
                    new SugarParameter("@offercount",model.offercount),
                    new SugarParameter("@Updater",model.Updater),
                    new SugarParameter("@lastUpdateTime",model.lastUpdateTime),
                    new SugarParameter("@id",model.id)
            };
            bll.ExecuteNonQuery(builder.ToString(), SugarParameterList);
        }
        #endregion

        #region 产品刊登日程表
        /// <summary>
        /// Returns a page of Amazon product edit tasks, each joined to its live listing for ASIN,
        /// image and current title. Errors are swallowed.
        /// </summary>
        public DataListResponse<AmazonAddNewProductResponse> GetAmazonListingScheduledList(IDictionary<string, object> transferParams)
        {
            BaseBLL<AmazonAddNewProductResponse> bll = new BaseBLL<AmazonAddNewProductResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<AmazonAddNewProductResponse> response = new DataListResponse<AmazonAddNewProductResponse>();
            // The left join keeps tasks for SKUs that have no listing row, and their ASIN, image
            // and atitle are NULL.
            string Sql = "select {0} {1} from Amazon_Add_New_Product  as a left join Amazon_Listing as b on a.SellerID=b.SellerID and a.SKU=b.SellerSKU  where 1=1";
            string field = " a.*,B.ASIN1 as ASIN,B.SmallImageUrl,b.ItemName as atitle ";
            // DataSort is required. SellerID, KeyWords, SearchMode, Status, PageSize and PageIndex
            // are also read with the indexer below.
            string order = " order by " + transferParams["DataSort"].ToString().Trim();
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(max)\n");
            builder.Append("declare @SqlCondition varchar(max)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            builder.Append("set @SqlCondition = @SqlCondition + ' and a.SellerID in (''" + transferParams["SellerID"].ToString() + "'')'\n");
            if (transferParams["KeyWords"].ToString() != "")
            {
                switch (transferParams["SearchMode"].ToString())
                {
                    case "SellerSKU":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(a.SKU) like ''%" + transferParams["KeyWords"].ToString().ToLower() + "%'''\n");
                        break;
                    case "ItemName":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and a.Title like ''%" + transferParams["KeyWords"].ToString() + "%'''\n");
                        break;
                }
            }
            if (transferParams["Status"].ToString() != "")
            {
                // The status filter is matched after trimming and lower-casing, but the default
                // branch compares with the untrimmed original text.
                switch (transferParams["Status"].ToString().Trim().ToLower())
                {
                    case "error":
                        // "error" matches a task when any of its four status columns reads error,
                        // so a task whose main status succeeded but whose image step failed is
                        // included.
                        builder.Append("set @SqlCondition = @SqlCondition + ' and (a.Status=''error'' or a.ImageStatus=''error'' or a.PriceStatus=''error'' or a.InventoryStatus=''error'')  '\n");
                        break;
                    case "complete":
                        // "complete" also takes 'Successful' and NULL or empty main status.
                        // ''''''' is an empty-string literal after both quoting levels are undone.
                        builder.Append("set @SqlCondition = @SqlCondition + ' and (a.Status=''complete'' or a.Status=''Successful'' or isnull(a.Status,'''')='''') '\n");
                        break;
                    default:
                        // Any other value must equal a.Status exactly, for example 'Submit'.
                        builder.Append("set @SqlCondition = @SqlCondition + ' and a.Status=''" + transferParams["Status"].ToString() + "'''\n");
                        break;
                }
            }
            builder.Append("set @ExecSql = '" + string.Format(Sql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", field) + "'\n");
            //如果是第一页
            if (transferParams["PageIndex"].ToString() == "1")
            {
                builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            }
            else
            {
                // Paging skips earlier a.ID values under the same filter and order.
                builder.Append("set @ExecSql = @ExecSql + ' and a.ID not in (" + string.Format(Sql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "a.ID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
            }
            builder.Append("set @ExecSql = @ExecSql + ' " + string.Format(Sql, "", "count(*)") + "' + @SqlCondition\n");
            builder.Append("exec(@ExecSql)\n");
            try
            {
                DataSet ds = bll.GetDataSetAll(builder.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<AmazonAddNewProductResponse>();
            }
            catch (Exception)
            {
            }
            return response;
        }
        /// <summary>
        /// 删除产品编辑任务
        /// </summary>
        public int DelAmazonListingScheduledList(List<int> Ids, string UserID, string IP)
        {
            try
            {
                BaseBLL<object> bll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                // Hard-deletes edit tasks after logging each one, so the log INSERT has to come
                // first. An empty list fails at "in ()", and the catch returns 0.
                string sql = $@"
                insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
                select lower(REPLACE(NEWID(), '-', '')),getdate(),@UserID UserID,@IP IP,'30100103','修改记录模块删除了SellerID:'+a.sellerID+',SKU:'+a.sku COLLATE Chinese_PRC_CS_AS as Description   from dbo.Amazon_Add_New_Product a where ID in ({string.Join(",", Ids.ToArray())});
               
                delete from Amazon_Add_New_Product where ID in ({string.Join(",", Ids.ToArray())})";
                SugarParameter[] SugarParameterList = new SugarParameter[] {
                    new SugarParameter("@UserID",UserID),
                    new SugarParameter("@IP",IP)
            };
                return bll.ExecuteNonQuery(sql, SugarParameterList);

            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// 获取产品添加日程数据
        /// </summary>
        public QUASATOR.Model.Listing.Response.AmazonAddNewProductInfoResponse QueryAmazonListingScheduledInfo(int ID)
        {
            // Loads one edit task by ID together with its listing's ASIN, image and title.
            SqlParameter[] parameters = {
					new SqlParameter("@ID",ID)};
            StringBuilder builder = new StringBuilder();
            builder.Append("select a.*,B.ASIN1 as ASIN,B.SmallImageUrl,b.ItemName as atitle ");
            builder.Append(" FROM Amazon_Add_New_Product a left join Amazon_Listing b on b.SellerID=a.sellerID and b.SellerSKU=a.sku where a.ID=@ID");
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), builder.ToString(), parameters).Tables[0];
            // First() throws InvalidOperationException when no task has this ID, so callers must
            // pass an existing one. If the listing join returns more than one row, only the first
            // is kept.
            return dt.ToDataList<AmazonAddNewProductInfoResponse>().First();
        }

        /// <summary>
        /// 保存基本信息
        /// </summary>
        public QUASATOR.Model.AjaxResult SaveInfo(QUASATOR.Model.Listing.Amazon_Add_New_Product model, string IP)
        {
            // Saves title and brand. The result's Status is false and Msg holds the reason on
            // every path that does not succeed.
            QUASATOR.Model.AjaxResult result = new QUASATOR.Model.AjaxResult();
            // An ID of 0 or less means a new task. A positive ID updates that existing task.
            if (model.ID <= 0)
            {
                // A new task is refused while another task for this seller, SKU and DataType is
                // still in 'Submit', which stops two pending edits of the same kind from queueing
                // up.
                if (!this.ExistsInSubmit(model.SellerID, model.SKU, model.DataType))
                {
                    // select @@IDENTITY comes right after the INSERT, so it is the first result
                    // set and GetSingle returns it. The log INSERT that follows adds no result
                    // set.
                    string Sql = @"insert into Amazon_Add_New_Product
(SellerID,SKU,Title,Brand,Status,DataType,UpdateType,AddUser,AddTime) 
values(@SellerID,@SKU,@Title,@Brand,@Status,@DataType,'PartialUpdate',@AddUser,getdate());select @@IDENTITY

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 set @OperationLog='用户 '+@AddUser+'在amazon管理产品下添加了产品sku：'+@SKU+'的基本信息,Title:'+@Title+',Brand:'+@Brand+''
	insert into SystemLog(RecordID,OperDate,UserID,IP,MouduleID,Description)
	values(lower(REPLACE(NEWID(),'-','')),GETDATE(),@AddUser,@IP,'3010',@OperationLog)
";
                SqlParameter[] parameters = new SqlParameter[] {
                new SqlParameter("@SellerID",model.SellerID),
                new SqlParameter("@SKU",model.SKU),
                new SqlParameter("@Title",model.Title),
                new SqlParameter("@Brand",model.Brand),
                new SqlParameter("@Status",model.Status),
                new SqlParameter("@DataType",model.DataType),
                new SqlParameter("@AddUser",model.AddUser),
                 new SqlParameter("@IP",IP)
                };
                // The insert path has no try block, so a database error here propagates to the
                // caller instead of being turned into a message.
                object reobj = UserDbHelperSQL.GetSingle(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters);
                if (reobj == null)
                {
                    result.Msg = "保存失败";
                }
                else
                {
                    result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                    // The new task ID is returned in Code so the caller can send later edits for
                    // the same task as updates.
                    result.Code = Convert.ToInt32(reobj).ToString();
                    result.Status = true;
                }
                }
                else
                {
                    // Refused because a pending 'Submit' task exists. Nothing is written.
                    result.Msg = "存在未提交的数据,请稍后再保存";
                }
            }
            else
            {
                // The update applies only to the task with this id, seller and SKU that is not yet
                // 'Successful'. It resets Status to 'Submit' and merges DataType. If @DataType
                // already occurs in the stored list it is kept as is, otherwise ",@DataType" is
                // appended, so "Info" plus "Price" becomes "Info,Price". CHARINDEX tests for a
                // substring, so a type that occurs inside an existing entry counts as present. The
                // log row is written only when @@ROWCOUNT shows that the update matched.
                string Sql = @"update Amazon_Add_New_Product set Title=@Title,Brand=@Brand,UpdateTime=getdate(),Status='Submit',DataType=case when CHARINDEX(@DataType,DataType)>0 then  DataType else DataType+','+@DataType end where id=@id and SellerID=@SellerID and SKU=@SKU and Status<>'Successful'
if @@ROWCOUNT>0
begin
DECLARE @OperationLog NVARCHAR(4000)--操作日志
 select @OperationLog='用户 '+@AddUser+'在amazon修改记录下修改了产品sku：'+@SKU+' 的基本信息,Title:'+@Title+',Brand:'+@Brand+''
	insert into SystemLog(RecordID,OperDate,UserID,IP,MouduleID,Description)
	values(lower(REPLACE(NEWID(),'-','')),GETDATE(),@AddUser,@IP,'3010',@OperationLog)
end
";
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@SellerID",model.SellerID),
                    new SqlParameter("@SKU",model.SKU),
                    new SqlParameter("@Title",model.Title),
                    new SqlParameter("@Brand",model.Brand),
                    new SqlParameter("@id",model.ID),
                     new SqlParameter("@DataType",model.DataType),
                    new SqlParameter("@AddUser",model.AddUser),
                     new SqlParameter("@IP",IP)
                };
                // Update failures are caught, and the exception text is returned in Msg.
                try
                {
                    int rev = UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters);
                    if (rev <= 0)
                    {
                        result.Msg = "保存失败";
                    }
                    else
                    {
                        result.Status = true;
                        result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                    }
                }
                catch (Exception ex)
                {
                    result.Msg = ex.Message;
                }
            }
            return result;
        }
        /// <summary>
        /// 保存价格
        /// </summary>
        public QUASATOR.Model.AjaxResult SavePrice(QUASATOR.Model.Listing.Amazon_Add_New_Product model, string IP)
        {
            // Saves list price, sale price and sale dates, following the same new-or-update split
            // as SaveInfo.
            QUASATOR.Model.AjaxResult result = new QUASATOR.Model.AjaxResult();
            if (model.ID <= 0)
            {
                // The same pending-task guard as SaveInfo, keyed on seller, SKU and DataType.
                if (!this.ExistsInSubmit(model.SellerID, model.SKU, model.DataType))
                {
                    try
                    {
                        StringBuilder builder = new StringBuilder();
                        // This INSERT has no select @@IDENTITY, so Code is never set on this path
                        // and success is judged only by ExecuteSql's return value.
                        builder.Append("insert into Amazon_Add_New_Product(SellerID,SKU,ItemPrice,SalePrice,SaleStartDate,SaleEndDate,Status,DataType,UpdateType,AddUser,AddTime) values(@SellerID,@SKU,@ItemPrice,@SalePrice,@SaleStartDate,@SaleEndDate,@Status,@DataType,'PartialUpdate',@AddUser,getdate())");
                        // The log text is built in steps, and each part is added only when its
                        // parameter is not NULL. Style 23 formats the sale dates as yyyy-mm-dd,
                        // and prices are converted to text of up to 50 characters.
                        builder.Append(@"
DECLARE @OperationLog NVARCHAR(4000)--操作日志
 set @OperationLog='用户'+@AddUser+'在amazon管理产品下添加了产品sku：'+@SKU+''
if(@ItemPrice is not null)begin set @OperationLog=@OperationLog+' 价格修改为:'+convert(varchar(50),@ItemPrice)+' ' end
if(@SalePrice is not null)begin set @OperationLog=@OperationLog+' 促销价修改为:'+convert(varchar(50),@SalePrice)+' ' end
if(@SaleStartDate is not null)begin set @OperationLog=@OperationLog+' 促销开始日期修改为:'+convert(varchar(10),@SaleStartDate,23)+' ' end
if(@SaleEndDate is not null)begin set @OperationLog=@OperationLog+' 促销结束日期修改为:'+convert(varchar(10),@SaleEndDate,23)+' ' end
	
insert into SystemLog(RecordID,OperDate,UserID,IP,MouduleID,Description)
	values(lower(REPLACE(NEWID(),'-','')),GETDATE(),@AddUser,@IP,'3010',@OperationLog)
");
                        SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@SellerID",model.SellerID),
                    new SqlParameter("@SKU",model.SKU),
                    new SqlParameter("@ItemPrice",model.ItemPrice),
                    new SqlParameter("@SalePrice",model.SalePrice),
                    new SqlParameter("@SaleStartDate",model.SaleStartDate),
                    new SqlParameter("@SaleEndDate",model.SaleEndDate),
                    new SqlParameter("@Status",model.Status),
                     new SqlParameter("@DataType",model.DataType),
                    new SqlParameter("@AddUser",model.AddUser),
                    new SqlParameter("@IP",IP)
                };
                        if (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), builder.ToString(), parameters) <= 0)
                        {
                            result.Msg = "保存失败";
                        }
                        else
                        {
                            result.Status = true;
                            result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Msg = ex.Message;
                    }
                }
                else
                {
                    result.Msg = "有任务正在修改中，请稍候再修改！";
                }
            }
            else
            {
                // Unlike SaveInfo, this update requires DataType to match exactly instead of
                // merging it, and the log INSERT runs without a @@ROWCOUNT check.
                string Sql = @"update Amazon_Add_New_Product set ItemPrice=@ItemPrice,SalePrice=@SalePrice,SaleStartDate=@SaleStartDate,SaleEndDate=@SaleEndDate,UpdateTime=getdate(),Status='Submit' where id=@id and SellerID=@SellerID and SKU=@SKU and DataType=@DataType and Status<>'Successful'

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 set @OperationLog = '用户'+@AddUser+'在amazon修改记录下修改了产品sku：'+@SKU+''
if(@ItemPrice is not null)begin set @OperationLog=@OperationLog+' 价格修改为:'+convert(varchar(50),@ItemPrice)+' ' end
if(@SalePrice is not null)begin set @OperationLog=@OperationLog+' 促销价修改为:'+convert(varchar(50),@SalePrice)+' ' end
if(@SaleStartDate is not null)begin set @OperationLog=@OperationLog+' 促销开始日期修改为:'+convert(varchar(10),@SaleStartDate,23)+' ' end
if(@SaleEndDate is not null)begin set @OperationLog=@OperationLog+' 促销结束日期修改为:'+convert(varchar(10),@SaleEndDate,23)+' ' end

	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)

";
                try
                {
                    SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@SellerID",model.SellerID),
                    new SqlParameter("@SKU",model.SKU),
                    new SqlParameter("@ItemPrice",model.ItemPrice),
                    new SqlParameter("@SalePrice",model.SalePrice),
                    new SqlParameter("@SaleStartDate",model.SaleStartDate),
                    new SqlParameter("@SaleEndDate",model.SaleEndDate),
                     new SqlParameter("@DataType",model.DataType),
                    new SqlParameter("@id",model.ID),
                     new SqlParameter("@AddUser",model.AddUser),
                     new SqlParameter("@IP",IP)
                };
                    // Success is judged only by ExecuteSql's return value being positive.
                    if (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters) <= 0)
                    {
                        result.Msg = "保存失败";
                    }
                    else
                    {

                        result.Status = true;
                        result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                    }
                }
                catch (Exception ex)
                {
                    result.Msg = ex.Message;
                }
            }
            return result;
        }
        /// <summary>
        /// 保存图片信息
        /// </summary>
        public QUASATOR.Model.AjaxResult SaveImages(QUASATOR.Model.Listing.Amazon_Add_New_Product model, string IP)
        {
            // Saves the main, swatch and eight other image URLs, with the same new-or-update split
            // and pending-task guard.
            QUASATOR.Model.AjaxResult result = new QUASATOR.Model.AjaxResult();
            if (model.ID <= 0)
            {
                // A new image task is refused while one with the same seller, SKU and DataType is
                // in 'Submit'.
                if (!this.ExistsInSubmit(model.SellerID, model.SKU, model.DataType))
                {
                    // The log lists each non-NULL URL followed by a comma. NVARCHAR(4000) holds
                    // the text, so very long URL lists are cut at 4000 characters.
                    string Sql = @"insert into Amazon_Add_New_Product
(SellerID,SKU,MainImageURL,SwatchImageURL,OtherImageURL1,OtherImageURL2,OtherImageURL3,OtherImageURL4,OtherImageURL5,OtherImageURL6,OtherImageURL7,OtherImageURL8,Status,DataType,UpdateType,AddUser,AddTime) 
values(@SellerID,@SKU,@MainImageURL,@SwatchImageURL,@OtherImageURL1,@OtherImageURL2,@OtherImageURL3,@OtherImageURL4,@OtherImageURL5,@OtherImageURL6,@OtherImageURL7,@OtherImageURL8,@Status,@DataType,'PartialUpdate',@AddUser,getdate())

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 set @OperationLog = '用户 '+@AddUser+' 在amazon管理产品下添加产品sku：'+@SKU+'的图片 '
if(@MainImageURL  is not null)begin  set @OperationLog=@OperationLog+@MainImageURL+',' end
if(@SwatchImageURL  is not null)begin  set @OperationLog=@OperationLog+@SwatchImageURL+',' end
if(@OtherImageURL1  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL1+',' end
if(@OtherImageURL2  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL2+',' end
if(@OtherImageURL3  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL3+',' end
if(@OtherImageURL4  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL4+',' end
if(@OtherImageURL5  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL5+',' end
if(@OtherImageURL6  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL6+',' end
if(@OtherImageURL7  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL7+',' end
if(@OtherImageURL8  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL8+',' end


	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)
";
                    SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@SellerID",model.SellerID),
                    new SqlParameter("@SKU",model.SKU),
                    new SqlParameter("@MainImageURL",model.MainImageURL),
                    new SqlParameter("@SwatchImageURL",model.SwatchImageURL),
                    new SqlParameter("@OtherImageURL1",model.OtherImageURL1),
                    new SqlParameter("@OtherImageURL2",model.OtherImageURL2),
                    new SqlParameter("@OtherImageURL3",model.OtherImageURL3),
                    new SqlParameter("@OtherImageURL4",model.OtherImageURL4),
                    new SqlParameter("@OtherImageURL5",model.OtherImageURL5),
                    new SqlParameter("@OtherImageURL6",model.OtherImageURL6),
                    new SqlParameter("@OtherImageURL7",model.OtherImageURL7),
                    new SqlParameter("@OtherImageURL8",model.OtherImageURL8),
                    new SqlParameter("@Status",model.Status),
                    new SqlParameter("@AddUser",model.AddUser),
                     new SqlParameter("@DataType",model.DataType),
                    new SqlParameter("@IP",IP)
                };
                    try
                    {
                        if (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters) <= 0)
                        {
                            result.Msg = "保存失败";
                        }
                        else
                        {
                            result.Status = true;
                            result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Msg = ex.Message;
                    }
                }
                else
                {
                    result.Msg = "有任务正在修改中，请稍候再修改！";
                }
            }
            else
            {
                // Like SavePrice, this update needs an exact DataType match and a task not yet
                // 'Successful'. Every image column is overwritten, so a NULL URL clears that
                // image.
                string Sql = @"update Amazon_Add_New_Product set MainImageURL=@MainImageURL,SwatchImageURL=@SwatchImageURL,OtherImageURL1=@OtherImageURL1,
OtherImageURL2=@OtherImageURL2,OtherImageURL3=@OtherImageURL3,OtherImageURL4=@OtherImageURL4,OtherImageURL5=@OtherImageURL5,OtherImageURL6=@OtherImageURL6,
OtherImageURL7=@OtherImageURL7,OtherImageURL8=@OtherImageURL8,UpdateTime=getdate(),Status='Submit' where id=@id and SellerID=@SellerID and SKU=@SKU and DataType=@DataType and Status<>'Successful'

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 select @OperationLog = '用户 '+@AddUser+' 在amazon修改记录下修改产品sku：'+@SKU+' 的图片'
if(@MainImageURL  is not null)begin  set @OperationLog=@OperationLog+@MainImageURL+',' end
if(@SwatchImageURL  is not null)begin  set @OperationLog=@OperationLog+@SwatchImageURL+',' end
if(@OtherImageURL1  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL1+',' end
if(@OtherImageURL2  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL2+',' end
if(@OtherImageURL3  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL3+',' end
if(@OtherImageURL4  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL4+',' end
if(@OtherImageURL5  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL5+',' end
if(@OtherImageURL6  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL6+',' end
if(@OtherImageURL7  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL7+',' end
if(@OtherImageURL8  is not null)begin  set @OperationLog=@OperationLog+@OtherImageURL8+',' end

	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)
";
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@SellerID",model.SellerID),
                    new SqlParameter("@SKU",model.SKU),
                    new SqlParameter("@MainImageURL",model.MainImageURL),
                    new SqlParameter("@SwatchImageURL",model.SwatchImageURL),
                    new SqlParameter("@OtherImageURL1",model.OtherImageURL1),
                    new SqlParameter("@OtherImageURL2",model.OtherImageURL2),
                    new SqlParameter("@OtherImageURL3",model.OtherImageURL3),
                    new SqlParameter("@OtherImageURL4",model.OtherImageURL4),
                    new SqlParameter("@OtherImageURL5",model.OtherImageURL5),
                    new SqlParameter("@OtherImageURL6",model.OtherImageURL6),
                    new SqlParameter("@OtherImageURL7",model.OtherImageURL7),
                    new SqlParameter("@OtherImageURL8",model.OtherImageURL8),
                    new SqlParameter("@DataType",model.DataType),
                    new SqlParameter("@id",model.ID),
                     new SqlParameter("@AddUser",model.AddUser),
                     new SqlParameter("@IP",IP)
                };
                try
                {
                    if (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters) <= 0)
                    {
                        result.Msg = "保存失败";
                    }
                    else
                    {
                        result.Status = true;
                        result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                    }
                }
                catch (Exception ex)
                {
                    result.Msg = ex.Message;
                }
            }
            return result;
        }
        /// <summary>
        /// 保存产品描述信息
        /// </summary>
        public QUASATOR.Model.AjaxResult SaveDescription(QUASATOR.Model.Listing.Amazon_Add_New_Product model, string IP)
        {
            // Saves the description, five bullet points, the CPSIA warning and the title.
            QUASATOR.Model.AjaxResult result = new QUASATOR.Model.AjaxResult();
            if (model.ID <= 0)
            {
                if (!this.ExistsInSubmit(model.SellerID, model.SKU, model.DataType))
                {
                    // The identity is selected right after the INSERT, so GetSingle returns it and
                    // it is reported in Code. The log joins description and bullets with '|'.
                    // Under SQL Server's default NULL handling, any NULL among them makes the
                    // whole log text NULL.
                    string Sql = @"insert into Amazon_Add_New_Product
(SellerID,SKU,description,BulletPoint1,BulletPoint2,BulletPoint3,BulletPoint4,BulletPoint5,CPSIAWarning,Status,DataType,UpdateType,AddUser,AddTime,Title) 
values(@SellerID,@SKU,@Description,@BulletPoint1,@BulletPoint2,@BulletPoint3,@BulletPoint4,@BulletPoint5,@CPSIAWarning,@Status,@DataType,'PartialUpdate',@AddUser,getdate(),@Title);select @@IDENTITY

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 select @OperationLog = '用户 '+@AddUser+'在amazon管理产品下添加产品sku：'+@SKU+'的描述，'+@Description+'|'+@BulletPoint1+'|'+@BulletPoint2+'|'+@BulletPoint3+'|'+@BulletPoint4+'|'+@BulletPoint5
	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)

";
                    SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@SellerID",model.SellerID),
                    new SqlParameter("@SKU",model.SKU),
                    new SqlParameter("@Description",model.Description),
                    new SqlParameter("@BulletPoint1",model.BulletPoint1),
                    new SqlParameter("@BulletPoint2",model.BulletPoint2),
                    new SqlParameter("@BulletPoint3",model.BulletPoint3),
                    new SqlParameter("@BulletPoint4",model.BulletPoint4),
                    new SqlParameter("@BulletPoint5",model.BulletPoint5),
                    new SqlParameter("@CPSIAWarning",model.CPSIAWarning),
                    new SqlParameter("@Status",model.Status),
                     new SqlParameter("@DataType",model.DataType),
                    new SqlParameter("@AddUser",model.AddUser),
                    new SqlParameter("@Title",model.Title),
                    new SqlParameter("@IP",IP)
                };
                    // The insert path has no try, so database errors propagate.
                    object reobj = UserDbHelperSQL.GetSingle(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters);
                    if (reobj == null)
                    {
                        result.Msg = "保存失败";
                    }
                    else
                    {
                        result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                        result.Code = Convert.ToInt32(reobj).ToString();
                        result.Status = true;
                    }
                }
                else
                {
                    result.Msg = "有任务正在修改中，请稍候再修改！";
                }
            }
            else
            {
                // Merges DataType in the same way as SaveInfo, using CHARINDEX, and also
                // overwrites Title. The log INSERT runs whether or not the update matched a row.
                string Sql = @"
update Amazon_Add_New_Product set description=@description,BulletPoint1=@BulletPoint1,BulletPoint2=@BulletPoint2,BulletPoint3=@BulletPoint3,BulletPoint4=@BulletPoint4,
BulletPoint5=@BulletPoint5,CPSIAWarning=@CPSIAWarning,UpdateTime=getdate(),Status='Submit',Title=@Title,DataType=case when CHARINDEX(@DataType,DataType)>0 then  DataType else DataType+','+@DataType end where id=@id and SellerID=@SellerID and SKU=@SKU and Status<>'Successful'

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 select @OperationLog = '用户'+ @AddUser+' 在amazon修改记录下修改产品sku：'+@SKU+' 的描述，'+@Description+'|'+@BulletPoint1+'|'+@BulletPoint2+'|'+@BulletPoint3+'|'+@BulletPoint4+'|'+@BulletPoint5
	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)
";
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@SellerID",model.SellerID),
                    new SqlParameter("@SKU",model.SKU),
                    new SqlParameter("@Description",model.Description),
                    new SqlParameter("@BulletPoint1",model.BulletPoint1),
                    new SqlParameter("@BulletPoint2",model.BulletPoint2),
                    new SqlParameter("@BulletPoint3",model.BulletPoint3),
                    new SqlParameter("@BulletPoint4",model.BulletPoint4),
                    new SqlParameter("@BulletPoint5",model.BulletPoint5),
                    new SqlParameter("@CPSIAWarning",model.CPSIAWarning),
                    new SqlParameter("@id",model.ID),
                     new SqlParameter("@DataType",model.DataType),
                     new SqlParameter("@Title",model.Title),
                    new SqlParameter("@AddUser",model.AddUser),
                    new SqlParameter("@IP",IP)
                };
                // This update path has no try either, so exceptions reach the caller.
                if (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters) <= 0)
                {
                    result.Msg = "保存失败";
                }
                else
                {
                    result.Status = true;
                    result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                }
            }
            return result;
        }
        /// <summary>
        /// 保存更多详述
        /// </summary>
        public QUASATOR.Model.AjaxResult SaveMoreDetail(QUASATOR.Model.Listing.Amazon_Add_New_Product model, string IP)
        {
            // Saves shipping, item and package dimensions and weights, along with title.
            QUASATOR.Model.AjaxResult result = new QUASATOR.Model.AjaxResult();
            // Sql stays empty when the pending-task guard refuses an insert, and the execution
            // block below is then skipped, so only the refusal message is returned.
            string Sql = "";
            if (model.ID <= 0)
            {
                if (!this.ExistsInSubmit(model.SellerID, model.SKU, model.DataType))
                {
                    // Numeric fields are logged when not NULL. Unit fields are logged only when
                    // they are neither NULL nor empty. The identity is selected right after the
                    // INSERT for GetSingle.
                    Sql = @"insert into Amazon_Add_New_Product
(SellerID,SKU,ShippingWeight,ShippingWeightUnit,ItemLength,ItemLengthUnit,ItemWidth,ItemHeight,ItemWeight,ItemWeightUnit,PackageLength,
PackageLengthUnit,PackageWidth,PackageHeight,PackageWeight,PackageWeightUnit,Status,DataType,UpdateType,AddUser,AddTime,Title) 
values(@SellerID,@SKU,@ShippingWeight,@ShippingWeightUnit,@ItemLength,@ItemLengthUnit,@ItemWidth,@ItemHeight,@ItemWeight,@ItemWeightUnit,@PackageLength,
@PackageLengthUnit,@PackageWidth,@PackageHeight,@PackageWeight,@PackageWeightUnit,@Status,@DataType,'PartialUpdate',@AddUser,getdate(),@Title);select @@IDENTITY

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 set @OperationLog = '用户 '+@AddUser+' 在amazon管理产品下添加产品sku：'+@SKU+'的更多信息 '
if(@ShippingWeight  is not null)begin  set @OperationLog=@OperationLog+'ShippingWeight:'+convert(varchar(50),@ShippingWeight)+',' end
if(@ShippingWeightUnit!='' and  @ShippingWeightUnit  is not null)begin  set @OperationLog=@OperationLog+'ShippingWeightUnit:'+@ShippingWeightUnit+',' end
if(@ItemLength  is not null)begin  set @OperationLog=@OperationLog+'ItemLength:'+convert(varchar(50),@ItemLength)+',' end
if(@ItemLengthUnit!='' and  @ItemLengthUnit  is not null)begin  set @OperationLog=@OperationLog+'ItemLengthUnit:'+@ItemLengthUnit+',' end
if(@ItemWidth  is not null)begin  set @OperationLog=@OperationLog+'ItemWidth:'+convert(varchar(50),@ItemWidth)+',' end
if(@ItemHeight  is not null)begin  set @OperationLog=@OperationLog+'ItemHeight:'+convert(varchar(50),@ItemHeight)+',' end
if(@ItemWeight  is not null)begin  set @OperationLog=@OperationLog+'ItemWeight:'+convert(varchar(50),@ItemWeight)+',' end
if(@ItemWeightUnit!='' and @ItemWeightUnit  is not null)begin  set @OperationLog=@OperationLog+'ItemWeightUnit:'+@ItemWeightUnit+',' end
if(@PackageLength  is not null)begin  set @OperationLog=@OperationLog+'PackageLength:'+convert(varchar(50),@PackageLength)+',' end
if(@PackageLengthUnit!='' and @PackageLengthUnit  is not null)begin  set @OperationLog=@OperationLog+'PackageLengthUnit:'+@PackageLengthUnit+',' end
if(@PackageWidth  is not null)begin  set @OperationLog=@OperationLog+'PackageWidth:'+convert(varchar(50),@PackageWidth)+',' end
if(@PackageHeight  is not null)begin  set @OperationLog=@OperationLog+'PackageHeight:'+convert(varchar(50),@PackageHeight)+',' end
if(@PackageWeight  is not null)begin  set @OperationLog=@OperationLog+'PackageWeight:'+convert(varchar(50),@PackageWeight)+',' end
if(@PackageWeightUnit!='' and @PackageWeightUnit  is not null)begin  set @OperationLog=@OperationLog+'PackageWeightUnit:'+@PackageWeightUnit+',' end


	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)
";
                }
                else
                {
                    // The pending-task refusal. Sql is still empty, so nothing runs.
                    result.Msg = "有任务正在修改中，请稍候再修改！";
                }
            }
            else
            {
                // Merges DataType with CHARINDEX like SaveInfo and sets Status back to 'Submit'.
                // Every dimension column is overwritten, including with NULLs.
                Sql = @"update Amazon_Add_New_Product set ShippingWeight=@ShippingWeight,ShippingWeightUnit=@ShippingWeightUnit,ItemLength=@ItemLength,
ItemLengthUnit=@ItemLengthUnit,ItemWidth=@ItemWidth,ItemHeight=@ItemHeight,ItemWeight=@ItemWeight,ItemWeightUnit=@ItemWeightUnit,PackageLength=@PackageLength,
PackageLengthUnit=@PackageLengthUnit,PackageWidth=@PackageWidth,PackageHeight=@PackageHeight,PackageWeight=@PackageWeight,PackageWeightUnit=@PackageWeightUnit
,UpdateTime=getdate(),Status='Submit',Title=@Title,DataType=case when CHARINDEX(@DataType,DataType)>0 then  DataType else DataType+','+@DataType end where id=@id and SellerID=@SellerID and SKU=@SKU and Status<>'Successful'

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 set @OperationLog = '用户 '+@AddUser+' 在amazon修改记录下修改产品sku：'+@SKU+'的更多信息 '
if(@ShippingWeight  is not null)begin  set @OperationLog=@OperationLog+'ShippingWeight:'+convert(varchar(50),@ShippingWeight)+',' end
if(@ShippingWeightUnit!='' and  @ShippingWeightUnit  is not null)begin  set @OperationLog=@OperationLog+'ShippingWeightUnit:'+@ShippingWeightUnit+',' end
if(@ItemLength  is not null)begin  set @OperationLog=@OperationLog+'ItemLength:'+convert(varchar(50),@ItemLength)+',' end
if(@ItemLengthUnit!='' and  @ItemLengthUnit  is not null)begin  set @OperationLog=@OperationLog+'ItemLengthUnit:'+@ItemLengthUnit+',' end
if(@ItemWidth  is not null)begin  set @OperationLog=@OperationLog+'ItemWidth:'+convert(varchar(50),@ItemWidth)+',' end
if(@ItemHeight  is not null)begin  set @OperationLog=@OperationLog+'ItemHeight:'+convert(varchar(50),@ItemHeight)+',' end
if(@ItemWeight  is not null)begin  set @OperationLog=@OperationLog+'ItemWeight:'+convert(varchar(50),@ItemWeight)+',' end
if(@ItemWeightUnit!='' and @ItemWeightUnit  is not null)begin  set @OperationLog=@OperationLog+'ItemWeightUnit:'+@ItemWeightUnit+',' end
if(@PackageLength  is not null)begin  set @OperationLog=@OperationLog+'PackageLength:'+convert(varchar(50),@PackageLength)+',' end
if(@PackageLengthUnit!='' and @PackageLengthUnit  is not null)begin  set @OperationLog=@OperationLog+'PackageLengthUnit:'+@PackageLengthUnit+',' end
if(@PackageWidth  is not null)begin  set @OperationLog=@OperationLog+'PackageWidth:'+convert(varchar(50),@PackageWidth)+',' end
if(@PackageHeight  is not null)begin  set @OperationLog=@OperationLog+'PackageHeight:'+convert(varchar(50),@PackageHeight)+',' end
if(@PackageWeight  is not null)begin  set @OperationLog=@OperationLog+'PackageWeight:'+convert(varchar(50),@PackageWeight)+',' end
if(@PackageWeightUnit!='' and @PackageWeightUnit  is not null)begin  set @OperationLog=@OperationLog+'PackageWeightUnit:'+@PackageWeightUnit+',' end


	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)

";
            }
            // One parameter array serves both statements, and each statement uses the subset it
            // names.
            if (!string.IsNullOrEmpty(Sql))
            {
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@SellerID",model.SellerID),
                    new SqlParameter("@SKU",model.SKU),
                    new SqlParameter("@Status",model.Status),
                    new SqlParameter("@DataType",model.DataType),
                    new SqlParameter("@AddUser",model.AddUser),
                    new SqlParameter("@ShippingWeight",model.ShippingWeight),
                    new SqlParameter("@ShippingWeightUnit",model.ShippingWeightUnit),
                    new SqlParameter("@ItemLength",model.ItemLength),
                    new SqlParameter("@ItemLengthUnit",model.ItemLengthUnit),
                    new SqlParameter("@ItemWidth",model.ItemWidth),
                    new SqlParameter("@ItemHeight",model.ItemHeight),
                    new SqlParameter("@ItemWeight",model.ItemWeight),
                    new SqlParameter("@ItemWeightUnit",model.ItemWeightUnit),
                    new SqlParameter("@PackageLength",model.PackageLength),
                    new SqlParameter("@PackageLengthUnit",model.PackageLengthUnit),
                    new SqlParameter("@PackageWidth",model.PackageWidth),
                    new SqlParameter("@PackageHeight",model.PackageHeight),
                    new SqlParameter("@PackageWeight",model.PackageWeight),
                    new SqlParameter("@PackageWeightUnit",model.PackageWeightUnit),
                    new SqlParameter("@id",model.ID),
                    new SqlParameter("@Title",model.Title),
                     new SqlParameter("@IP",IP)
                };

                try
                {
                    // An update is judged by the row count ExecuteSql returns. An insert is judged
                    // by whether GetSingle returned an identity, which is then reported in Code.
                    if (model.ID > 0)
                    {
                        int rev = UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters);
                        result.Status = rev > 0;
                        result.Msg = rev > 0 ? "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。" : "保存失败";
                    }
                    else
                    {
                        object reobj = UserDbHelperSQL.GetSingle(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters);
                        if (reobj == null)
                        {
                            result.Msg = "保存失败";
                        }
                        else
                        {
                            result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                            result.Code = Convert.ToInt32(reobj).ToString();
                            result.Status = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    result.Msg = ex.Message;
                }
            }
            return result;
        }
        /// <summary>
        /// 保存搜索关键字
        /// </summary>
        public QUASATOR.Model.AjaxResult SaveSearchTerms(QUASATOR.Model.Listing.Amazon_Add_New_Product model, string IP)
        {
            // Saves search terms and title using the same new-or-update split.
            string Sql = "";
            QUASATOR.Model.AjaxResult result = new QUASATOR.Model.AjaxResult();
            if (model.ID <= 0)
            {
                if (!this.ExistsInSubmit(model.SellerID, model.SKU, model.DataType))
                {
                    // A new task returns its identity through GetSingle and Code. The log records
                    // the search terms.
                    Sql = @"insert into Amazon_Add_New_Product
(SellerID,SKU,SearchTerms1,Status,DataType,UpdateType,AddUser,AddTime,Title) 
values(@SellerID,@SKU,@SearchTerms1,@Status,@DataType,'PartialUpdate',@AddUser,getdate(),@Title);select @@IDENTITY

DECLARE @OperationLog NVARCHAR(4000)--操作日志
 select @OperationLog = '用户 '+@AddUser+' 在amazon管理产品下修改产品sku：'+@SKU+' 的关键词 '+@SearchTerms1


	insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
	values(lower(REPLACE(NEWID(), '-', '')), GETDATE(), @AddUser, @IP, '3010', @OperationLog)
";
                    SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@SellerID",model.SellerID),
                    new SqlParameter("@SKU",model.SKU),
                    new SqlParameter("@AddUser",model.AddUser),
                    new SqlParameter("@SearchTerms1",model.SearchTerms1),
                    new SqlParameter("@Status",model.Status),
                     new SqlParameter("@DataType",model.DataType),
                    new SqlParameter("@Title",model.Title),
                    new SqlParameter("@IP",IP)
                };
                    try
                    {
                        object reobj = UserDbHelperSQL.GetSingle(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters);
                        if (reobj == null)
                        {
                            result.Msg = "保存失败";
                        }
                        else
                        {
                            result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                            result.Code = Convert.ToInt32(reobj).ToString();
                            result.Status = true;
                        }
                    }
                    catch (Exception ex)
                    {
                        result.Msg = ex.Message;
                    }
                }
                else
                {
                    result.Msg = "有任务正在修改中，请稍候再修改！";
                }
            }
            else
            {
                // Merges DataType with CHARINDEX and resets Status to 'Submit'. The batch assigns
                // @OperationLog but has no SystemLog INSERT, so this path writes no log row.
                Sql = @"update Amazon_Add_New_Product set SearchTerms1=@SearchTerms1,UpdateTime=getdate(),Status='Submit',Title=@Title,DataType=case when CHARINDEX(@DataType,DataType)>0 then  DataType else DataType+','+@DataType end where id=@id and SellerID=@SellerID and SKU=@SKU and Status<>'Successful'
 DECLARE @OperationLog NVARCHAR(4000)--操作日志
 select @OperationLog = '用户 '+@AddUser+' 在amazon修改记录下修改产品sku：'+@SKU+' 的关键词 '+@SearchTerms1
";
                SqlParameter[] parameters = new SqlParameter[]{
                    new SqlParameter("@SellerID",model.SellerID),
                    new SqlParameter("@SKU",model.SKU),
                    new SqlParameter("@SearchTerms1",model.SearchTerms1),
                    new SqlParameter("@DataType",model.DataType),
                    new SqlParameter("@ID",model.ID),
                    new SqlParameter("@Title",model.Title),
                    new SqlParameter("@AddUser",model.AddUser),
                     new SqlParameter("@IP",IP)
                };
                try
                {
                    // Success means ExecuteSql reported a positive count.
                    if (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters) <= 0)
                    {
                        result.Msg = "保存失败";
                    }
                    else
                    {
                        result.Status = true;
                        result.Msg = "保存成功，更新到亚马逊大概需要10分钟,请在“Amazon编辑记录”中查看更新状态。";
                    }
                }
                catch (Exception ex)
                {
                    result.Msg = ex.Message;
                }
            }
            return result;
        }
        /// <summary>
        /// 检测是否有正在修改的数据
        /// </summary>
        public bool ExistsInSubmit(string SellerID, string SKU, string DataType)
        {
            // Only status 'Submit' counts as pending. Tasks in error, complete or any other state
            // do not block a new insert.
            SqlParameter[] parameters = {
					new SqlParameter("@SellerID",SellerID),
					new SqlParameter("@SKU",SKU),
                    new SqlParameter("@DataType",DataType)
			};
            StringBuilder strSql = new StringBuilder();
            // DataType must match exactly here. A stored merged list such as "Info,Price"
            // therefore does not count as pending for "Price" alone.
            strSql.Append("select count(1) from Amazon_Add_New_Product where SellerID=@SellerID And SKU=@SKU and (Status='Submit') and DataType=@DataType");
            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }
        #endregion

        #region 利润率计算

        /// <summary>
        /// Returns a page of Amazon listings with cost, fee, exchange-rate and weight figures for
        /// profit work. Errors are swallowed and give an empty response.
        /// </summary>
        public DataListResponse<FBAProductSalePriceResponse> GetFBAProductSalePriceAndPorfitRate(IDictionary<string, object> transferParams)
        {
            BaseBLL<FBAProductSalePriceResponse> bll = new BaseBLL<FBAProductSalePriceResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<FBAProductSalePriceResponse> response = new DataListResponse<FBAProductSalePriceResponse>();
            // The right join keeps every listing, and fee fields from FBAProductSalePrice become 0
            // through isnull when a listing has no saved row. The product is found through the SKU
            // mapping, falling back to the listing SKU itself when no mapping row exists.
            string Sql = "select {0} {1} from FBAProductSalePrice fp right join Amazon_Listing al  on fp.SellerId COLLATE Chinese_PRC_CI_AS=al.SellerID and fp.SellerSKU COLLATE Chinese_PRC_CI_AS=al.SellerSKU left join ListingSkuRelational b on al.SellerID=b.SellerID and b.SKU collate Chinese_PRC_CS_AS=al.SellerSKU and b.Site=''amazon'' left  join BizProductItem c on isnull(b.ProductCode,al.SellerSKU) collate Chinese_PRC_CS_AS=c.ProductCode left join CodeCurrency e on al.Currency=e.CName  where 1=1";
            // '''+@SellerCurrency+''' and '+cast(@curRate ...)+' break out of the @ExecSql literal
            // so that the batch variables are spliced in as values. The four shipping fees come
            // from scalar subqueries on FBAShippingLevel, and FBAShippingLevelAdd keeps that table
            // to one row. Weight divides NetWeight by 1000, 1, 35 or 2.2 for WeightUnitCode '01'
            // to '04'. Any other code yields NULL and then 0. Example: NetWeight 500 with code
            // '01' gives 0.50.
            string field = " al.Id,fp.Id Id1,al.SellerId,al.SellerSKU,c.ProductCode,'''+@SellerCurrency+''' Currency,'+cast(@curRate as varchar(10))+' Rate, isnull((select ExpressFee from FBAShippingLevel),0) ExpressFee, isnull((select SpecialLineFee from FBAShippingLevel),0) SpecialLineFee, isnull((select ShippingFee from FBAShippingLevel),0) ShippingFee, isnull((select RailwayFee from FBAShippingLevel),0) RailwayFee,isnull(cast((case c.WeightUnitCode when ''01'' then isnull(c.NetWeight,0)/1000 when ''02'' then isnull(c.NetWeight,0) when ''03'' then isnull(c.NetWeight,0)/35 when ''04'' then isnull(c.NetWeight,0)/2.2 end) as decimal(18,2)),0) weight,";
            // PriceRMB multiplies the listing price by @curRate, and BuyPriceFC divides purchase
            // price plus other cost by it. Example: rate 7 with BuyPrice 60 and OtherCost 10 gives
            // a BuyPriceFC of 10.00.
            field += "CAST(al.Price AS decimal(18,2)) Price,CAST(al.Price*'+cast(@curRate as varchar(10))+' AS decimal(18,2)) PriceRMB,CAST(isnull(c.BuyPrice,0) AS decimal(18,2)) BuyPrice,CAST(isnull(c.OtherCost,0) AS decimal(18,2)) OtherCost,CAST((isnull(c.BuyPrice,0)+isnull(c.OtherCost,0))/'+cast(@curRate as varchar(10))+' AS decimal(18,2)) BuyPriceFC, isnull(al.CommissionRate,0) CommissionRate,isnull(al.FulfillmentFee,0) FulfillmentFee, isnull(fp.StorageFee,0) StorageFee,isnull(fp.OthersFee,0) OthersFee,isnull(fp.TransferFee,0) TransferFee,isnull(fp.ExchangeRateLosses,0) ExchangeRateLosses,isnull(fp.AdvertiseFeeRate,0) AdvertiseFeeRate,isnull(fp.VATRate,0) VATRate,isnull(fp.ProfitRate,0) ProfitRate,al.Asin1,SmallImageUrl ";
            string order = " order by " + transferParams["DataSort"].ToString().Trim();
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            // @ExecSql is varchar(4000), so the finished statement, including the long column
            // list, must fit in 4000 characters. SQL Server cuts longer text on assignment.
            builder.Append("declare @ExecSql varchar(4000)\n");
            builder.Append("declare @SellerCurrency varchar(50)\n");
            builder.Append("declare @curRate decimal(18,4)\n");
            // Picks a currency code from the account's MarketplaceName, and any unlisted
            // marketplace gives ''. If several accounts match, the variable keeps one row's value.
            // The SellerID quotes are doubled here because this literal is parsed only once.
            builder.Append("select @SellerCurrency=(case MarketplaceName when 'amazon.com' then 'USD' when 'amazon.ca' then 'CAD' when 'amazon.com.mx' then 'MXN'when 'Amazon.com.au' then 'AUD' when 'Amazon.co.uk' then 'GBP'  when 'Amazon.se' then 'SEK'when 'Amazon.de' then 'EUR' when 'amazon.es' then 'EUR' when 'amazon.fr' then 'EUR' when 'amazon.it' then 'EUR' when 'amazon.nl' then 'EUR'when 'Amazon.jp' then 'JPY' when 'Amazon.co.jp' then 'JPY' when 'Amazon.in' then 'INR' when 'Amazon.ae' then 'AED' when 'Amazon.sg' then 'SGD'  else '' end) from Amazon_Account where SellerID in ('" + transferParams["SellerID"].ToString().Replace("'", "''") + "')\n");
            // If no CodeCurrency row has this EName, @curRate stays NULL. Concatenating NULL then
            // makes the whole @ExecSql NULL under the default setting, so no rows come back and
            // the catch leaves the response empty.
            builder.Append("select @curRate=Rate from CodeCurrency where EName=@SellerCurrency\n");
            builder.Append("declare @SqlCondition varchar(1000)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            if (transferParams["SellerID"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and al.SellerID  in (''" + transferParams["SellerID"].ToString() + "'')'\n");
            }
            if (transferParams["KeyWords"].ToString() != "")
            {
                switch (transferParams["SearchMode"].ToString())
                {
                    case "Asin1":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.Asin1 = ''" + transferParams["KeyWords"].ToString() + "'''\n");
                        break;
                    case "SellerSKU":
                        // Full-width commas become ASCII commas, so both kinds can separate
                        // several SKUs. The text is lower-cased to match LOWER(al.SellerSKU).
                        var str = transferParams["KeyWords"].ToString().ToLower().Replace("，", ",");
                        // Leading and trailing commas are removed first, so ",a,b," is read as the
                        // two SKUs a and b.
                        str = System.Text.RegularExpressions.Regex.Replace(str, @"(^(,)*|(,)*$)", "");
                        if (str.Contains(","))
                        {

                            // With a comma present, the SKUs are matched exactly with IN rather
                            // than LIKE. The first entry is used untrimmed, and later entries are
                            // trimmed, with empty ones skipped. Example: "ab, cd,,ef" becomes in
                            // ('ab','cd','ef').
                            var strArr = str.Split(',');
                            builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(al.SellerSKU) in (''" + strArr[0] + "''");
                            for (var i = 1; i < strArr.Length; i++)
                            {
                                var tempSku = strArr[i].Trim();
                                if (!string.IsNullOrEmpty(tempSku.Trim()))
                                {
                                    builder.Append(",''" + tempSku + "''");
                                }
                            }
                            builder.Append(")'");
                        }
                        else
                            builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(al.SellerSKU) like ''%" + str + "%'''\n");
                        break;
                    case "ItemName":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.ItemName like ''%" + transferParams["KeyWords"].ToString() + "%'''\n");
                        break;
                    case "Lister":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.Lister like ''%" + transferParams["KeyWords"].ToString() + "%'''\n");
                        break;
                    case "ProductCode":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and c.ProductCode=''" + transferParams["KeyWords"].ToString() + "'''\n");
                        break;
                    case "ProductCodeFuzzy":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and c.ProductCode like ''%" + transferParams["KeyWords"].ToString() + "%'''\n");
                        break;
                }
            }
            // Only periods 7, 14, 30 and 60 add an OpenDate window ending now. Any other value
            // leaves the period unfiltered.
            if (transferParams["Period"].ToString() != "")
            {
                switch (transferParams["Period"].ToString())
                {
                    case "7":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.OpenDate >=dateadd(d,-7,getdate()) and al.OpenDate<=getdate()'\n");
                        break;
                    case "14":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.OpenDate >=dateadd(d,-14,getdate()) and al.OpenDate<=getdate()'\n");
                        break;
                    case "30":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.OpenDate >=dateadd(d,-30,getdate()) and al.OpenDate<=getdate()'\n");
                        break;
                    case "60":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.OpenDate >=dateadd(d,-60,getdate()) and al.OpenDate<=getdate()'\n");
                        break;
                }
            }
            if (transferParams["FulfillmentChannel"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and al.FulfillmentChannel like''" + transferParams["FulfillmentChannel"].ToString() + "%'''\n");
            }
            // An explicit Status matches exactly. An empty Status hides only 'deleted' listings.
            if (transferParams["Status"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and al.Status=''" + transferParams["Status"].ToString() + "'''\n");
            }
            else
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and al.Status<>''deleted'''\n");
            }
            if (transferParams.ContainsKey("SalesMan") && transferParams["SalesMan"].ToString().Trim() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and al.Lister like  ''%" + transferParams["SalesMan"].ToString() + "%'''\n");
            }
            builder.Append("set @ExecSql = '" + string.Format(Sql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", field) + "'\n");
            //如果是第一页
            if (transferParams["PageIndex"].ToString() == "1")
            {
                builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            }
            else
            {
                // Paging skips earlier al.ID values under the same filter and order.
                builder.Append("set @ExecSql = @ExecSql + ' and al.ID not in (" + string.Format(Sql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "al.ID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
            }
            builder.Append("set @ExecSql = @ExecSql + ' " + string.Format(Sql, "", "count(*)") + "' + @SqlCondition\n");
            builder.Append("exec(@ExecSql)\n");
            try
            {

                // Table 0 holds the page and table 1 the count. A failure anywhere in the batch
                // leaves both unset.
                DataSet ds = bll.GetDataSetAll(builder.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<FBAProductSalePriceResponse>();


            }
            catch (Exception)
            {
            }
            return response;
        }
        /// <summary>
        ///  加入
        /// </summary>
        public bool AddFBAProductSalePrice(QUASATOR.Model.Listing.FBAProductSalePrice model)
        {
            // Inserts or updates the fee settings for one seller and SKU. Returns true when
            // ExecuteSql reports a positive count.
            StringBuilder strSql = new StringBuilder();
            // The existence check and the write are two statements in one batch, keyed on SellerId
            // plus SellerSKU. Both branches use getdate() for the time.
            strSql.Append("if (select COUNT(*) from FBAProductSalePrice where  SellerId=@SellerId and SellerSKU=@SellerSKU)=0 ");
            strSql.Append(" begin ");
            strSql.Append("insert into FBAProductSalePrice(");
            strSql.Append("SellerId,SellerSKU,ListingCurrency,StorageFee,OthersFee,TransferFee,ExchangeRateLosses,AdvertiseFeeRate,VATRate,ProfitRate,AddUser,AddDateTime)");
            strSql.Append(" values (");
            strSql.Append("@SellerId,@SellerSKU,@ListingCurrency,@StorageFee,@OthersFee,@TransferFee,@ExchangeRateLosses,@AdvertiseFeeRate,@VATRate,@ProfitRate,@AddUser,getdate())");
            strSql.Append(" end ");
            strSql.Append(" else ");
            strSql.Append(" begin ");
            strSql.Append("update FBAProductSalePrice ");
            strSql.Append("set ListingCurrency=@ListingCurrency,StorageFee=@StorageFee,OthersFee=@OthersFee,TransferFee=@TransferFee,ExchangeRateLosses=@ExchangeRateLosses,AdvertiseFeeRate=@AdvertiseFeeRate,VATRate=@VATRate,ProfitRate=@ProfitRate,UpdatedUser=@UpdatedUser,UpdateTime=getdate() where SellerId=@SellerId and SellerSKU=@SellerSKU");
            strSql.Append(" end ");
            // @AddDateTime and @UpdateTime are filled from the model but not referenced by the
            // SQL, which stamps getdate() instead.
            SqlParameter[] parameters = {
					new SqlParameter("@SellerId", SqlDbType.VarChar),
					new SqlParameter("@SellerSKU", SqlDbType.VarChar),
					new SqlParameter("@ListingCurrency", SqlDbType.Char),
					new SqlParameter("@StorageFee", SqlDbType.Decimal),
                    new SqlParameter("@OthersFee", SqlDbType.Decimal),
					new SqlParameter("@TransferFee", SqlDbType.Decimal),
                    new SqlParameter("@ExchangeRateLosses", SqlDbType.Decimal),
                    new SqlParameter("@AdvertiseFeeRate", SqlDbType.Decimal),
					new SqlParameter("@VATRate", SqlDbType.Decimal),
                    new SqlParameter("@ProfitRate", SqlDbType.Decimal),
					new SqlParameter("@AddUser", SqlDbType.NVarChar),
					new SqlParameter("@AddDateTime", SqlDbType.DateTime),
					new SqlParameter("@UpdatedUser", SqlDbType.NVarChar),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime)};
            parameters[0].Value = model.SellerId;
            parameters[1].Value = model.SellerSKU;
            parameters[2].Value = model.ListingCurrency;
            parameters[3].Value = model.StorageFee;
            parameters[4].Value = model.OthersFee;
            parameters[5].Value = model.TransferFee;
            parameters[6].Value = model.ExchangeRateLosses;
            parameters[7].Value = model.AdvertiseFeeRate;
            parameters[8].Value = model.VATRate;
            parameters[9].Value = model.ProfitRate;
            parameters[10].Value = model.AddUser;
            parameters[11].Value = model.AddDateTime;
            parameters[12].Value = model.UpdatedUser;
            parameters[13].Value = model.UpdateTime;

            // Any positive count is treated as success, whichever branch ran.
            if (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public QUASATOR.Model.Listing.FBAShippingLevel getFBAShippingLevelList()
        {
            // Reads the shipping fee settings. Only the first row is returned.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1  * from FBAShippingLevel  ");
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString()).Tables[0];
            // An empty table gives null, so callers must handle the case where no fees have been
            // saved yet.
            if (dt.Rows.Count > 0)
            {
                return dt.ToDataList<FBAShippingLevel>().First();
            }
            return null;
        }

        /// <summary>
        /// 保存运费设置
        /// </summary>
        public bool FBAShippingLevelAdd(QUASATOR.Model.Listing.FBAShippingLevel model)
        {
            // Writes the shipping fee settings, keeping FBAShippingLevel at a single row.
            StringBuilder strSql = new StringBuilder();
            // Inserts only when the table is empty. Otherwise it updates without a WHERE clause,
            // so every row gets the new fees. That single row is what the scalar subqueries in the
            // profit queries read.
            strSql.Append("if (select COUNT(*) from FBAShippingLevel)=0 ");
            strSql.Append(" begin ");
            strSql.Append("insert into FBAShippingLevel(");
            strSql.Append("ExpressFee,SpecialLineFee,ShippingFee,RailwayFee)");
            strSql.Append(" values (");
            strSql.Append("@ExpressFee,@SpecialLineFee,@ShippingFee,@RailwayFee)");
            strSql.Append(" end ");
            strSql.Append(" else ");
            strSql.Append(" begin ");
            strSql.Append("update FBAShippingLevel ");
            // All four fees are overwritten together, and a null model value stores NULL, which
            // those queries turn into 0 through isnull.
            strSql.Append("set ExpressFee=@ExpressFee,SpecialLineFee=@SpecialLineFee,ShippingFee=@ShippingFee,RailwayFee=@RailwayFee");
            strSql.Append(" end ");
            SqlParameter[] parameters = {
					new SqlParameter("@ExpressFee", SqlDbType.Decimal),
					new SqlParameter("@SpecialLineFee", SqlDbType.Decimal),
					new SqlParameter("@ShippingFee", SqlDbType.Decimal),
                    new SqlParameter("@RailwayFee", SqlDbType.Decimal)};
            parameters[0].Value = model.ExpressFee;
            parameters[1].Value = model.SpecialLineFee;
            parameters[2].Value = model.ShippingFee;
            parameters[3].Value = model.RailwayFee;

            if (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 导出
        /// </summary>
        public DataTable ExportFBAProductSalePrice(IDictionary<string, object> transferParams)
        {
            // The export version of GetFBAProductSalePriceAndPorfitRate. It uses the same filters,
            // returns no paging or count, and rethrows errors.
            BaseBLL<DataTable> bll = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            string Sql = "select {0} from FBAProductSalePrice fp right join Amazon_Listing al  on fp.SellerId COLLATE Chinese_PRC_CI_AS=al.SellerID and fp.SellerSKU COLLATE Chinese_PRC_CI_AS=al.SellerSKU left join ListingSkuRelational b on al.SellerID=b.SellerID and b.SKU collate Chinese_PRC_CS_AS=al.SellerSKU and b.Site=''amazon'' left  join BizProductItem c on isnull(b.ProductCode,al.SellerSKU) collate Chinese_PRC_CS_AS=c.ProductCode left join CodeCurrency e on al.Currency=e.CName  where 1=1";
            // Adds each shipping fee divided by @curRate (the *FC columns) to the profit columns.
            // Example: ExpressFee 35 at rate 7 gives an ExpressFeeFC of 5.00.
            string field = " al.Asin1,al.SellerId,al.SellerSKU,c.ProductCode,'''+@SellerCurrency+''' Currency,'+cast(@curRate as varchar(10))+' Rate, isnull((select ExpressFee from FBAShippingLevel),0) ExpressFee, isnull((select SpecialLineFee from FBAShippingLevel),0) SpecialLineFee, isnull((select ShippingFee from FBAShippingLevel),0) ShippingFee, isnull((select RailwayFee from FBAShippingLevel),0) RailwayFee,isnull((select CAST(ExpressFee/'+cast(@curRate as varchar(10))+' AS decimal(18,2)) from FBAShippingLevel),0) ExpressFeeFC, isnull((select CAST(SpecialLineFee/'+cast(@curRate as varchar(10))+' AS decimal(18,2)) from FBAShippingLevel),0) SpecialLineFeeFC, isnull((select CAST(ShippingFee/'+cast(@curRate as varchar(10))+' AS decimal(18,2)) from FBAShippingLevel),0) ShippingFeeFC, isnull((select CAST(RailwayFee/'+cast(@curRate as varchar(10))+' AS decimal(18,2)) from FBAShippingLevel),0) RailwayFeeFC,isnull(cast((case c.WeightUnitCode when ''01'' then isnull(c.NetWeight,0)/1000 when ''02'' then isnull(c.NetWeight,0) when ''03'' then isnull(c.NetWeight,0)/35 when ''04'' then isnull(c.NetWeight,0)/2.2 end) as decimal(18,2)),0) weight,CAST(al.Price AS decimal(18,2)) Price,CAST(al.Price*'+cast(@curRate as varchar(10))+' AS decimal(18,2)) PriceRMB,CAST(isnull(c.BuyPrice,0) AS decimal(18,2)) BuyPrice,CAST(isnull(c.OtherCost,0) AS decimal(18,2)) OtherCost,CAST((isnull(c.BuyPrice,0)+isnull(c.OtherCost,0))/'+cast(@curRate as varchar(10))+' AS decimal(18,2)) BuyPriceFC, isnull(al.CommissionRate,0) CommissionRate,isnull(al.FulfillmentFee,0) FulfillmentFee, isnull(fp.StorageFee,0) StorageFee,isnull(fp.OthersFee,0) OthersFee,isnull(fp.TransferFee,0) TransferFee,isnull(fp.ExchangeRateLosses,0) ExchangeRateLosses,isnull(fp.AdvertiseFeeRate,0) AdvertiseFeeRate,isnull(fp.VATRate,0) VATRate,isnull(fp.ProfitRate,0) ProfitRate";
            string order = " order by " + transferParams["DataSort"].ToString().Trim();
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(4000)\n");
            builder.Append("declare @SellerCurrency varchar(50)\n");
            builder.Append("declare @curRate decimal(18,4)\n");
            // Unlike the paged query, SellerID is spliced into this literal without doubling its
            // quotes.
            builder.Append("select @SellerCurrency=(case MarketplaceName when 'amazon.com' then 'USD' when 'amazon.ca' then 'CAD' when 'amazon.com.mx' then 'MXN'when 'Amazon.com.au' then 'AUD' when 'Amazon.co.uk' then 'GBP'  when 'Amazon.se' then 'SEK'when 'Amazon.de' then 'EUR' when 'amazon.es' then 'EUR' when 'amazon.fr' then 'EUR' when 'amazon.it' then 'EUR' when 'amazon.nl' then 'EUR'when 'Amazon.jp' then 'JPY' when 'Amazon.co.jp' then 'JPY' when 'Amazon.in' then 'INR' when 'Amazon.ae' then 'AED' when 'Amazon.sg' then 'SGD'  else '' end) from Amazon_Account where SellerID in ('" + transferParams["SellerID"].ToString() + "')\n");
            builder.Append("select @curRate=Rate from CodeCurrency where EName=@SellerCurrency\n");
            builder.Append("declare @SqlCondition varchar(1000)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            if (transferParams["SellerID"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and al.SellerID  in (''" + transferParams["SellerID"].ToString() + "'')'\n");
            }
            if (transferParams["KeyWords"].ToString() != "")
            {
                switch (transferParams["SearchMode"].ToString())
                {
                    case "Asin1":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.Asin1 = ''" + transferParams["KeyWords"].ToString() + "'''\n");
                        break;
                    case "SellerSKU":
                        // SKU list parsing is the same as in the paged query: full-width commas
                        // are accepted, edge commas dropped, several SKUs matched with IN and a
                        // single one with LIKE.
                        var str = transferParams["KeyWords"].ToString().ToLower().Replace("，", ",");
                        str = System.Text.RegularExpressions.Regex.Replace(str, @"(^(,)*|(,)*$)", "");
                        if (str.Contains(","))
                        {

                            var strArr = str.Split(',');
                            builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(al.SellerSKU) in (''" + strArr[0] + "''");
                            for (var i = 1; i < strArr.Length; i++)
                            {
                                var tempSku = strArr[i].Trim();
                                if (!string.IsNullOrEmpty(tempSku.Trim()))
                                {
                                    builder.Append(",''" + tempSku + "''");
                                }
                            }
                            builder.Append(")'");
                        }
                        else
                            builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(al.SellerSKU) like ''%" + str + "%'''\n");
                        break;
                    case "ItemName":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.ItemName like ''%" + transferParams["KeyWords"].ToString() + "%'''\n");
                        break;
                    case "Lister":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.Lister like ''%" + transferParams["KeyWords"].ToString() + "%'''\n");
                        break;
                    case "ProductCode":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and c.ProductCode=''" + transferParams["KeyWords"].ToString() + "'''\n");
                        break;
                    case "ProductCodeFuzzy":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and c.ProductCode like ''%" + transferParams["KeyWords"].ToString() + "%'''\n");
                        break;
                }
            }
            if (transferParams["Period"].ToString() != "")
            {
                switch (transferParams["Period"].ToString())
                {
                    case "7":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.OpenDate >=dateadd(d,-7,getdate()) and al.OpenDate<=getdate()'\n");
                        break;
                    case "14":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.OpenDate >=dateadd(d,-14,getdate()) and al.OpenDate<=getdate()'\n");
                        break;
                    case "30":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.OpenDate >=dateadd(d,-30,getdate()) and al.OpenDate<=getdate()'\n");
                        break;
                    case "60":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and al.OpenDate >=dateadd(d,-60,getdate()) and al.OpenDate<=getdate()'\n");
                        break;
                }
            }
            if (transferParams["FulfillmentChannel"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and al.FulfillmentChannel like''" + transferParams["FulfillmentChannel"].ToString() + "%'''\n");
            }
            if (transferParams["Status"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and al.Status=''" + transferParams["Status"].ToString() + "'''\n");
            }
            else
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and al.Status<>''deleted'''\n");
            }
            if (transferParams.ContainsKey("SalesMan") && transferParams["SalesMan"].ToString().Trim() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and al.Lister like  ''%" + transferParams["SalesMan"].ToString() + "%'''\n");
            }
            // One SELECT with the caller's order, so table 0 is the whole export.
            builder.Append("set @ExecSql = '" + string.Format(Sql, field) + "'\n");
            builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");

            builder.Append("exec(@ExecSql)\n");
            try
            {
                return bll.GetDataSetAll(builder.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region SKU对应关系
        /// <summary>
        /// Returns a page of SKU-to-product mapping rows with product name, listing flag and the
        /// single-weight attribute. Errors are swallowed.
        /// </summary>
        public DataListResponse<ListingSkuRelationalResponse> GetSKURelationalList(IDictionary<string, object> transferParams)
        {
            BaseBLL<ListingSkuRelationalResponse> bll = new BaseBLL<ListingSkuRelationalResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<ListingSkuRelationalResponse> response = new DataListResponse<ListingSkuRelationalResponse>();
            // Only valid products (IsValid '1') supply a name. Mappings to invalid products still
            // appear, with CName NULL.
            string Sql = "select {0} {1} from ListingSkuRelational as C left join BizProductItem L on C.ProductCode=L.ProductCode and L.IsValid=''1'' ";
            Sql += " left join Amazon_Listing S on S.SellerID=C.SellerID  and C.SKU collate Chinese_PRC_CS_AS=S.SellerSKU and C.Site=''amazon''";
            // The extend join picks the attribute row whose name is the literal shown, and its
            // value is returned as F_ZDY_DZ.
            Sql += " left join ListingSkuRelational_Extend d on d.SellerID=c.SellerID and d.SKU=c.SKU and d.Attr_Name=''单重''  where 1=1  ";
            // Flagged falls back to -1 when the mapping has no matching Amazon listing, and is
            // converted to text.
            string field = "C.*,L.CName,CONVERT(varchar(20), ISNULL(S.Flagged,-1)) Flagged,d.Attr_Value F_ZDY_DZ  ";
            string order = " order by " + transferParams["DataSort"].ToString().Trim();
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(max)\n");
            builder.Append("declare @SqlCondition varchar(max)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            if (transferParams["SKU"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and C.SKU like ''%" + transferParams["SKU"].ToString() + "%'''\n");
            }
            if (transferParams["ProductCode"].ToString() != "")
            {
                // Matches the SKU when any mapping row for it, under any seller, has a product
                // code containing the text, and then returns all of that SKU's rows. A SKU that
                // maps to several products therefore shows all of them when one of them matches.
                builder.Append("set @SqlCondition = @SqlCondition + ' and exists(select * from ListingSkuRelational where SKU=C.SKU and ProductCode like ''%" + transferParams["ProductCode"].ToString() + "%'') '\n");
            }
            if (transferParams["InputDateFrom"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and C.UpdateTime >= ''" + transferParams["InputDateFrom"].ToString() + " 0:00:00'''\n");
            }
            if (transferParams["InputDateTo"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and C.UpdateTime <= ''" + transferParams["InputDateTo"].ToString() + " 23:59:59'''\n");
            }
            if (transferParams["Site"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and C.Site = ''" + transferParams["Site"].ToString() + "'''\n");
            }
            // SellerIDS is optional. When present it is placed inside one quoted IN item, as
            // given.
            if (transferParams.ContainsKey("SellerIDS") && transferParams["SellerIDS"].ToString() != "")
            {

                builder.Append("set @SqlCondition = @SqlCondition + ' and C.SellerID in (''" + transferParams["SellerIDS"].ToString() + "'')'\n");
            }
            if (transferParams.ContainsKey("ProductName") && transferParams["ProductName"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and L.CName like ''%" + transferParams["ProductName"].ToString() + "%'' '\n");
            }

            builder.Append("set @ExecSql = '" + string.Format(Sql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", field) + "'\n");
            //如果是第一页
            if (transferParams["PageIndex"].ToString() == "1")
            {
                builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            }
            else
            {
                // Paging uses C.RecordID, the key AddListingSkuRelational fills for each row.
                builder.Append("set @ExecSql = @ExecSql + ' and C.RecordID not in (" + string.Format(Sql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "C.RecordID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
            }
            builder.Append("set @ExecSql = @ExecSql + ' " + string.Format(Sql, "", "count(*)") + "' + @SqlCondition\n");
            builder.Append("exec(@ExecSql)\n");
            try
            {
                DataSet ds = bll.GetDataSetAll(builder.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<ListingSkuRelationalResponse>();
            }
            catch (Exception)
            {
            }
            return response;
        }

        /// <summary>
        /// Exports mappings with the same filters as GetSKURelationalList, without paging. Errors
        /// are rethrown.
        /// </summary>
        public DataTable ExportSKURelationalList(IDictionary<string, object> transferParams)
        {
            BaseBLL<DataTable> bll = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            // Unlike the paged list, this join does not require the product to be valid, and it
            // adds FlagName from the Flag table rather than the raw flag.
            string Sql = "select {0} from ListingSkuRelational as C left join BizProductItem L on C.ProductCode=L.ProductCode ";
            Sql += " left join Amazon_Listing S on S.SellerID=C.SellerID  and C.SKU collate Chinese_PRC_CS_AS=S.SellerSKU and C.Site=''amazon'' ";
            Sql += " left join Flag F on ISNULL(S.Flagged,-1)=F.FlagCode   where 1=1  ";
            string field = "C.*,L.CName,F.FlagName  ";
            // The order is fixed: most recently updated first, then by SKU. DataSort is not read.
            string order = " order by C.UpdateTime desc,C.SKU";
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(max)\n");
            builder.Append("declare @SqlCondition varchar(max)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            if (transferParams["SKU"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and C.SKU like ''%" + transferParams["SKU"].ToString() + "%'''\n");
            }
            if (transferParams["ProductCode"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and exists(select * from ListingSkuRelational where SKU=C.SKU and ProductCode like ''%" + transferParams["ProductCode"].ToString() + "%'') '\n");
            }
            if (transferParams["InputDateFrom"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and C.UpdateTime >= ''" + transferParams["InputDateFrom"].ToString() + " 0:00:00'''\n");
            }
            if (transferParams["InputDateTo"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and C.UpdateTime <= ''" + transferParams["InputDateTo"].ToString() + " 23:59:59'''\n");
            }
            if (transferParams["Site"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and C.Site = ''" + transferParams["Site"].ToString() + "'''\n");
            }
            if (transferParams.ContainsKey("SellerIDS") && transferParams["SellerIDS"].ToString() != "")
            {

                builder.Append("set @SqlCondition = @SqlCondition + ' and C.SellerID in (''" + transferParams["SellerIDS"].ToString() + "'')'\n");
            }
            if (transferParams.ContainsKey("ProductName") && transferParams["ProductName"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and L.CName like ''%" + transferParams["ProductName"].ToString() + "%'' '\n");
            }


            builder.Append("set @ExecSql = '" + string.Format(Sql, field) + "'\n");

            builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");

            builder.Append("exec(@ExecSql)\n");
            try
            {
                return bll.GetDataSetAll(builder.ToString()).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Lists a seller's SKUs on one platform that have no mapping row, with blank ProductCode,
        /// Qty and Remark columns. An unknown site leaves the SQL empty.
        /// </summary>
        public DataTable GetNotMatchSKUList(string site, string sellerID)
        {
            StringBuilder builder = new StringBuilder();
            // site is trimmed and lower-cased to pick the branch, but the untrimmed value is bound
            // to @site, so the mapping lookup compares against the value as given.
            switch (site.Trim().ToLower())
            {
                case "ebay":
                    // eBay combines active item-level SKUs with variation SKUs using UNION ALL. A
                    // SKU counts as unmatched when no mapping row has the same SKU, site and
                    // seller.
                    builder.Append("select 'ebay' as Site, eBaySelling.SellerID,eBaySelling.ItemID,eBaySelling.SKU as ListingSKU,'' as ProductCode,''as Qty ,'' as Remark from eBaySelling \n");
                    builder.Append("where ISNULL(SKU ,'')<>''and ListStatus ='Active' and eBaySelling.SellerID=@SellerID and (select COUNT(*) from ListingSkuRelational where SKU =eBaySelling.SKU and Site =@site and SellerID =eBaySelling.SellerID)=0\n");
                    builder.Append("union all \n");
                    builder.Append("select 'ebay' as Site, eBaySelling.SellerID,eBaySelling.ItemID,eBaySelling_Variation.SKU as ListingSKU,'' as ProductCode,''as Qty ,'' as Remark from eBaySelling \n");
                    builder.Append("inner join eBaySelling_Variation on eBaySelling_Variation .ItemID =eBaySelling.ItemID \n");
                    builder.Append("where  eBaySelling.SellerID=@SellerID and ListStatus ='Active' and  (select COUNT(*) from ListingSkuRelational where SKU =eBaySelling_Variation.SKU and Site =@site and SellerID =eBaySelling.SellerID)=0 \n");
                    builder.Append("order by SellerID ,eBaySelling.ItemID ");
                    break;
                case "amazon":
                    builder.Append("select 'amazon'as Site, SellerID ,SellerSKU  as  ListingSKU,'' as ProductCode,''as Qty ,'' as Remark  from Amazon_Listing \n");
                    // For Amazon, a mapping only counts if its product is valid, so SKUs mapped to
                    // invalid products are reported as unmatched too. The case-sensitive collation
                    // makes SKUs that differ only in case count as different.
                    builder.Append("where SellerID=@SellerID and Status ='Active' and (select COUNT(*) from ListingSkuRelational lsr inner join BizProductItem biz on biz.ProductCode=lsr.ProductCode and biz.IsValid='1' where lsr.SKU COLLATE Chinese_PRC_CS_AS =Amazon_Listing.SellerSKU and lsr.Site =@site and lsr.SellerID =Amazon_Listing.SellerID)=0 \n");
                    break;
                // AliExpress combines product-level and SKU-level codes from active listings,
                // skipping empty codes.
                case "aliexpress":
                    builder.Append("select 'aliexpress' as Site, SellerID,ProductId,SkuCode As ListingSKU,'' as ProductCode,''as Qty ,'' as Remark  from AliExpress_Listing \n");
                    builder.Append("where SellerID =@SellerID and IsNull(SkuCode,'')<>'' and Status ='Active'  and (select COUNT(*) from ListingSkuRelational where SKU =AliExpress_Listing.SkuCode and Site =@site and SellerID =AliExpress_Listing.SellerID)=0 \n");
                    builder.Append("union all \n");
                    builder.Append("select 'aliexpress' as Site, SellerID,AliExpress_Listing.ProductId, AliExpress_ListingDtl_SKU.SkuCode As ListingSKU,'' as ProductCode,''as Qty ,'' as Remark  from AliExpress_ListingDtl_SKU \n");
                    builder.Append("inner join AliExpress_Listing on AliExpress_Listing.ProductId =AliExpress_ListingDtl_SKU.ProductID \n");
                    builder.Append("where  SellerID =@SellerID and IsNull(AliExpress_ListingDtl_SKU.SkuCode,'')<>'' and Status ='Active' and (select COUNT(*) from ListingSkuRelational where SKU =AliExpress_ListingDtl_SKU.SkuCode and Site =@site and SellerID =AliExpress_Listing.SellerID)=0 \n");
                    builder.Append("order by SellerID ,ProductId \n");
                    break;
                // Wish combines parent SKUs and variation SKUs, skipping empty ones. No listing
                // status filter is applied.
                case "wish":
                    builder.Append("select 'wish' as Site, SellerID,product_id as ProductID,parent_sku as ListingSKU,'' as ProductCode,''as Qty ,'' as Remark from Wish_Selling  \n");
                    builder.Append("where SellerID =@SellerID and IsNull(parent_sku,'')<>'' and (select COUNT(*) from ListingSkuRelational where SKU =Wish_Selling.parent_sku and Site =@site and SellerID =Wish_Selling.SellerID)=0 \n");
                    builder.Append("union all \n");
                    builder.Append("select 'wish' as Site, SellerID,Wish_Selling_Variation.product_id as ProductID,SKU as ListingSKU,'' as ProductCode,''as Qty ,'' as Remark from Wish_Selling_Variation  \n");
                    builder.Append("inner join Wish_Selling on Wish_Selling_Variation.product_id =Wish_Selling.product_id \n");
                    builder.Append("where  SellerID =@SellerID and IsNull(SKU,'')<>'' and (select COUNT(*) from ListingSkuRelational where SKU =Wish_Selling_Variation.sku and Site =@site and SellerID =Wish_Selling.SellerID)=0 \n");
                    builder.Append("order by SellerID ,ProductID \n");
                    break;
                // Shopify has no listing table here, so SKUs are taken from order lines of orders
                // created in the last 30 days and grouped to one row per seller, product and SKU.
                case "shopify":
                    builder.Append(" select 'shopify' as Site, a.SellerID,a.product_id as ProductID,a.sku as ListingSKU,'' as ProductCode,''as Qty ,'' as Remark \n");
                    builder.Append("  from Shopify_Order_Detail a inner join Shopify_Order b on a.OrderID=b.OrderID \n");
                    builder.Append("  where 1=1 and b.created_at>=DATEADD(day,-30,GETDATE()) \n");
                    builder.Append("  and a.SellerID=@SellerID  and (select COUNT(*) from ListingSkuRelational where SKU COLLATE Chinese_PRC_CS_AS =a.sku and Site =@site and SellerID =a.SellerID)=0 \n");
                    builder.Append("  group by a.SellerID,a.product_id,a.sku \n");
                    builder.Append("  order by SellerID ,ProductID \n");
                    break;
            }
            // Both values are bound as parameters, so no quoting is needed.
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@SellerID",sellerID),
                new SqlParameter("@site",site)
            };
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), builder.ToString(), parameters).Tables[0];
        }

        /// <summary>
        /// Reports whether BizProductItem has this product code, valid or not.
        /// </summary>
        public bool ExistProductCode(string ProductCode)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(1) from BizProductItem");
            builder.Append(" where ProductCode=@ProductCode ");
            SqlParameter[] parameters = new SqlParameter[]
            {
                new SqlParameter("@ProductCode",SqlDbType.NVarChar,100),
            };
            parameters[0].Value = ProductCode;
            return UserDbHelperSQL.Exists(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), builder.ToString(), parameters);
        }

        /// <summary>
        /// Replaces all mapping rows for one listing SKU with the given list in a single
        /// transaction. Every element must share the first element's SKU, seller, site and user. An
        /// empty list throws when modelList[0] is read.
        /// </summary>
        public void AddListingSkuRelational(List<QUASATOR.Model.Listing.ListingSkuRelational> modelList)
        {
            List<SqlParameter> ListParasInsert = new List<SqlParameter>();
            // These shared values come from the first element only, and UpdateTime is this
            // server's current time. UpdateUnshipOrderByRelationalSKU later selects mappings by
            // that time.
            ListParasInsert.Add(new SqlParameter("@SKU", modelList[0].SKU));
            ListParasInsert.Add(new SqlParameter("@SellerID", modelList[0].SellerID));
            ListParasInsert.Add(new SqlParameter("@Site", modelList[0].Site));
            ListParasInsert.Add(new SqlParameter("@UpdateTime", DateTime.Now));
            ListParasInsert.Add(new SqlParameter("@UpdateUserID", modelList[0].UpdateUserID));
            StringBuilder builder = new StringBuilder();
            // Existing rows for the key are deleted before the inserts, so saving the same mapping
            // twice leaves one set of rows, not two.
            builder.Append("if((select Count(*) from ListingSkuRelational where SKU =@SKU and SellerID =@SellerID and Site =@Site) >0) \n");
            builder.Append("begin \n");
            builder.Append("delete from ListingSkuRelational where SKU =@SKU and SellerID =@SellerID and Site =@Site \n");
            builder.Append("end \n");
            int ItemIndex = 1;
            string RelationalType = string.Empty;
            // The type is derived from the list. One product with Qty 1 gives "1", one product
            // with Qty above 1 gives "3", and several products give "2". A single product with Qty
            // 0 or less leaves it empty, and the order rewrite ignores such rows.
            if (modelList.Count == 1)
            {
                if (modelList[0].Qty == 1)
                {
                    RelationalType = "1";
                }
                else if (modelList[0].Qty > 1)
                {
                    RelationalType = "3";
                }
            }
            else if (modelList.Count > 1)
            {
                RelationalType = "2";
            }
            foreach (QUASATOR.Model.Listing.ListingSkuRelational model in modelList)
            {
                // Each element gets numbered parameters (@ProductCode1, @Qty1, ...), so one batch
                // inserts any number of rows without name clashes. ItemIndex records the element's
                // 1-based position.
                builder.Append("insert into ListingSkuRelational (RecordID ,site,SellerID ,SKU ,ProductCode ,Qty,Remark,UpdateTime,UpdateUserID,ItemIndex,RelationalType )values(@RecordID" + ItemIndex.ToString() + " ,@site,@SellerID ,@SKU ,@ProductCode" + ItemIndex.ToString() + " ,@Qty" + ItemIndex.ToString() + ",@Remark" + ItemIndex.ToString() + ",@UpdateTime,@UpdateUserID,@ItemIndex" + ItemIndex.ToString() + ",@RelationalType" + ItemIndex.ToString() + ")");
                ListParasInsert.Add(new SqlParameter("@RecordID" + ItemIndex.ToString(), model.RecordID));
                ListParasInsert.Add(new SqlParameter("@ProductCode" + ItemIndex.ToString(), model.ProductCode));
                ListParasInsert.Add(new SqlParameter("@Qty" + ItemIndex.ToString(), model.Qty));
                ListParasInsert.Add(new SqlParameter("@Remark" + ItemIndex.ToString(), model.Remark));
                ListParasInsert.Add(new SqlParameter("@ItemIndex" + ItemIndex.ToString(), ItemIndex));
                ListParasInsert.Add(new SqlParameter("@RelationalType" + ItemIndex.ToString(), RelationalType));
                ItemIndex++;
            }
            List<TrackInfo> TrackList = new List<TrackInfo>();
            TrackInfo track = new TrackInfo();
            track.ExcuteSql = builder.ToString();
            track.Paramters = ListParasInsert.ToArray();
            TrackList.Add(track);
            // The whole batch goes as one TrackInfo to ExecuteSqlTran, so the delete and all
            // inserts are meant to take effect together.
            UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), TrackList);
        }

        /// <summary>
        /// Rewrites lines of unshipped or exception orders to use the products mapped since
        /// UpdateTime, for the given sellers and site.
        /// </summary>
        public void UpdateUnshipOrderByRelationalSKU(List<string> SellerIDs, DateTime UpdateTime, string Site)
        {
            // Seller IDs are joined into one quoted IN list with their quotes doubled once. An
            // empty list gives in(''), which matches no seller.
            string sellerIdList = string.Join("','", SellerIDs.Select(s => (s ?? string.Empty).Replace("'", "''")).ToArray());
            StringBuilder builder = new StringBuilder();
            // Single-product mappings (types 1 and 3) rewrite the line in place. The product code
            // becomes the mapped one, quantity is multiplied by Qty (NULL counts as 1), notes
            // record the original SKU cut to 100 characters, and customs titles are copied from
            // the product. Example: SKU A mapped to P1 with Qty 2 turns a line of 3 into P1 with
            // quantity 6.
            builder.Append(" update Sa_OrderDtl set notes=LEFT('原SKU:'+D.Productcode,100),Productcode=L.ProductCode,quantity=isnull(Qty,1)*quantity,CustomsTitleCN=P.CustomsTitleCN,CustomsTitleEN=P.CustomsTitleEN from ListingSkuRelational L inner join Sa_Order S on L.SellerID=S.SellerID and L.Site=S.order_type  \n");
            // The join needs the line's product code to equal the mapping's SKU. Once a line is
            // rewritten it no longer matches, so running this again does not multiply the quantity
            // a second time.
            builder.Append(" inner join Sa_OrderDtl D on S.order_id=D.DtlID and L.SKU=D.Productcode  \n");
            builder.Append(" inner join BizProductItem P on L.Productcode=P.Productcode  \n");
            builder.Append(" where L.UpdateTime>=@UpdateTime and L.SellerID in('" + sellerIdList + "') and L.Site=@Site  \n");
            builder.Append(" and L.RelationalType in('1','3')  \n");
            // Lines that already carry the mapped product code are skipped, which covers SKUs
            // mapped to a code equal to themselves.
            builder.Append(" and (L.ProductCode<>D.Productcode )  \n");
            builder.Append(" and S.IsValid='1' and S.order_Status in ( 'Unshipped','Exception')  \n");
            builder.Append(" ---一对多 \n");
            // For multi-product mappings (type 2), the matching lines are copied into #tmpDtl
            // first. Any #tmpDtl left earlier on the connection is dropped before the copy.
            builder.Append(@"if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#tmpDtl'))
	            drop table #tmpDtl
            select distinct d.* into #tmpDtl from ListingSkuRelational L inner join Sa_Order S on L.SellerID=S.SellerID and L.Site=S.order_type 
            inner join Sa_OrderDtl D on S.order_id=D.DtlID and L.SKU=D.Productcode 
            where L.UpdateTime>=@UpdateTime and L.RelationalType in('2') and L.SellerID in('" + sellerIdList + @"') and L.Site=@Site and (L.ProductCode<>D.Productcode ) and S.IsValid='1' and S.order_Status in ( 'Unshipped','Exception') 
");
            builder.Append("---写入新产品编号 \n");
            // One new line is inserted per mapped product, with quantity multiplied by Qty (0 or
            // NULL counts as 1). This join does not filter on UpdateTime or type, so every mapping
            // row of the SKU is used. Example: K mapped to P1 ×1 and P2 ×2 turns a line of 3 into
            // P1 ×3 and P2 ×6.
            builder.Append(@"Insert into Sa_OrderDtl(DtlID,Productcode,item_title,quantity,payment_amount,shipping_fee,currency ,seller_id,sale_id,item_number,PaypalPaymentID,notes,CustomsTitleCN,CustomsTitleEN) 
            select DtlID,l.Productcode,item_title,case  isnull(l.Qty,1) when 0 then 1 else isnull(l.Qty,1) end*quantity quantity,d.payment_amount,d.shipping_fee,currency ,seller_id,sale_id,item_number,PaypalPaymentID,LEFT('原SKU:'+D.Productcode,100),P.CustomsTitleCN,P.CustomsTitleEN from #tmpDtl d
            inner join Sa_Order s on s.order_id =d.DtlID 
            inner join ListingSkuRelational L on l.SellerID =s.SellerID and l.SKU =d.Productcode  and l.Site =s.order_type inner join BizProductItem P on L.Productcode=P.Productcode ");
            builder.Append("---删除旧SKU \n");
            // The original lines are deleted last, by the RecordIDs saved in #tmpDtl. The insert
            // has to run before this, because it reads the copies, not the live rows.
            builder.Append("delete from Sa_OrderDtl where RecordID in (select RecordID  from #tmpDtl ) \n");
            builder.Append(" \n");
            builder.Append(" \n");
            builder.Append(" \n");
            builder.Append(" \n");

            SqlParameter[] parameters = new SqlParameter[]
             {
                new SqlParameter("@UpdateTime",UpdateTime),
                new SqlParameter("@Site",Site)
             };
            UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), builder.ToString(), parameters);
        }
        /// <summary>
        /// Fills empty customs titles on lines of unshipped or exception orders for the site, using
        /// each line's current product. Only lines whose Chinese title is empty are changed, and
        /// only when the product has one.
        /// </summary>
        public void UpdateUnshipOrderCustomByRelationalSKU(List<string> SellerIDs, DateTime UpdateTime, string Site)
        {
            StringBuilder builder = new StringBuilder();
            // The filter uses site and order status only, so lines for all sellers are updated.
            builder.Append(" update Sa_OrderDtl set CustomsTitleCN=P.CustomsTitleCN,CustomsTitleEN=P.CustomsTitleEN from Sa_Order S  \n");
            builder.Append(" inner join Sa_OrderDtl D on S.order_id=D.DtlID  \n");
            builder.Append(" inner join BizProductItem P on D.Productcode=P.Productcode  \n");
            builder.Append(" where  s.order_type=@Site  \n");
            builder.Append(" and S.IsValid='1' and S.order_Status in ( 'Unshipped','Exception')  \n");
            builder.Append(" and P.CustomsTitleCN<>'' and isnull(D.CustomsTitleCN,'')='' ");
            SqlParameter[] parameters = new SqlParameter[]
             {
                new SqlParameter("@UpdateTime",UpdateTime),
                new SqlParameter("@Site",Site)
             };
            UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), builder.ToString(), parameters);
        }

        /// <summary>
        /// Hard-deletes mapping rows by ID and logs each first, because the log text is read from
        /// the rows being removed. An empty list fails at "in ()", and the catch returns 0.
        /// </summary>
        public int DeleteListingSkuRelational(List<int> Ids, string userID, string ip)
        {
            try
            {
                BaseBLL<object> bll = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                string sql = $@"
                insert into SystemLog(RecordID, OperDate, UserID, IP, MouduleID, Description)
                select lower(REPLACE(NEWID(), '-', '')),getdate(),@UserID UserID,@IP IP,'301803','用户'+@UserID+'$批量删除了SellerID为:'+sellerID+'的SKU为 '+sku +''   from dbo.ListingSkuRelational where ID in ({string.Join(",", Ids.ToArray())});
               
                delete from ListingSkuRelational where ID in ({string.Join(",", Ids.ToArray())})";
                SugarParameter[] SugarParameterList = new SugarParameter[] {
                    new SugarParameter("@UserID",userID),
                    new SugarParameter("@IP",ip)
            };
                return bll.ExecuteNonQuery(sql, SugarParameterList);

            }
            catch (Exception)
            {
                return 0;
            }
        }
        /// <summary>
        /// Sets the Remark of one mapping row. The result reports success when a row was updated,
        /// and an exception's message otherwise.
        /// </summary>
        public AjaxResult SaveRemarks(int ID, string Remark)
        {
            AjaxResult result = new AjaxResult();

            try
            {
                SqlParameter[] parameters = new SqlParameter[]
                {
                     new SqlParameter("@ID",ID),
                    new SqlParameter("@Remark",Remark)
                };
                string Sql = "update ListingSkuRelational set Remark=@Remark where ID=@ID";
                // A count of 0, such as for an unknown ID, gives the failure message rather than
                // an exception.
                if (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), Sql, parameters) > 0)
                {
                    result.Msg = "保存成功";
                    result.Status = true;
                }
                else
                {
                    result.Msg = "保存失败";
                    result.Status = false;
                }
            }
            catch (Exception ex)
            {
                result.Msg = ex.Message;
            }
            return result;
        }
        #endregion

        #region 新亚马逊listing
        /// <summary>
        /// Returns a page of Amazon listings with review image, department and latest remark,
        /// filtered by keyword, period, role, mapping state and flags. Errors in the query are
        /// swallowed.
        /// </summary>
        public DataListResponse<AmazonListingResponse> GetAmazonListingList(IDictionary<string, object> transferParams)
        {
            BaseBLL<AmazonListingResponse> bll = new BaseBLL<AmazonListingResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            DataListResponse<AmazonListingResponse> response = new DataListResponse<AmazonListingResponse>();
            // Table f adds three derived columns to each listing: Img from the review summary,
            // DeptCode from the first mapped product, and NewRemark from the remark with the
            // highest id. All later conditions and paging refer to f's columns.
            string Sql = "select {0} {1} from (select aa.*,bb.Img,\r\n(select top 1 DeptCode from ListingSkuRelational bb inner join BizProductItem cc on bb.ProductCode=cc.ProductCode where aa.SellerID=bb.SellerID  and bb.SKU collate Chinese_PRC_CS_AS=aa.SellerSKU and bb.Site=''amazon'') DeptCode, \r\n(select top 1 Remark from Amazon_Listing_Remark n where n.ListingID=aa.id order by n.id desc) NewRemark\r\nfrom amazon_listing aa\r\nleft join Amazon_ReviewSummary bb on aa.SellerID=bb.SellerID and aa.Asin1=bb.ASIN\r\n) f where 1=1";
            string field = " * ";
            string order = " order by " + transferParams["DataSort"].ToString().Trim();
            StringBuilder productCodeCondition = new StringBuilder();
            // {0} is filled twice with the same product-code test, once in each EXISTS. The first
            // EXISTS matches a listing whose mapping row points to a matching product code. The
            // doubled quotes are for the @ExecSql literal.
            productCodeCondition.Append(@"and  (
    exists(
    select 1 from Amazon_Listing  a inner join ListingSkuRelational b on a.SellerID=b.SellerID  
    and b.SKU collate Chinese_PRC_CS_AS=a.SellerSKU 
    and b.Site=''amazon''
    and b.ProductCode {0}
    where a.ID=f.ID
    )
    or exists(
    select 1 from Amazon_Listing  a left join ListingSkuRelational b on a.SellerID=b.SellerID 
    and b.SKU collate Chinese_PRC_CS_AS=a.SellerSKU 
    and b.Site=''amazon''
    inner join BizProductItem c on a.SellerSKU collate Chinese_PRC_CS_AS=b.ProductCode and ISNULL(c.IsValid,''1'')=''1''
    where  b.ID is null and c.ProductCode {0}
    and a.ID=f.ID
    )
    )");
            StringBuilder builder = new StringBuilder();
            builder.Append("set nocount on\n");
            builder.Append("declare @ExecSql varchar(max)\n");
            builder.Append("declare @SqlCondition varchar(max)\n");
            builder.Append("set @ExecSql = ''  --初始化\n");
            builder.Append("set @SqlCondition = ''  --初始化\n");
            if (transferParams["DataSort"] != null && transferParams["DataSort"].ToString().Trim() != "")
            {
                order = " order by " + transferParams["DataSort"].ToString().Trim();
            }
            // SellerID is placed inside one quoted IN item as given.
            builder.Append("set @SqlCondition = @SqlCondition + ' and SellerID  in (''" + transferParams["SellerID"].ToString() + "'')'\n");
            if (transferParams["KeyWords"].ToString() != "")
            {
                // Full-width commas become ASCII commas, and the text is lower-cased for every
                // mode. ItemName, Lister and the product-code modes re-read the original text
                // instead.
                var str = transferParams["KeyWords"].ToString().ToLower().Replace("，", ",");
                switch (transferParams["SearchMode"].ToString())
                {
                    // Several ASINs separated by commas use an exact IN list, where later entries
                    // are trimmed and empty ones dropped. A single ASIN is an exact match.
                    case "Asin1":
                        str = System.Text.RegularExpressions.Regex.Replace(str, @"(^(,)*|(,)*$)", "");
                        if (str.Contains(",") == true)
                        {
                            var strArr = str.Split(',');
                            builder.Append("set @SqlCondition = @SqlCondition + ' and Asin1 in (''" + strArr[0] + "''");
                            for (var i = 1; i < strArr.Length; i++)
                            {
                                var tempSku = strArr[i].Trim();
                                if (!string.IsNullOrEmpty(tempSku.Trim()))
                                {
                                    builder.Append(",''" + tempSku + "''");
                                }
                            }
                            builder.Append(")'");
                        }
                        else
                            builder.Append("set @SqlCondition = @SqlCondition + ' and Asin1=''" + str + "'''\n");
                        break;
                    // Fuzzy SKU mode uses LIKE only for a single value. A comma list is matched
                    // exactly with IN, like the ASIN mode.
                    case "SellerSKUFuzzy":
                        str = System.Text.RegularExpressions.Regex.Replace(str, @"(^(,)*|(,)*$)", "");
                        if (str.Contains(","))
                        {

                            var strArr = str.Split(',');
                            builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(SellerSKU) in (''" + strArr[0] + "''");
                            for (var i = 1; i < strArr.Length; i++)
                            {
                                var tempSku = strArr[i].Trim();
                                if (!string.IsNullOrEmpty(tempSku.Trim()))
                                {
                                    builder.Append(",''" + tempSku + "''");
                                }
                            }
                            builder.Append(")'");
                        }
                        else
                            builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(SellerSKU) like ''%" + str + "%'''\n");
                        break;
                    // Exact SKU mode compares the lower-cased text without splitting on commas.
                    case "SellerSKU":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and LOWER(SellerSKU) = ''" + str + "'''\n");
                        break;
                    case "ItemName":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and ItemName like ''%" + transferParams["KeyWords"].ToString() + "%'''\n");
                        break;
                    case "Lister":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and Lister like ''%" + transferParams["KeyWords"].ToString() + "%'''\n");
                        break;
                    case "ProductCode":
                        // Fills the product-code template with an equality test. The fuzzy mode
                        // below fills it with LIKE '%text%'.
                        builder.Append("set @SqlCondition = @SqlCondition + ' " + string.Format(productCodeCondition.ToString(), "=''" + transferParams["KeyWords"].ToString() + "''") + " '\n");
                        break;
                    case "ProductCodeFuzzy":
                        builder.Append("set @SqlCondition = @SqlCondition + ' " + string.Format(productCodeCondition.ToString(), "like ''%" + transferParams["KeyWords"].ToString() + "%''") + " '\n");
                        break;
                }
            }
            if (transferParams["Period"].ToString() != "")
            {
                switch (transferParams["Period"].ToString())
                {
                    case "7":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=dateadd(d,-7,getdate()) and OpenDate<=getdate()'\n");
                        break;
                    case "14":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=dateadd(d,-14,getdate()) and OpenDate<=getdate()'\n");
                        break;
                    case "30":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=dateadd(d,-30,getdate()) and OpenDate<=getdate()'\n");
                        break;
                    case "60":
                        builder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=dateadd(d,-60,getdate()) and OpenDate<=getdate()'\n");
                        break;
                }
            }
            // Role filtering applies only when IsAmzProductLister is "1" and both IsRegister and
            // IsAllProduct are false. Those two entries must hold bool values, since they are
            // unboxed with a cast.
            if (transferParams["IsAmzProductLister"].ToString().Trim() == "1" && (bool)transferParams["IsRegister"] == false && (bool)transferParams["IsAllProduct"] == false)//IsAmzProductLister表示已进入SKU关系绑定页面
            {
                string RoleName = transferParams.ContainsKey("RoleName") ? transferParams["RoleName"].ToString() : "";

                // A missing RoleName is treated as an empty string and falls through to the
                // salesman-style rule at the end.
                if (RoleName == "all")
                {
                    // CHARINDEX looks for ",<UserID>," inside Lister, so a match needs the id to
                    // sit between commas, as in ",u1,u2,". The "all" role also matches listings
                    // whose DeptCode equals the user id.
                    builder.Append($"set @SqlCondition = @SqlCondition + ' and ( (select CHARINDEX ('',{transferParams["UserID"].ToString()},'',Lister) )  >0  or DeptCode=''{transferParams["UserID"].ToString()}'')'\n");
                }
                else if (RoleName == "salesman")
                {
                    // Salesmen see only listings whose Lister contains their comma-wrapped id.
                    builder.Append($"set @SqlCondition = @SqlCondition + ' and ( (select CHARINDEX ('',{transferParams["UserID"].ToString()},'',Lister) )  >0  )'\n");
                }
                else if (RoleName == "developer")
                {
                    // Developers see only listings whose DeptCode equals their user id.
                    builder.Append($"set @SqlCondition = @SqlCondition + ' and ( DeptCode=''{transferParams["UserID"].ToString()}'')'\n");
                }
                else
                {
                    builder.Append($"set @SqlCondition = @SqlCondition + ' and ( (select CHARINDEX ('',{transferParams["UserID"].ToString()},'',Lister) )  >0  )'\n");
                }
            }
            if (transferParams["FulfillmentChannel"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and FulfillmentChannel like''" + transferParams["FulfillmentChannel"].ToString() + "%'''\n");
            }
            if (transferParams["Status"].ToString() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and Status=''" + transferParams["Status"].ToString() + "'''\n");
            }
            else
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and Status<>''deleted'''\n");
            }
            // IsNotRelational must hold a bool. When true, only listings with no mapping to a
            // valid product are kept.
            if ((bool)transferParams["IsNotRelational"] == true)
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and not exists(select 1 from ListingSkuRelational lsr inner join BizProductItem biz on biz.ProductCode=lsr.ProductCode and biz.IsValid=''1'' where lsr.SellerID=f.SellerID and f.SellerSKU collate Chinese_PRC_CI_AS=lsr.SKU and lsr.Site=''amazon'') '\n");
            }
            if (transferParams.ContainsKey("SalesMan") && transferParams["SalesMan"].ToString().Trim() != "")
            {
                // The marker "NotSetSalesMan" asks for listings with no Lister. Any other value is
                // a substring match on Lister.
                if (transferParams["SalesMan"].ToString().Trim() != "NotSetSalesMan")
                {
                    builder.Append("set @SqlCondition = @SqlCondition + ' and (Lister like  ''%" + transferParams["SalesMan"].ToString() + "%'' )'\n");
                }
                else
                {
                    builder.Append("set @SqlCondition = @SqlCondition + ' and isnull(Lister,'''')='''''\n");
                }
            }
            if (transferParams.ContainsKey("Department") && transferParams["Department"].ToString().Trim() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and DeptCode = ''" + transferParams["Department"].ToString() + "'''\n");
            }
            if (transferParams.ContainsKey("OpenDateFrom") && transferParams["OpenDateFrom"].ToString().Trim() != "")
            {
                // The date text is parsed here, and an invalid date throws, since this code runs
                // before the try. The bound is re-formatted as yyyy-MM-dd, and the upper bound
                // adds 23:59:59.
                builder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate >=''" + DateTime.Parse(transferParams["OpenDateFrom"].ToString()).ToString("yyyy-MM-dd") + "'''\n");
            }
            if (transferParams.ContainsKey("OpenDateTo") && transferParams["OpenDateTo"].ToString().Trim() != "")
            {
                builder.Append("set @SqlCondition = @SqlCondition + ' and OpenDate <=''" + DateTime.Parse(transferParams["OpenDateTo"].ToString()).ToString("yyyy-MM-dd") + " 23:59:59'''\n");
            }
            if (transferParams.ContainsKey("Flagged") && transferParams["Flagged"].ToString().Trim() != "")
            {
                // Flag values pass through UIHelper.strToListInt before being joined into an
                // unquoted IN list. NULL flags compare as -1, so -1 selects unflagged listings.
                builder.Append("set @SqlCondition = @SqlCondition + ' and  ISNULL(Flagged,-1) in (" + string.Join(",", UIHelper.strToListInt(transferParams["Flagged"].ToString())) + ") '\n");
            }
            builder.Append("set @ExecSql = '" + string.Format(Sql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", field) + "'\n");
            //如果是第一页
            if (transferParams["PageIndex"].ToString() == "1")
            {
                builder.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + order + "'\n");
            }
            else
            {
                // Paging skips earlier IDs under the same condition and order. Both sides read
                // from table f, so its derived columns are available to the sort.
                builder.Append("set @ExecSql = @ExecSql + ' and  ID not in (" + string.Format(Sql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "ID") + "' + @SqlCondition + '" + order + ")' + @SqlCondition + '" + order + "'\n");
            }
            builder.Append("set @ExecSql = @ExecSql + ' " + string.Format(Sql, "", "count(*)") + "' + @SqlCondition\n");
            builder.Append("exec(@ExecSql)\n");
            try
            {
                DataSet ds = bll.GetDataSetAll(builder.ToString());
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<AmazonListingResponse>();
            }
            catch (Exception)
            {
            }
            return response;
        }
        /// <summary>
        /// Loads mapping rows and valid product details for the SellerSKUs in the given listings on
        /// one site. Returns null for a null or empty list.
        /// </summary>
        public DataTable GetListRelationalByTableSKUAndSite(List<AmazonListingResponse> table, string Site)
        {
            if (table != null && table.Count > 0)
            {
                List<SqlParameter> ListParasInsert = new List<SqlParameter>();
                string skuCondition = string.Empty;
                // Each SKU gets its own parameter, so three rows give "@SKU0,@SKU1,@SKU2". SQL
                // Server allows at most 2100 parameters per command, which caps the list size.
                for (int i = 0; i < table.Count; i++)
                {
                    ListParasInsert.Add(new SqlParameter("@SKU" + i.ToString(), table[i].SellerSKU));
                    skuCondition += "@SKU" + i.ToString() + ",";
                }
                skuCondition = skuCondition.Trim(',');
                ListParasInsert.Add(new SqlParameter("@Site", Site));
                StringBuilder builder = new StringBuilder();
                // Only Site and SKU are matched, so rows for the same SKU under other sellers are
                // returned too. Callers can tell them apart by the SellerID column.
                builder.Append("  select SellerID,SKU,l.ProductCode,b.CName,Qty,b.ImageUrl1 from ListingSkuRelational l inner join BizProductItem b on b.ProductCode =l.ProductCode and b.IsValid='1' where Site=@Site ");
                builder.Append("  and SKU in(" + skuCondition + ")");
                return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), builder.ToString(), ListParasInsert.ToArray()).Tables[0];


            }
            // The null return lets callers tell "nothing asked" apart from an empty result table.
            return null;
        }
        /// <summary>
        /// 获取公司部门的人员
        /// </summary>
        /// <param name="companyId"></param>
        /// <returns></returns>
        public DataTable GetCompanyUserList(string companyId)
        {
            // Reads users of one company from SystemUser.
            string Sql = "select UserID,UserName from SystemUser where CompanyID=@companyId";
            SqlParameter[] parameters = new SqlParameter[]
             {
                new SqlParameter("@companyId",companyId)
             };
            // This is the one method that uses MainDBConn instead of the tenant connection, so it
            // reads the main database whatever token the instance holds.
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), Sql, parameters).Tables[0];
        }
        /// <summary>
        /// 更新listing的旗标
        /// </summary>
        /// <param name="ids"></param>
        /// <param name="Flagged"></param>
        public void UpdateListingMark(List<int> ids, int Flagged)
        {
            // Sets Flagged to the same value on every listing in the list. Errors are swallowed,
            // so failure cannot be seen by the caller.
            try
            {
                StringBuilder builder = new StringBuilder();
                // Both the integer flag and the joined integer IDs are formatted straight into the
                // SQL. An empty list produces "in()", which fails and is then swallowed.
                builder.AppendFormat(" Update Amazon_Listing set Flagged={0} where ID in({1}) \n", Flagged, string.Join(",", ids.ToArray()));
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), builder.ToString());
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
