/*
 * Queries and writes MCF orders: it pages FBA inventory and MCF orders, exports the order list,
 * loads order lines with their tracking rows, adds an order, and reads a manual-check setting for
 * each platform. The list queries are built as one T-SQL batch. Filters are joined into
 * @SqlCondition, and a paged select is put together in @ExecSql and run by exec. User text
 * therefore sits inside two levels of string literals and goes through EscapeNestedSqlText, while
 * paging and sort values are cut down by ToSqlNumber and ToSqlSortText. Each paged batch returns
 * the page rows first and a count second, and every database call takes its connection string from
 * the constructor's token.
 */
using LumenWorks.Framework.IO.Csv;
using QUASATOR.Common;
using QUASATOR.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using QUASATOR.Business.Purchase;
using QUASATOR.Model.PurchaseManage;
using QUASATOR.Model.SaleManage;
using QUASATOR.Model;
using System.Data.SqlClient;

namespace QUASATOR.Business.SaleManage
{
    /// <summary>
    /// MFC业务
    /// </summary>
    public class MFCOrderBusiness : BaseBussiness
    {
        /// <summary>
        /// The token is kept in tokenResponse, which comes from BaseBussiness. Every method below
        /// passes its DBconnstr through DefaultFunction.ToDBConneactionDESDecrype to open the
        /// database, so the token must carry a connection string before any query runs.
        /// </summary>
        public MFCOrderBusiness(QUASATOR.Model.Response.TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 转义嵌套在动态SQL字符串中的文本值
        /// </summary>
        private static string EscapeNestedSqlText(string value)
        {
            // Quotes are quadrupled because the value sits in a literal that is itself inside the
            // literal of a set statement, which exec runs later. O'Brien becomes O''''Brien, the
            // set statement stores O''Brien, and the executed query reads O'Brien. A null value is
            // returned unchanged.
            return value == null ? value : value.Replace("'", "''''");
        }

        /// <summary>
        /// 分页参数只允许数字
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            int number;
            // Any text that int.TryParse rejects, including null or an empty string, becomes 0, so
            // only a number can reach a top clause. For example, "20" stays "20" and "20;x"
            // becomes "0".
            return int.TryParse(value, out number) ? number.ToString() : "0";
        }

