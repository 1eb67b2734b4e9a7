/*
 * Manages manual order-profit tasks: lists them page by page, inserts new ones, runs a stored
 * procedure that computes a task's profit figures, reads back the results and records the output
 * file name. The list uses the same dynamic T-SQL paging batch as the custom transaction import
 * list, here against Amazon_ManualProfitTask alone. The execute and result methods each have a V2
 * variant that calls a second procedure or returns extra columns. Every method decrypts
 * tokenResponse.DBconnstr for its own connection.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Reports;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business.Reports
{
    /// <summary>
    /// 手工订单毛利任务
    /// </summary>
    public class Amazon_ManualProfitTaskBussiness : BaseBussiness
    {
        /// <summary>
        /// Targets the main database through the inherited token.
        /// </summary>
        public Amazon_ManualProfitTaskBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        /// <summary>
        /// Uses the caller's token, whose DBconnstr picks the database.
        /// </summary>
        public Amazon_ManualProfitTaskBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        #region
        /// <summary>
        /// Needs DataSort, SellerID, IsCount, PageSize and PageIndex in transferParams. Returns the
        /// page rows, plus the total count for the SellerID filter taken from a second result set.
        /// </summary>
        public DataListResponse<Amazon_ManualProfitTaskResponse> GetAmazon_ManualProfitTask(IDictionary<string, object> transferParams)
        {
            DataListResponse<Amazon_ManualProfitTaskResponse> ViewDataList = new DataListResponse<Amazon_ManualProfitTaskResponse>();

            BaseBLL<Amazon_ManualProfitTaskResponse> bll = new BaseBLL<Amazon_ManualProfitTaskResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);



            // There is no join here, so SellerID and ID are unqualified. {0} takes the TOP clause
            // and {1} the column list.
            string sqlSearch = "select {0} {1} from Amazon_ManualProfitTask where 1=1 ";

            string fatheSql = "*";
            string cmdOrderBy = " Order by  " + BuildOrderBy(transferParams["DataSort"]);

            StringBuilder queryTotalRecord = new StringBuilder();

            queryTotalRecord.Append("set nocount on\n");
            queryTotalRecord.Append("declare @ExecSql varchar(max)\n");
            queryTotalRecord.Append("declare @ExecSpecialSql varchar(max)\n");
            queryTotalRecord.Append("set @ExecSql = ''  --初始化\n");
            queryTotalRecord.Append("set @ExecSpecialSql = ''  --初始化\n");

            if (transferParams["SellerID"].ToString().Trim() != "")
            {
                // Quotes are doubled twice so that a quote survives both the outer literal and the
                // exec'd statement; for example, A'B reaches the query as 'A''B'.
                queryTotalRecord.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and SellerID in (''{0}'')'\n", transferParams["SellerID"].ToString().Replace("'", "''''")));
            }

            // Count mode yields two single-count result sets: the first from here and the second
            // from the count appended after paging.
            if (transferParams["IsCount"].ToString().Trim() == "1")
            {
                queryTotalRecord.Append("set @ExecSql = '" + string.Format(sqlSearch, "", "count(*)") + "' + @ExecSpecialSql\n");
            }
            else
            {
                int pageSize;
                int.TryParse(transferParams["PageSize"]?.ToString(), out pageSize);
                int pageIndex;
                int.TryParse(transferParams["PageIndex"]?.ToString(), out pageIndex);

                queryTotalRecord.Append("set @ExecSql = '" + string.Format(sqlSearch, "top ' + str(" + pageSize + ") + '", fatheSql) + "'\n");

                // PageIndex is compared as trimmed text to decide whether to skip rows; the parsed
                // pageIndex number only sizes the skip.
                if (transferParams["PageIndex"].ToString().Trim() == "1")
                {
                    queryTotalRecord.Append("set @ExecSql = @ExecSql + @ExecSpecialSql + '" + cmdOrderBy + "'\n");
                }
                else
                {
                    // Skips (PageIndex - 1) * PageSize IDs under the same filter and order. Page 2
                    // with size 50 excludes the first 50 IDs and takes the next 50.
                    queryTotalRecord.Append("set @ExecSql = @ExecSql + ' and ID not in (" + string.Format(sqlSearch, "top ' + str((" + pageIndex + " - 1) *" + pageSize + ") + '", "ID") + "' + @ExecSpecialSql + '" + cmdOrderBy + ")' + @ExecSpecialSql + '" + cmdOrderBy + "'\n");
                }
            }


            #region
            // This second result set holds the total row count that fills ViewDataList.Total.
            queryTotalRecord.Append("set @ExecSql = @ExecSql + ' " + string.Format(sqlSearch, "", "count(*)") + "' + @ExecSpecialSql\n");
            #endregion
            queryTotalRecord.Append("exec(@ExecSql)\n");

            try
            {
                DataSet ds = bll.GetDataSetAll(queryTotalRecord.ToString());

                ViewDataList.Total = (int)ds.Tables[1].Rows[0]["column1"];

                ViewDataList.List = ds.Tables[0].ToDataList<Amazon_ManualProfitTaskResponse>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ViewDataList;

        }

        /// <summary>
        /// Same validation as the import list. Each comma-separated part must be one identifier of
        /// word characters, dots or brackets plus an optional asc or desc, otherwise
        /// ArgumentException is thrown. Null or empty input also throws.
        /// </summary>
        private static string BuildOrderBy(object dataSort)
        {
            string sort = dataSort?.ToString() ?? "";
            List<string> items = new List<string>();
            foreach (string part in sort.Split(','))
            {
                string[] tokens = part.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                if (tokens.Length < 1 || tokens.Length > 2
                    || !Regex.IsMatch(tokens[0], @"^[\w\.\[\]]+\z")
                    || (tokens.Length == 2 && !Regex.IsMatch(tokens[1], @"^(?i:asc|desc)\z")))
                {
                    throw new ArgumentException("DataSort");
                }
                items.Add(string.Join(" ", tokens));
            }
            return string.Join(",", items);
        }

        public int Add(Amazon_ManualProfitTask model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Amazon_ManualProfitTask(");
                strSql.Append("SellerID,OrderStartDate,OrderEndDate,OrderType,RequestUser,RequestDate,TaskStatus,CompleteDate,FileName)");
            strSql.Append(" values (");
                strSql.Append("@SellerID,@OrderStartDate,@OrderEndDate,@OrderType,@RequestUser,@RequestDate,@TaskStatus,@CompleteDate,@FileName)");
            strSql.Append(";select @@IDENTITY");

            
            SqlParameter[] parameters = {
					    new SqlParameter("@SellerID", SqlDbType.VarChar,30),
					    new SqlParameter("@OrderStartDate", SqlDbType.DateTime),
					    new SqlParameter("@OrderEndDate", SqlDbType.DateTime),
					    new SqlParameter("@OrderType", SqlDbType.VarChar,50),
					    new SqlParameter("@RequestUser", SqlDbType.VarChar,50),
					    new SqlParameter("@RequestDate", SqlDbType.DateTime),
					    new SqlParameter("@TaskStatus", SqlDbType.VarChar,20),
					    new SqlParameter("@CompleteDate", SqlDbType.DateTime),
                        new SqlParameter("@FileName",SqlDbType.NVarChar,200)
            };

            // Values are assigned by array index, so this order has to match the parameter
            // declarations above.
            parameters[0].Value = model.SellerID;
            parameters[1].Value = model.OrderStartDate;
            parameters[2].Value = model.OrderEndDate;
            parameters[3].Value = model.OrderType;
            parameters[4].Value = model.RequestUser;
            parameters[5].Value = model.RequestDate;
            parameters[6].Value = model.TaskStatus;
            parameters[7].Value = model.CompleteDate;
            parameters[8].Value = model.FileName;


            object obj = UserDbHelperSQL.GetSingle(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                // Convert.ToInt32 accepts the numeric type that @@IDENTITY returns.
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 手工订单毛利=>执行任务
        /// </summary>
        /// <param name="TaskID"></param>
        /// <param name="UserID"></param>
        /// <param name="TimeType">时间类型：UTC时间(UtcDate)，本地时间(LocalDate)</param>
        /// <returns></returns>
        public DataSet ExecuteManualOrderProfitTask(int TaskID, string UserID, string TimeType)
        {
            // TaskID, UserID and TimeType are passed to the procedure by position. The DataSet
            // holds whatever result sets pro_AmazonManualProfitStatistics returns.
            SqlParameter[] parameters = {
                    new SqlParameter("@TaskID",TaskID),
                    new SqlParameter("@UserID",UserID),
                    new SqlParameter("@TimeType",TimeType),
                    };
            string sqlStr = "Exec [pro_AmazonManualProfitStatistics] @TaskID,@UserID,@TimeType";
            DataSet ds = new DataSet();
            ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr, parameters);
            return ds;
        }

        /// <summary>
        /// 手工订单毛利=>执行任务
        /// </summary>
        /// <param name="TaskID"></param>
        /// <param name="UserID"></param>
        /// <param name="TimeType">时间类型：UTC时间(UtcDate)，本地时间(LocalDate)</param>
        /// <returns></returns>
        public DataSet ExecuteManualOrderProfitTaskV2(int TaskID, string UserID, string TimeType)
        {
            // Identical to ExecuteManualOrderProfitTask except that it runs
            // pro_AmazonManualProfitStatisticsV2.
            SqlParameter[] parameters = {
                    new SqlParameter("@TaskID",TaskID),
                    new SqlParameter("@UserID",UserID),
                    new SqlParameter("@TimeType",TimeType),
                    };
            string sqlStr = "Exec [pro_AmazonManualProfitStatisticsV2] @TaskID,@UserID,@TimeType";
            DataSet ds = new DataSet();
            ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr, parameters);
            return ds;
        }

        /// <summary>
        /// 手工订单毛利=>查看结果
        /// </summary>
        /// <param name="TaskID"></param>
        public DataSet ExecuteManualTaskResult(int TaskID)
        {
            // Returns two tables. Tables[0] holds the task's report rows joined to their orders
            // and ordered by purchase date, with display headings. Tables[1] holds the task's SKU
            // detail rows with product and listing data.
            SqlParameter[] parameters = {
                    new SqlParameter("@TaskID",TaskID),
                    };

            string sqlStr = " ";
            // Sku and the product name columns are empty strings and the weight column is 0.00 in
            // every row; product data appears only in the second table.
            sqlStr += " SELECT a.TaskID,a.SellerID,o.PurchaseDate as 订单日期,a.OrderID 订单编号\r\n                         ,'' Sku,'' 产品编号,'' 产品名称,'' 产品中文名称\r\n                         ,TotalProductCharges 产品金额,0.00 产品重量,ShippingFee 运费,TotalPromotionalRebates 促销费用,FBAFulfilmentFees 亚马逊处理费 ";
            sqlStr += " ,Commission 佣金,TotalShippingChargeback 运费优惠,a.GiftWrapFee 礼品包装费,a.OtherFee 其它,TotalRefundAmount 退款金额,TotalOrderProfitAmount 订单利润";
            // ProfitRate is multiplied by 100, converted to varchar and suffixed with '%', so the
            // profit-rate column is text.
            sqlStr += " ,AmountCurrency 币种,TotalFBAShippingFee FBA头程运费,TotalFBMShippingFee FBM自发货运费,TotalPurchaseRMB 采购成本RMB,ProfitRMB 订单利润RMB,convert(varchar(20),ProfitRate*100)+'%' 利润率,OrderType 订单类型";

            sqlStr += "  FROM dbo.Amazon_ManualProfitReport a     \n";
            // This is an inner join, so report rows whose OrderID has no Amazon_Orders row are
            // left out.
            sqlStr += " inner join Amazon_Orders o on o.OrderId =a.OrderID \n";
            sqlStr += " where a.TaskID=@TaskID \n";
            sqlStr += " order by o.PurchaseDate  \n";
            // Takes the seller from one report row of the task (TOP 1 without ORDER BY); the
            // listing join below uses that seller.
            sqlStr += " declare @CuySellerID varchar(50) select  top 1 @CuySellerID=SellerID from Amazon_ManualProfitReport where TaskID=@TaskID ";
            sqlStr += " select a.OrderID,a.SKU,b.ProductCode,b.CName EName,b.EName CName,L.Lister,isnull(b.NetWeight,0) NetWeight from Amazon_ManualProfitReportDtl a left join BizProductItem b on a.ProductCode=b.ProductCode  \n";
            // The case- and accent-sensitive collation means a SKU that differs from the listing
            // only in letter case finds no match, which leaves Lister null.
            sqlStr += " left join Amazon_Listing L on L.SellerID=@CuySellerID and a.SKU =L.SellerSKU COLLATE Chinese_PRC_CS_AS";
            sqlStr += " where a.TaskID=@TaskID ";

            DataSet ds = new DataSet();
            ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr, parameters);
            return ds;
        }

        /// <summary>
        /// 手工订单毛利=>查看结果
        /// </summary>
        /// <param name="TaskID"></param>
        public DataSet ExecuteManualTaskResultV2(int TaskID)
        {
            // Returns the same two tables as ExecuteManualTaskResult. The first table adds the
            // report's Sku, Qty and Price plus shipment ID, arrival date and carrier columns, and
            // its weight column is an empty string.
            SqlParameter[] parameters = {
                    new SqlParameter("@TaskID",TaskID),
                    };

            string sqlStr = " ";
            sqlStr += " SELECT a.TaskID,a.SellerID,o.PurchaseDate as 订单日期,a.OrderID 订单编号\r\n                         ,a.Sku,a.Qty 数量,a.Price 单价,'' 产品编号,'' 产品名称,'' 产品中文名称\r\n                         ,TotalProductCharges 产品金额,'' 产品重量,ShippingFee 运费,TotalPromotionalRebates 促销费用,FBAFulfilmentFees 亚马逊处理费 ";
            sqlStr += " ,Commission 佣金,TotalShippingChargeback 运费优惠,a.GiftWrapFee 礼品包装费,a.OtherFee 其它,TotalRefundAmount 退款金额,TotalOrderProfitAmount 订单利润";
            sqlStr += " ,AmountCurrency 币种,TotalFBAShippingFee FBA头程运费,TotalFBMShippingFee FBM自发货运费,TotalPurchaseRMB 采购成本RMB,ProfitRMB 订单利润RMB,convert(varchar(20),ProfitRate*100)+'%' 利润率,OrderType 订单类型,ShipmentID [FBA ShipmentID],ArriveDate [FBA Shipment到货日期],CarrierName [FBA Shipment到货日期]";

            sqlStr += "  FROM dbo.Amazon_ManualProfitReport a     \n";
            sqlStr += " inner join Amazon_Orders o on o.OrderId =a.OrderID \n";
            sqlStr += " where a.TaskID=@TaskID \n";
            sqlStr += " order by o.PurchaseDate  \n";
            sqlStr += " declare @CuySellerID varchar(50) select  top 1 @CuySellerID=SellerID from Amazon_ManualProfitReport where TaskID=@TaskID ";
            sqlStr += " select a.OrderID,a.SKU,b.ProductCode,b.CName EName,b.EName CName,L.Lister,isnull(b.NetWeight,0) NetWeight from Amazon_ManualProfitReportDtl a left join BizProductItem b on a.ProductCode=b.ProductCode  \n";
            sqlStr += " left join Amazon_Listing L on L.SellerID=@CuySellerID and a.SKU =L.SellerSKU COLLATE Chinese_PRC_CS_AS";
            sqlStr += " where a.TaskID=@TaskID ";

            DataSet ds = new DataSet();
            ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr, parameters);
            return ds;
        }

        /// <summary>
        /// 保存手工订单毛利任务=>文件名
        /// </summary>
        /// <param name="TaskID"></param>
        /// <param name="FileName"></param>
        public void UpdateTaskFileName(int TaskID,string FileName)
        {
            // Matches TaskID against the id column of Amazon_ManualProfitTask. No row count is
            // returned, so an unknown TaskID changes nothing without any signal.
            string sqlStr = "Update Amazon_ManualProfitTask set FileName=@FileName where id=@TaskID";
            SqlParameter[] parameters = {
                    new SqlParameter("@TaskID",TaskID),
                    new SqlParameter("@FileName",FileName)
                    };
            UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr, parameters);

        }
        #endregion
    }
}