        /// <summary>
        /// 排序字段只允许以逗号分隔的字段名（字母、数字、下划线和点），每个字段名后可跟 asc 或 desc
        /// </summary>
        private static string ToSqlSortText(string value)
        {
            List<string> items = new List<string>();
            // Each comma-separated part is checked on its own and dropped unless it is a valid
            // name, optionally followed by asc or desc. For example, "Sku desc, qty;x, ASIN up"
            // keeps only "Sku desc". Repeated spaces are collapsed by the rejoin, and the result
            // is empty when no part survives.
            foreach (string part in value.Split(','))
            {
                string[] words = part.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0 || words.Length > 2 || !IsSqlSortName(words[0]))
                {
                    continue;
                }
                if (words.Length == 2 && !words[1].Equals("asc", StringComparison.OrdinalIgnoreCase) && !words[1].Equals("desc", StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                items.Add(string.Join(" ", words));
            }
            return string.Join(",", items.ToArray());
        }

        /// <summary>
        /// An empty name is rejected. char.IsLetterOrDigit also admits non-ASCII letters and
        /// digits, while quotes, spaces, brackets and semicolons fail the check.
        /// </summary>
        private static bool IsSqlSortName(string name)
        {
            foreach (char ch in name)
            {
                if (!(char.IsLetterOrDigit(ch) || ch == '_' || ch == '.'))
                {
                    return false;
                }
            }
            return name.Length > 0;
        }

        /// <summary>
        /// Returns one page of FBA inventory rows, each joined to its account's marketplace name
        /// and its listing's small image, together with the total count for the same filters.
        /// </summary>
        public QUASATOR.Model.Response.DataListResponse<QUASATOR.Model.SaleManage.Response.GetChooseMCFSKUResponse> GetFBAInventoryList(IDictionary<string, object> transferParams)
        {
            try
            {
                // {0} takes the top clause and {1} the column list. The same template also builds
                // the ID subquery for later pages and the count query, so all three share the
                // joins and the where 1=1 anchor that each ' and ...' condition is appended to.
                string SqlFrom = "select {0} {1} from Amazon_FBA_Inventory a inner join Amazon_Account ac on ac.SellerID =a.sellerID  Left join Amazon_Listing l on l.SellerID =a.sellerID and l.Asin1 =a.asin and a.sku =l.SellerSKU   where 1=1";
                string SqlColumn = " a.*,l.SmallImageUrl,ac.MarketplaceName ";
                string sqlOrder = "";
                StringBuilder Sql = new StringBuilder();
                Sql.Append("set nocount on\n");
                Sql.Append("declare @ExecSql varchar(max)\n");
                Sql.Append("declare @SqlCondition varchar(max)\n");
                Sql.Append("set @ExecSql = ''  --初始化\n");
                Sql.Append("set @SqlCondition = ''  --初始化\n");

                // DataSort may be null or blank, and then no order by is added. The other keys
                // read below are turned into strings directly, so they must be present and not
                // null.
                if (transferParams["DataSort"] != null && transferParams["DataSort"].ToString().Trim() != "")
                {
                    string sortText = ToSqlSortText(transferParams["DataSort"].ToString().Trim());
                    if (sortText != "")
                    {
                        // The a. prefix is written once, before the whole text, so "Sku desc"
                        // gives " order by a.Sku desc". sortText holds no quotes, so it can be
                        // placed inside the executed literal as it is.
                        sqlOrder = " order by a." + sortText;
                    }
                }
              
                // SellerID is a single value inside an IN list. Its quotes are escaped for the
                // same two levels of nesting as the LIKE filters below.
                Sql.Append("set @SqlCondition = @SqlCondition + ' and a.SellerId in (''" + EscapeNestedSqlText(transferParams["SellerID"].ToString()) + "'') '\n");

                // Each non-empty text filter adds a contains match, and an empty string adds
                // nothing.
                if (transferParams["MerchantSKU"].ToString() != "")
                {
                    Sql.Append("set @SqlCondition = @SqlCondition + ' and a.Sku like ''%" + EscapeNestedSqlText(transferParams["MerchantSKU"].ToString()) + "%'''\n");
                }
               
                
                if (transferParams["ASIN"].ToString() != "")
                {
                    Sql.Append("set @SqlCondition = @SqlCondition + ' and a.ASIN like ''%" + EscapeNestedSqlText(transferParams["ASIN"].ToString()) + "%'''\n");
                }
               
             
                if (transferParams["Title"].ToString() != "")
                {
                    Sql.Append("set @SqlCondition = @SqlCondition + ' and a.productName like ''%" + EscapeNestedSqlText(transferParams["Title"].ToString()) + "%'''\n");
                }
           
              

                // str() pads the page size to the right with leading spaces, which still forms a
                // valid top clause. A PageSize of 20 yields "select top         20 a.*, ... where
                // 1=1".
                Sql.Append("set @ExecSql = '" + string.Format(SqlFrom, "top ' + str(" + ToSqlNumber(transferParams["PageSize"].ToString()) + ") + '", SqlColumn) + "'\n");

                // PageIndex is compared as text, so only exactly "1" skips the subquery; any other
                // value excludes the IDs of earlier pages instead. For PageIndex 3 and PageSize
                // 20, the subquery takes the first 40 IDs under the same filters and order, and
                // the outer query returns the next 20.
                if (transferParams["PageIndex"].ToString() == "1")
                {
                    Sql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + sqlOrder + "'\n");
                }
                else
                {
                    // The filters and the order are repeated both inside the subquery and outside
                    // it, so both see the same row sequence.
                    Sql.Append("set @ExecSql = @ExecSql + ' and  a.ID not in (" + string.Format(SqlFrom, "top ' + str((" + ToSqlNumber(transferParams["PageIndex"].ToString()) + " - 1) * " + ToSqlNumber(transferParams["PageSize"].ToString()) + ") + '", "a.ID") + "' + @SqlCondition + '" + sqlOrder + ")' + @SqlCondition + '" + sqlOrder + "'\n");
                }
                // The count query is appended to the same exec string, so the batch yields a
                // second result set with one unnamed column, which ADO.NET names Column1.
                Sql.Append("set @ExecSql = @ExecSql + ' " + string.Format(SqlFrom, "", "count(*)") + "' + @SqlCondition\n");
                Sql.Append("exec(@ExecSql)\n");

                QUASATOR.Model.Response.DataListResponse<QUASATOR.Model.SaleManage.Response.GetChooseMCFSKUResponse> allocateResponses = new QUASATOR.Model.Response.DataListResponse<QUASATOR.Model.SaleManage.Response.GetChooseMCFSKUResponse>();
                DataSet transferSet = new BaseBLL<QUASATOR.Model.SaleManage.Response.GetChooseMCFSKUResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false).GetDataSetAll(Sql.ToString());
                // The count is read from Tables[1] under the name column1, which matches Column1
                // because DataTable column lookup by name ignores case.
                allocateResponses.Total = Convert.ToInt32(transferSet.Tables[1].Rows[0]["column1"]);
                allocateResponses.List = transferSet.Tables[0].ToDataList<QUASATOR.Model.SaleManage.Response.GetChooseMCFSKUResponse>();
                return allocateResponses;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //新增Sa_order订单表和Sa_orderDtl订单详情表
        public void AddMCFOrder(QUASATOR.Model.PostMultipleForm<QUASATOR.Model.SaleManage.Request.MCFOrder, Model.SaleManage.Request.MCFDetailList> request, string userID, SqlConnection conn, SqlTransaction trans)
        {
            // The DataSet supplies the Sa_Order and Sa_OrderDtl tables whose columns the new rows
            // follow. The rows are filled here and handed to Sa_OrderBusiness.AddMCFOrder together
            // with the caller's connection and transaction.
            DataSet ds = new Sa_OrderBusiness(tokenResponse).GetSaOrderInfoByOrderIDNew("1=1");
            DataRow drOrder = null;
            drOrder = ds.Tables["Sa_Order"].NewRow();
            // A new order starts as RECEIVED and valid, with type MCF, and takes its id fields
            // from request.Data_0.
            drOrder["order_status"] = "RECEIVED";
           
            drOrder["isvalid"] = "1";
            drOrder["CopyOrderID"] = request.Data_0.CopyOrderID;
            drOrder["order_type"] = "MCF";
            drOrder["order_id"] = request.Data_0.OrderID;

            drOrder["CustomerOrderID"] = request.Data_0.CustomerOrderID;
            drOrder["SellerID"] = request.Data_0.SellerID;
            drOrder["order_date"] = request.Data_0.order_date;

            drOrder["name"] = request.Data_0.name;
            drOrder["email"] = request.Data_0.email;
            drOrder["phone"] = request.Data_0.phone;

            drOrder["country"] = request.Data_0.country;
            drOrder["State"] = request.Data_0.State;
            drOrder["city"] = request.Data_0.city;
            drOrder["street1"] = request.Data_0.street1;
            drOrder["street2"] = request.Data_0.street2;
            drOrder["zip"] = request.Data_0.zip;
           
            drOrder["shipping_service"] = request.Data_0.shipping_service;
            // Shipping dates are written only when a start date is given, and a missing end date
            // then becomes DBNull. Without a start date, both columns keep the values NewRow gave
            // them.
            if (request.Data_0.shipping_StartDateTime.HasValue)
            {
                drOrder["shipping_StartDateTime"] = request.Data_0.shipping_StartDateTime;
                drOrder["shipping_EndDateTime"] = (object)request.Data_0.shipping_EndDateTime ?? DBNull.Value;
            }

            drOrder["order_type"] = "MCF";
            drOrder["MFCFulfillmentAction"] = request.Data_0.MFCFulfillmentAction;
            drOrder["addUser"] = userID;

            // IsMCFUploadTracking is stored as the text 1 or 0, while the two flags below are
            // assigned as the request holds them.
            drOrder["IsMCFUploadTracking"] = request.Data_0.IsMCFUploadTracking ? "1" : "0";

            drOrder["IsShipBlankBox"] = request.Data_0.IsShipBlankBox;
            drOrder["IsBlockAmazonLogistics"] = request.Data_0.IsBlockAmazonLogistics;

            ds.Tables["Sa_Order"].Rows.Add(drOrder);

            // One detail row is added per request line, each with a new GUID in RecordID. An empty
            // newRows yields an order with no detail rows.
            foreach (var item in request.Data_1.newRows)
            {
                DataRow dritem = ds.Tables["Sa_OrderDtl"].NewRow();
                dritem["RecordID"] = DefaultFunction.GetGuid();
                dritem["ProductCode"] = item.ProductCode;
                dritem["quantity"] = item.quantity;
                dritem["item_title"] = item.item_title;
                dritem["price"] = item.price;
                dritem["currency"] = item.currency;
                ds.Tables["Sa_OrderDtl"].Rows.Add(dritem);
            }

            // Until this call the rows exist only in the in-memory DataSet.
            new Sa_OrderBusiness(tokenResponse).AddMCFOrder(ds, userID,conn,trans);
        }

        /// <summary>
        /// The alias os is the order named by CopyOrderID, which lets the OrinSellerID search match
        /// on that order's seller. {0} and {1} work as in the inventory template.
        /// </summary>
        private const string MCFOrderSqlFrom = "select {0} {1} from Sa_order as S  left join  Sa_order os on os .Order_ID =s.CopyOrderID  where 1=1 ";
        /// <summary>
        /// Oorder_type repeats the order type under a second column name.
        /// </summary>
        private const string MCFOrderSqlColumn = " S.*,s.order_type as Oorder_type ";//附加的查询字段
        /// <summary>
        /// Newest first. This same order drives the page, the skipped ids in #order, and the
        /// export.
        /// </summary>
        private const string MCFOrderSqlOrder = " order by s.order_date desc";

        /// <summary>
        /// Starts the MCF order batch: declares @ExecSql and @SqlCondition and collects the list's
        /// filters in @SqlCondition. searchModeKey names the key that holds the search field.
        /// </summary>
        private static StringBuilder BuildMCFOrderCondition(IDictionary<string, object> transferParams, string searchModeKey)
        {
            // The returned builder ends with @SqlCondition complete and @ExecSql still empty, and
            // callers then append the select and the exec.
            StringBuilder Sql = new StringBuilder();
            Sql.Append("set nocount on\n");
            Sql.Append("declare @ExecSql varchar(max)\n");
            Sql.Append("declare @SqlCondition varchar(max)\n");
            Sql.Append("set @ExecSql = ''  --初始化\n");
            Sql.Append("set @SqlCondition = ''  --初始化\n");

            Sql.Append("set @SqlCondition = @SqlCondition + ' and S.SellerID in (''" + EscapeNestedSqlText(transferParams["SellerID"].ToString()) + "'')'\n");

            // Search words filter only when the search field holds one of the cases below; any
            // other value adds no filter.
            if (transferParams["SearchWords"].ToString() != "")
            {
                string searchWords = EscapeNestedSqlText(transferParams["SearchWords"].ToString());
                switch (transferParams[searchModeKey].ToString())
                {
                    case "OrderID":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.order_id like ''%" + searchWords + "%'''\n");
                        break;
                    case "CopyOrderID":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.CopyOrderID like ''%" + searchWords + "%'''\n");
                        break;
                    case "Carrier":
                        // The Carrier and Tracking searches look in TrackingNumber rows whose
                        // Order_ID equals the order's CopyOrderID.
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and exists (Select *from TrackingNumber t where t.Order_ID =s.CopyOrderID and t.Shipping_method  like ''%" + searchWords + "%'') '\n");
                        break;
                    case "Tracking":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and exists (Select *from TrackingNumber t where t.Order_ID =s.CopyOrderID and t.Tracking_number  like ''%" + searchWords + "%'') '\n");
                        break;
                    case "OrinSellerID":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and os.SellerID like ''%" + searchWords + "%'''\n");
                        break;
                    case "SKU":
                        // The SKU text is upper-cased before escaping, and detail rows are tied to
                        // their order through DtlID = order_id.
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and exists (Select * from Sa_OrderDtl d where d.DtlID=s.order_id and d.Productcode  like ''%" + EscapeNestedSqlText(transferParams["SearchWords"].ToString().ToUpper()) + "%'')'\n");
                        break;
                    case "Title":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and exists (Select * from Sa_OrderDtl d where d.DtlID=s.order_id and d.item_title like ''%" + searchWords + "%'')'\n");
                        break;
                    case "BuyerName":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.Name like ''%" + searchWords + "%'''\n");
                        break;
                    case "ShippingPostalCode":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.zip like ''%" + searchWords + "%'''\n");
                        break;
                    case "BuyerEmail":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.email like ''%" + searchWords + "%'''\n");
                        break;
                }
            }

            if (transferParams["OrderType"].ToString() != "")
            {
                Sql.Append("set @SqlCondition = @SqlCondition + ' and S.Order_type = ''" + EscapeNestedSqlText(transferParams["OrderType"].ToString()) + "'''\n");
            }

            // Period takes precedence. When the key exists, the InputDate range is ignored, even
            // if Period holds an unlisted value that adds no date filter at all.
            if (transferParams.Keys.Contains("Period"))
            {
                //按时间段
                switch (transferParams["Period"].ToString())
                {
                    case "1":
                        // The cutoff is the date part of now minus N days, in the current
                        // culture's short format. With no time given, Period 7 selects orders from
                        // the start of the day seven days back.
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.order_date >=''" + DateTime.Now.AddDays(-1).ToShortDateString() + "'''\n");
                        break;
                    case "7":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.order_date >=''" + DateTime.Now.AddDays(-7).ToShortDateString() + "'''\n");
                        break;
                    case "14":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.order_date >=''" + DateTime.Now.AddDays(-14).ToShortDateString() + "'''\n");
                        break;
                    case "30":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.order_date >=''" + DateTime.Now.AddDays(-30).ToShortDateString() + "'''\n");
                        break;
                    case "60":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.order_date >=''" + DateTime.Now.AddDays(-60).ToShortDateString() + "'''\n");
                        break;
                    case "180":
                        Sql.Append("set @SqlCondition = @SqlCondition + ' and S.order_date >=''" + DateTime.Now.AddDays(-180).ToShortDateString() + "'''\n");
                        break;
                }
            }
            else
            {
                if (transferParams["InputDateFrom"] != null && transferParams["InputDateFrom"].ToString().Trim() != "")
                {
                    // The From date gets 0:00:00 and the To date gets 23:59:59, so both end days
                    // are included in full.
                    Sql.Append(string.Format("set @SqlCondition = @SqlCondition + ' and S.order_date>= ''{0} 0:00:00'''\n", EscapeNestedSqlText(transferParams["InputDateFrom"].ToString())));
                }
                if (transferParams["InputDateTo"] != null && transferParams["InputDateTo"].ToString().Trim() != "")
                {
                    Sql.Append(string.Format("set @SqlCondition = @SqlCondition + ' and S.order_date <= ''{0} 23:59:59'''\n", EscapeNestedSqlText(transferParams["InputDateTo"].ToString())));
                }
            }


            if (transferParams["Status"].ToString() != "")
            {
                Sql.Append("set @SqlCondition = @SqlCondition + ' and s.Order_status=''" + EscapeNestedSqlText(transferParams["Status"].ToString()) + "'''\n");
            }

            if (transferParams["MFCFulfillmentAction"].ToString() != "")
            {
                // isnull maps a missing fulfillment action to Ship, so filtering on Ship also
                // returns orders with no action stored.
                Sql.Append("set @SqlCondition = @SqlCondition + ' and isnull(s.MFCFulfillmentAction,''Ship'')=''" + EscapeNestedSqlText(transferParams["MFCFulfillmentAction"].ToString()) + "'''\n");
            }
            return Sql;
        }

        /// <summary>
        /// Pages the MCF order list, with the search field read from SearchMode, and returns page
        /// rows plus the total like the inventory list.
        /// </summary>
        public QUASATOR.Model.Response.DataListResponse<QUASATOR.Model.SaleManage.Response.QueryMCFOrderListResponse> GetMCFOrders(IDictionary<string, object> transferParams)
        {
            try
            {
                StringBuilder Sql = BuildMCFOrderCondition(transferParams, "SearchMode");

                Sql.Append("set @ExecSql = '" + string.Format(MCFOrderSqlFrom, "top ' + str(" + ToSqlNumber(transferParams["PageSize"].ToString()) + ") + '", MCFOrderSqlColumn) + "'\n");

                if (transferParams["PageIndex"].ToString() == "1")
                {
                    Sql.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + MCFOrderSqlOrder + "'\n");
                }
                else
                {
                    // For later pages, the order ids of earlier pages are first stored in the temp
                    // table #order, which is dropped beforehand if it already exists. This text
                    // begins with the opening quote of the literal.
                    string sql = "'if exists(select * from tempdb..sysobjects where id=object_id(''tempdb..#order''))" +
                                "\tdrop table  #order \n";
                    sql += string.Format(MCFOrderSqlFrom, "top ' + str((" + ToSqlNumber(transferParams["PageIndex"].ToString()) + " - 1) * " + ToSqlNumber(transferParams["PageSize"].ToString()) + ") + '", "S.order_id into #order") + "' + @SqlCondition + '" + MCFOrderSqlOrder + "  ' \n";
                    // The temp-table statements go before the current @ExecSql so that #order
                    // exists when the main select reads it. For PageIndex 2 and PageSize 50,
                    // #order holds the 50 newest matching ids and the select returns the next 50.
                    // SELECT INTO returns no rows, so the page still arrives as Tables[0].
                    Sql.Append("set @ExecSql = " + sql + "+ @ExecSql + ' and  S.order_id not in ( select order_id from #order )' + @SqlCondition + '" + MCFOrderSqlOrder + "'\n");
                }
                // The count is appended as a second result set and read below as Tables[1]
                // column1.
                Sql.Append("set @ExecSql = @ExecSql + ' " + string.Format(MCFOrderSqlFrom, "", "count(*)") + "' + @SqlCondition\n");
                Sql.Append("exec(@ExecSql)\n");


                QUASATOR.Model.Response.DataListResponse<QUASATOR.Model.SaleManage.Response.QueryMCFOrderListResponse> allocateResponses = new QUASATOR.Model.Response.DataListResponse<QUASATOR.Model.SaleManage.Response.QueryMCFOrderListResponse>();
                DataSet transferSet = new BaseBLL<QUASATOR.Model.SaleManage.Response.QueryMCFOrderListResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false).GetDataSetAll(Sql.ToString());
                allocateResponses.Total = Convert.ToInt32(transferSet.Tables[1].Rows[0]["column1"]);
                allocateResponses.List = transferSet.Tables[0].ToDataList<QUASATOR.Model.SaleManage.Response.QueryMCFOrderListResponse>();
                return allocateResponses;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Every order that the list's filters select, without paging, newest first; the search
        /// field comes in as "SearchColumns".
        /// </summary>
        public DataTable ExportMCFOrders(IDictionary<string, object> transferParams)
        {
            StringBuilder Sql = BuildMCFOrderCondition(transferParams, "SearchColumns");
            // There is no top clause and no count query, so the single result set comes back as
            // one DataTable with the list's columns, newest first.
            Sql.Append("set @ExecSql = '" + string.Format(MCFOrderSqlFrom, "", MCFOrderSqlColumn) + "' + @SqlCondition + '" + MCFOrderSqlOrder + "'\n");
            Sql.Append("exec(@ExecSql)\n");
            return new BaseBLL<QUASATOR.Model.SaleManage.Response.QueryMCFOrderListResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false).QueryDataTable(Sql.ToString());
        }

        /// <summary>
        /// For the given order ids, loads the detail lines with the listing's ASIN and image and
        /// the account's marketplace, followed by their TrackingNumber rows, as two statements in
        /// one batch.
        /// </summary>
        public DataSet GetOrderAttackInfo(List<string> orderID)
        {
            StringBuilder sql = new StringBuilder();

            // Quotes are doubled only once here, because the ids go straight into a literal that
            // is not run through exec: A'1 becomes 'A''1'. A null id stays null and is joined as
            // an empty string.
            List<string> safeOrderID = orderID == null ? new List<string>() : orderID.ConvertAll(id => id == null ? null : id.Replace("'", "''"));

            sql.Append(" select s.order_id ,L.Asin1,L.SmallImageUrl ,AC.MarketplaceName,d.quantity ,d.Productcode,d.DtlID from Sa_Order s  \n");
            sql.Append(" inner join Sa_OrderDtl d on d.DtlID =s.order_id  \n");
            // The COLLATE clause makes the SKU match case-sensitive.
            sql.Append("  left join Amazon_Listing L on S.SellerID=L.SellerID and D.Productcode  COLLATE Chinese_PRC_CS_AS=L.SellerSKU \n");
            sql.Append(" left join Amazon_Account AC on S.SellerID=AC.SellerID  \n");
            // A null or empty list gives where 1=2, which returns the columns with no rows. The
            // trailing space keeps this clause apart from the next select, which has no newline
            // before it.
            sql.Append(" where  " + ((orderID == null || orderID.Count == 0) ? " 1=2 " : " S.order_id in ('" + string.Join("','", safeOrderID.ToArray()) + "') "));

            // With an empty list this IN list becomes (''), so only tracking rows with an empty
            // MFCOrderID match.
            sql.Append("select* from TrackingNumber where MFCOrderID in ('" + string.Join("','", safeOrderID.ToArray()) + "')\n");

            try
            {
                return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql.ToString());
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the message of the failure.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// 是否需要人工审核
        /// </summary>
        /// <param name="Platform"></param>
        /// <returns></returns>
        public bool GetIsNeedCheck(string Platform)
        {
            string sListParaID = string.Empty;

            // Platform is matched without regard to case, and a null Platform throws here. Each of
            // the four names reads its own system parameter, and any other platform leaves the
            // value empty.
            switch (Platform.ToLower())
            {
                case "amazon":
                    sListParaID = new PurchaseCheckBussiness(tokenResponse).GetSystemParameterStringByParaID("IsAmazonManualSign");
                    break;
                case "ebay":
                    sListParaID = new PurchaseCheckBussiness(tokenResponse).GetSystemParameterStringByParaID("IsEbayManualSign");
                    break;
                case "aliexpress":
                    sListParaID = new PurchaseCheckBussiness(tokenResponse).GetSystemParameterStringByParaID("IsAliexpressManualSign");
                    break;
                case "wish":
                    sListParaID = new PurchaseCheckBussiness(tokenResponse).GetSystemParameterStringByParaID("IsWishManualSign");
                    break;
            }
            // Only a parameter value of 0 returns true. With IsEbayManualSign set to 0, ebay gives
            // true, while 1, an empty value or an unknown platform gives false.
            if (sListParaID == "0")
                return true;
            return false;
        }
    }
}
