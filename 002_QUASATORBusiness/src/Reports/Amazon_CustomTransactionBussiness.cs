/*
 * Turns Amazon transaction CSV reports into rows of Amazon_CustomTransaction, and queries
 * settlement, reserve and profit data from the same database. The static helpers pass data along a
 * chain. CheckAndRemoveLines rewrites the file as UTF-8, which is the encoding OpenCSV reads.
 * OpenCSV loads the file into a DataTable named by its first record. RemoveEmptyRow renames those
 * headers through ChangeReportColumnName and converts dates and amounts.
 * BatchAddAmazon_CustomTransaction bulk-loads the result through ExecuteTransactionScopeInsert and
 * writes an import summary. The instance query methods take their connection string from the
 * inherited tokenResponse and pass it through DefaultFunction.ToDBConneactionDESDecrype before
 * each connection.
 */
using AmazonSPAPISDK.Common;
using LumenWorks.Framework.IO.Csv;
using NSoup.Nodes;
using NSoup.Select;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.DAL;
using QUASATOR.Model.Reports;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using EntitySaveHelper = QUASATOR.DAL.EntitySaveHelper;

namespace QUASATOR.Business.Reports
{
    /// <summary>
    /// Instance members use tokenResponse, inherited from BaseBussiness, as their only state. The
    /// static helpers work only on the paths, tables and connection strings passed to them, so they
    /// can be called without an instance.
    /// </summary>
    public class Amazon_CustomTransactionBussiness : BaseBussiness
    {
        /// <summary>
        /// With no token, the instance falls back to BaseBussiness.MainDBConn as its connection
        /// string.
        /// </summary>
        public Amazon_CustomTransactionBussiness()
        {
            // Later calls pass this value through ToDBConneactionDESDecrype before connecting, so
            // it must be in whatever form that helper expects.
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        /// <summary>
        /// 带TOKEN验证的构造函数
        /// </summary>
        /// <param name="token">Token实体类</param>
        public Amazon_CustomTransactionBussiness(TokenResponse token)
        {
            // The given token replaces the inherited one, and its DBconnstr becomes the database
            // that every instance query and import in this class uses.
            this.tokenResponse = token;
        }
        /// <summary>
        /// Imports one parsed report. The table's column names must match Amazon_CustomTransaction,
        /// and model describes the import record. A null or empty table does nothing: no rows, no
        /// account update and no import record.
        /// </summary>
        public void BatchAddAmazon_CustomTransaction(DataTable table,Amazon_CustomTransactionImport model)
        {
            if (table != null && table.Rows.Count > 0)
            {
                // The condition 1=2 copies the schema of Amazon_CustomTransaction into the
                // temporary table without copying any rows. A # table lives only for its session,
                // so this statement, the bulk copy and the insert below must share one connection,
                // which ExecuteTransactionScopeInsert provides.
                string createTableSql = " select * into #AmazonCustomTransactionData from Amazon_CustomTransaction where 1=2 ";
                StringBuilder strSql = new StringBuilder();
                // Moves staged rows into the real table. The left join with "b.ID is null" keeps
                // only rows whose SellerID, posteddatetime, type, orderid and sku match no
                // existing row, so re-importing an overlapping report adds only the new rows.
                strSql.Append(" insert into Amazon_CustomTransaction(  \n");
                strSql.Append(" SellerID,PRecordID,posteddatetime,settlementid,type,orderid,sku,description,quantity,marketplace,fulfillment,ordercity,orderstate,orderpostal,productsales,shippingcredits,giftwrapcredits,promotionalrebates,salestaxcollected,sellingfees,fbafees,othertransactionfees,other,total,InputUserID,MarketplaceFacilitatorTax,points,taxcollectionmodel,productsalestax,shippingcreditstax,giftwrapcreditstax,promotionalrebatestax,marketplacewithheldtax,accounttype) \n");
                strSql.Append(" SELECT a.SellerID,a.PRecordID,a.posteddatetime,a.settlementid,a.type,a.orderid,a.sku,a.description,a.quantity,a.marketplace,a.fulfillment,a.ordercity,a.orderstate,a.orderpostal,a.productsales,a.shippingcredits,a.giftwrapcredits,a.promotionalrebates,a.salestaxcollected,a.sellingfees,a.fbafees,a.othertransactionfees,a.other,a.total,a.InputUserID,a.MarketplaceFacilitatorTax,a.points,a.taxcollectionmodel,a.productsalestax,a.shippingcreditstax,a.giftwrapcreditstax,a.promotionalrebatestax,a.marketplacewithheldtax,a.accounttype    \n");
                // The join uses '=' and a NULL never compares equal, so rows with a null key
                // column are never treated as duplicates; this is why RemoveEmptyRow fills the
                // text key columns with empty strings.
                strSql.Append(" from #AmazonCustomTransactionData a left join Amazon_CustomTransaction b on a.SellerID=b.SellerID and a.posteddatetime=b.posteddatetime and a.type=b.type and a.orderid=b.orderid and a.sku=b.sku   \n");
                strSql.Append(" where b.ID is null  \n");

                // The filter "true" selects every row, so this finds the latest posted time in the
                // batch. Only its date part is used in the account update below.
                DateTime dtTime = DateTime.Parse(table.Compute("Max(posteddatetime)", "true").ToString());

                // Runs in the same batch after the insert. It moves the account's
                // TransactionReportUpdateTime forward to the batch's latest day, never back. A
                // NULL stored value counts as 1900-01-01 and is always replaced.
                strSql.Append(" update Amazon_Account set TransactionReportUpdateTime='" + dtTime.ToString("yyyy-MM-dd") + "' where SellerID='" + InputCheck.RemoveBlankBetweenInput(model.SellerID) + "' and isnull(TransactionReportUpdateTime,'1900-01-01')<'" + dtTime.ToString("yyyy-MM-dd") + "' ");

                // The temporary table is written in batches of 500 rows. The summary SQL below
                // runs only if the load returns true; a failure surfaces as an exception and skips
                // it.
                if (ExecuteTransactionScopeInsert(table, "#AmazonCustomTransactionData", createTableSql, strSql.ToString(), QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), 500))
                {
                    // GenarateInsertSql builds a parameterised INSERT from the model. The script
                    // below refers to its @RecordID parameter.
                    var combination = EntitySaveHelper.CombinationSqlData<Amazon_CustomTransactionImport>.GenarateInsertSql(model);
                    // The import row is inserted only if some transaction carries this record ID.
                    // If every row was skipped as a duplicate and no earlier rows carry the ID,
                    // nothing is written. Otherwise the row gets the earliest and latest posted
                    // times and the row count for the record.
                    combination.ExcuteSql = @"  if(select COUNT(*) from Amazon_CustomTransaction where PRecordID=@RecordID)>0 begin 
" + combination.ExcuteSql + @" declare @startime datetime declare @endtime datetime declare @ttcount int  
 select @startime=min(posteddatetime) from Amazon_CustomTransaction where PRecordID=@RecordID  
 select @endtime=max(posteddatetime)  from Amazon_CustomTransaction where PRecordID=@RecordID  
 select @ttcount=count(*)             from Amazon_CustomTransaction where PRecordID=@RecordID  
 Update Amazon_CustomTransactionImport set StartDateTime=@startime,EndDateTime=@endtime,TotalCount=@ttcount where RecordID=@RecordID  
 end ";
                    // Runs separately from the bulk load. If this fails, the transactions already
                    // inserted stay in place.
                    ExcuteData.ExecuteSql(combination, DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr));
                }
            }            
        }

        /// <summary>
        /// Runs createTableSql, bulk-copies dt into TableName and then runs aferInsertSql, all on
        /// one open connection, so a # table made by the first step is still visible to the others.
        /// Either SQL string may be null or empty, and then that step is skipped.
        /// </summary>
        public static bool ExecuteTransactionScopeInsert(DataTable dt, string TableName, string createTableSql, string aferInsertSql, string conStr, int batchSize)
        {
            // In seconds, giving a large report up to twenty minutes to copy. The SQL run after
            // the copy has a separate limit of 500 seconds.
            int bulkCopyTimeout = 1200;
            bool result = false;
            try
            {
                using (SqlConnection conn = new SqlConnection(conStr))
                {
                    conn.Open();
                    // Must run before WriteToServer, because the destination table has to exist
                    // before any rows are copied into it.
                    if (!string.IsNullOrEmpty(createTableSql))
                    {
                        using (SqlCommand createCmd = new SqlCommand(createTableSql, conn))
                        {
                            createCmd.ExecuteNonQuery();
                        }
                    }
                    using (SqlBulkCopy bulkCopy = new SqlBulkCopy(conn))
                    {
                        bulkCopy.DestinationTableName = TableName;
                        // Rows are sent in batches of this size, not in one round trip.
                        bulkCopy.BatchSize = batchSize;
                        bulkCopy.BulkCopyTimeout = bulkCopyTimeout;
                        // Each source column is mapped by name to a destination column with the
                        // same name. SqlBulkCopy fails when a mapped name has no match in the
                        // destination, so every column left in dt must exist in the target table.
                        for (int i = 0; i < dt.Columns.Count; i++)
                        {
                            bulkCopy.ColumnMappings.Add(dt.Columns[i].ColumnName, dt.Columns[i].ColumnName);
                        }
                        bulkCopy.WriteToServer(dt);
                        // result is set here and exceptions are rethrown below, so whenever the
                        // method returns, it returns true.
                        result = true;
                    }
                    if (!string.IsNullOrEmpty(aferInsertSql))
                    {
                        using (SqlCommand afterCmd = new SqlCommand(aferInsertSql, conn))
                        {
                            afterCmd.CommandTimeout = 500;
                            afterCmd.ExecuteNonQuery();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A new Exception is thrown carrying only the message, so callers see neither the
                // original exception type nor its stack trace.
                throw new Exception(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// 把订单更改为退货状态
        /// </summary>
        /// <param name="PRecordID">报告记录ID</param>
        /// <param name="marketPlaceName">站点</param>
        /// <param name="ConStr">数据库连接字符串</param>
        public void UpdateOrderRefundByTransaction(string PRecordID, string marketPlaceName, string ConStr)
        {
            // Uses ConStr exactly as given. Unlike the instance methods, it is not passed through
            // ToDBConneactionDESDecrype here.
            BaseBLL<DataTable> report = new BaseBLL<DataTable>(ConStr, false);

            // Transaction types are written in the marketplace's language, so the word that marks
            // a refund row depends on the site. Any marketplace not listed below keeps the English
            // "Refund".
            string dealType = "Refund";
            // Throws if marketPlaceName is null. For example "Amazon.DE " becomes "amazon.de" and
            // selects "Erstattung".
            switch (marketPlaceName.ToLower().Trim())
            {
                case "amazon.com":
                case "amazon.ca":
                case "amazon.co.uk":
                    dealType = "Refund";
                    break;
                case "amazon.de":
                    dealType = "Erstattung";
                    break;
                case "amazon.fr":
                    dealType = "Remboursement";
                    break;
                case "amazon.it":
                    dealType = "Rimborso";
                    break;
                case "amazon.es":
                    dealType = "Reembolso";
                    break;
                case "amazon.jp":
                case "amazon.co.jp":
                    dealType = "返金";
                    break;
            }

            // Marks every order that has a refund-type row in this import as Refunded, and sets
            // the updater and time. The condition OrderStatus<>'Refunded' skips orders already
            // marked, so running the method twice changes nothing more. Single quotes in PRecordID
            // are doubled before it is placed in the literal, and a null PRecordID gives an empty
            // literal.
            String sql1 = string.Format(@" update Amazon_Orders set OrderStatus='Refunded',Updater='Sy_Transaction',UpdateTime=GETDATE() from Amazon_CustomTransaction a
                                      inner join Amazon_Orders b on a.orderid=b.OrderId 
                                      where a.PRecordID='{0}' and a.type='{1}'
                                      and b.OrderStatus<>'Refunded'
                          ", PRecordID?.Replace("'", "''"), dealType);

            report.ExecuteNonQuery(sql1);
        }

        /// <summary>
        /// Returns one page of settlement deposits together with the total count. transferParams
        /// must hold DataSort, SellerID, DateType, OrderStartDate, OrderEndDate, settlementid,
        /// PageSize and PageIndex. DateType "1" filters on a deposit date range and "3" on one
        /// settlement.
        /// </summary>
        public DataListResponse<AmazonReceivableReportReponse> GetAmazonReceivableReportList(IDictionary<string, object> transferParams)
        {
            
            DataListResponse <AmazonReceivableReportReponse> response = new DataListResponse<AmazonReceivableReportReponse>();

            var db = new BaseBLL<AmazonReceivableReportReponse>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);
            
            try
            {
                // This template is embedded inside a T-SQL string literal that is run later with
                // exec, so its own quotes are written doubled. {0} takes a TOP clause and {1} the
                // select list. The join treats an account stored as amazon.jp as matching reports
                // named amazon.co.jp.
                string strSql = @"select {0} {1} from Amazon_SettlementReport b left join  Amazon_SettlementReportDtl a on a.settlementid=b.settlementid and amountdescription in (''Current Reserve Amount'') left join Amazon_Account c on b.merchantid=c.MerchantId and lower(b.marketplacename)=(case  when lower(c.MarketplaceName)=''amazon.jp'' then ''amazon.co.jp'' else lower(c.MarketplaceName) end) where 1=1";
                // ReverseAmount comes from the left-joined 'Current Reserve Amount' detail row. It
                // is NULL when a settlement has no such row, and a settlement with several such
                // rows appears once per row.
                string strFields = " b.ID,b.depositdate,c.SellerID,b.settlementstartdate,b.settlementenddate,b.currency,totalamount amount,a.amount  ReverseAmount ";
                // Used in three places, the page query, the exclusion subquery and the count, so
                // page boundaries follow the same sort order.
                string strOrderBY = " order by " + transferParams["DataSort"]?.ToString() + "";
                StringBuilder sb = new StringBuilder();
                // "set nocount on" keeps the row counts of the SET statements out of the results,
                // so the dataset holds only the two result sets produced by exec.
                sb.Append("set nocount on\n");
                sb.Append("declare @ExecSql varchar(max)\n");
                sb.Append("declare @SqlCondition varchar(max)\n");
                sb.Append("set @ExecSql = ''  --初始化\n");
                sb.Append("set @SqlCondition = ''  --初始化\n");

                // Each filter adds a fragment to @SqlCondition. The same fragment is reused in the
                // page query, the exclusion subquery and the count, so all three see the same
                // rows.
                if (transferParams["SellerID"].ToString() != "")
                {
                    sb.Append("set @SqlCondition = @SqlCondition" + "+" + "' and c.SellerID  in (''" + transferParams["SellerID"].ToString() + "'')'" + "\n");
                }
                // Keeps deposits from the start date up to, but not including, the end date. The
                // range applies only when both dates are given.
                if (transferParams["DateType"].ToString() == "1" && transferParams["OrderStartDate"].ToString() != "" && transferParams["OrderEndDate"].ToString() != "")
                {
                    sb.Append("set @SqlCondition = @SqlCondition" + "+" + "' and depositdate >=''" + transferParams["OrderStartDate"].ToString() + "'' and depositdate<''" + transferParams["OrderEndDate"].ToString() + "'''" + "\n");
                }
                if (transferParams["DateType"].ToString() == "3")
                {
                    // Quotes in the settlement id are quadrupled because the value sits inside two
                    // levels of T-SQL string literal. One ' becomes '''' here, '' inside
                    // @SqlCondition, and ' when exec runs.
                    sb.Append("set @SqlCondition = @SqlCondition" + "+" + "' and b.settlementid=''" + transferParams["settlementid"].ToString().Replace("'", "''''") + "'''" + "\n");
                }
                // T-SQL STR right-aligns the number in a 10-character field, so this gives "top"
                // followed by padding spaces and the page size, which is still valid SQL.
                sb.Append("set @ExecSql = " + "'" + String.Format(strSql, "top ' + str(" + transferParams["PageSize"].ToString() + ") + '", strFields) + "'" + "\n");

                // Page 1 takes the first PageSize rows directly. Later pages use NOT IN to leave
                // out the IDs on earlier pages. For PageIndex 3 and PageSize 20, the first 40 IDs
                // under the same filter and sort are excluded, and the next top 20 are returned.
                if (transferParams["PageIndex"].ToString() == "1")
                {
                    sb.Append("set @ExecSql = @ExecSql" + "+" + "@SqlCondition" + "+" + "'" + strOrderBY + "'" + "\n");
                }
                else
                {
                    //点击下一页
                    sb.Append("set @ExecSql = @ExecSql" + "+" + "' and  " + "b.ID not in (" + String.Format(strSql, "top ' + str((" + transferParams["PageIndex"].ToString() + " - 1) * " + transferParams["PageSize"].ToString() + ") + '", "b.ID") + "'" + "+" + "@SqlCondition" + "+" + "'" + strOrderBY + ")'" + "+" + "@SqlCondition" + "+" + "'" + strOrderBY + "'" + "\n");
                }

                //查出总条数
                sb.Append("set @ExecSql = @ExecSql + " + "' " + String.Format(strSql, "", "count(*)") + "' + @SqlCondition" + "\n");
                //执行查询
                sb.Append("exec(@ExecSql)\n");
                // exec runs two statements joined in @ExecSql: the page query, then a count(*)
                // over the same condition with no TOP. The dataset therefore holds the page in
                // table 0 and the total in table 1.
                var ds = db.GetDataSetAll(sb.ToString());

                // The count column has no name, so the DataSet calls it Column1. DataTable column
                // lookup ignores case, which is why "column1" finds it.
                response.Total = (int)ds.Tables[1].Rows[0]["column1"];
                response.List = ds.Tables[0].ToDataList<AmazonReceivableReportReponse>();
            }
            catch (Exception ex)
            {
                // The exception is thrown again; this catch adds nothing.
                throw ex;
            }

            return response;
        }

        /// <summary>
        /// Returns every matching settlement deposit with its reserve amount, newest ID first, with
        /// no paging. It uses the same joins as GetAmazonReceivableReportList.
        /// </summary>
        public DataTable GetAmazon_ReceivableReportNew(DateTime dateFrom, DateTime dateTo, string SellerID, string DateType,string settlementid)
        {
            // The end date gets one extra day because the filter below uses an exclusive upper
            // bound, so deposits at any time on dateTo are included.
            var sp = new[]
            {
                new SugarParameter("@SellerID", SellerID),
                new SugarParameter("@OrderStartDate", dateFrom),
                new SugarParameter("@OrderEndDate", dateTo.AddDays(1)),
                new SugarParameter("@DateType", DateType),
                new SugarParameter("@settlementid", settlementid),

            };
           


            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select  b.ID,b.depositdate,c.SellerID,b.settlementstartdate,b.settlementenddate,b.currency,totalamount amount,a.amount  ReverseAmount from Amazon_SettlementReport b left join  Amazon_SettlementReportDtl a on a.settlementid=b.settlementid and amountdescription in ('Current Reserve Amount') left join Amazon_Account c on b.merchantid=c.MerchantId and lower(b.marketplacename)=(case  when lower(c.MarketplaceName)='amazon.jp' then 'amazon.co.jp' else lower(c.MarketplaceName) end) where 1=1");

            // SellerID may hold several IDs separated by ','. Doubled quotes are first collapsed,
            // and then each piece is escaped again. For example both A','B and A'',''B give IN
            // ('A','B'). A null SellerID throws.
            strSql.Append("  and  c.SellerID in ('" + string.Join("','", SellerID.Replace("''", "'").Split(new[] { "','" }, StringSplitOptions.None).Select(s => s.Replace("'", "''"))) + "')");

            // Any DateType other than "1", including "3", filters by settlement id instead of by
            // dates.
            if (DateType == "1")
            {               
                strSql.Append(" and depositdate >=@OrderStartDate and depositdate<@OrderEndDate");
            }
            else
            {
                // The SellerID clause just before this ends with a closing parenthesis, so the
                // missing leading space still gives valid SQL.
                strSql.Append("and b.settlementid=@settlementid");
            }

            strSql.Append(" order by ID desc");

            var baseBll = new BaseBLL<AmazonReceivableReportReponse>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);

            // Only the date and settlement values go in as SugarParameters. The seller list is
            // part of the SQL text itself.
            return baseBll.QueryDataTable(strSql.ToString(),sp);
        }

        /// <summary>
        /// Rewrites the report in place. It drops the lines above the first line that has more than
        /// 10 comma-separated fields, which is the header row, and saves the rest as UTF-8. OpenCSV
        /// relies on both, because it reads UTF-8 and takes its first record as column names.
        /// </summary>
        public static void CheckAndRemoveLines(string filePath, string MarketplaceName)
        {
            // The fallback start index. If no line has more than 10 fields, the first seven lines
            // are dropped.
            int linex = 7;
            int consoleLine = 0;

            Encoding encode = null;
            // The encoding is only used to read the file. A file detected as UTF-8 is read as
            // UTF-8, and any other file is read with the marketplace's code page.
            if (CheckEncodingType.GetType(filePath) == Encoding.UTF8)
            {
                encode = Encoding.UTF8;
            }
            else
            {
                encode = GetRightEncoding(MarketplaceName);
            }

            using (FileStream ManagerText = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                string textLine = "";
                using (StreamReader ManagerRead = new StreamReader(ManagerText, encode))
                {
                    while ((textLine = ManagerRead.ReadLine()) != null)
                    {
                        if (textLine.Split(',').Length > 10) //找含有数据的第一行
                        {
                            linex = consoleLine; break;
                        }
                        consoleLine++;
                    }
                }
            }

            // The file is read a second time as a whole. The reader above is already closed, so
            // the file can be deleted.
            var array = File.ReadAllLines(filePath, encode);

            File.Delete(filePath);
            // array.Length - linex is the count of lines to keep, starting from the header. The
            // lines are joined with the platform newline and written in UTF-8 whatever encoding
            // was used to read them.
            File.WriteAllText(filePath, string.Join(Environment.NewLine, array, linex, array.Length - linex), System.Text.Encoding.UTF8);
        }

        /// <summary>
        /// Picks the encoding used to read a non-UTF-8 report, based on the marketplace name. Case
        /// and surrounding spaces do not matter, and a null name throws.
        /// </summary>
        public static Encoding GetRightEncoding(string CurrentMarketPlaceName)
        {
            switch (CurrentMarketPlaceName.ToLower().Trim())
            {
                case "amazon.com":
                case "amazon.ca":
                case "amazon.com.au":
                case "amazon.co.uk":
                case "amazon.de":
                case "amazon.es":
                case "amazon.fr":
                case "amazon.it":
                case "amazon.com.mx":
                case "amazon.se":
                    // Code page 1252 for these marketplaces, whose reports use Latin script.
                    return Encoding.GetEncoding(1252);
                case "amazon.co.jp":
                case "amazon.jp":
                    // Code page 932 for the Japanese marketplace under either of its names.
                    return Encoding.GetEncoding(932);
                default:
                    // Every other marketplace, including ones missing from the list, is read as
                    // UTF-8.
                    return Encoding.GetEncoding("utf-8");
            }
        }

        /// <summary>
        /// Loads the CSV into a DataTable whose columns are all untyped text. The first record
        /// becomes the column names and each later record becomes a row.
        /// </summary>
        public static DataTable OpenCSV(string FilePath)
        {
            using (StreamReader sr = new StreamReader(FilePath, Encoding.UTF8))
            {
                // false tells CsvReader not to treat the first record as headers, so that record
                // is returned as data and used for column names by hand below.
                using (CsvReader csvReader = new CsvReader(sr, false))
                {
                    DataTable dt = new DataTable();
                    // Read once, before the loop, so every record is read with the width of the
                    // first one.
                    int fieldCount = csvReader.FieldCount;
                    int rowIndex = 0;
                    while (csvReader.ReadNextRecord())
                    {
                          // A repeated header text makes Columns.Add throw a duplicate-name error,
                          // so the header row must hold unique names.
                          if (rowIndex == 0)
                           {
                                for (int i = 0; i < fieldCount; i++)
                                    dt.Columns.Add(csvReader[i]);
                           }
                             else
                             {
                                DataRow dr = dt.NewRow();
                                  for (int i = 0; i < fieldCount; i++)
                                  {
                                      // Empty fields are not assigned, so they stay DBNull.
                                      // RemoveEmptyRow later changes DBNull to empty strings in
                                      // the text key columns only.
                                      if (!string.IsNullOrEmpty(csvReader[i]))
                                      dr[i] = csvReader[i];
                                  }
                                  // A row is added even when all its fields are empty. Rows
                                  // without a posted time are dropped later by RemoveEmptyRow.
                                  dt.Rows.Add(dr);
                              }
                        rowIndex++;
                    }
                    return dt;
                }
            }
        }

        /// <summary>
        /// 加个3列 清除空行 替换时间
        /// </summary>
        /// <param name="table"></param>
        /// <param name="SellerID"></param>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public static DataTable RemoveEmptyRow(DataTable table, string MarketplaceName, string SellerID, string UserID, string PRecordID)
        {
            // Adds the three columns filled on every row below. After ChangeReportColumnName, the
            // names of these columns and the renamed headers must match the bulk copy target,
            // Amazon_CustomTransaction.
            table.Columns.Add("SellerID");
            table.Columns.Add("InputUserID");
            table.Columns.Add("PRecordID");
            // Must run before anything reads "posteddatetime", "description" or the amount columns
            // by their database names. An unrecognised marketplace leaves the headers unchanged,
            // and the first dr["posteddatetime"] then throws.
            ChangeReportColumnName(MarketplaceName, table);
            CultureInfo cInfo = null;
            // Sets cInfo, the culture used below to parse every posted time and amount.
            SystemBussiness.GetCurencyByMarketPalceName(MarketplaceName, ref cInfo);
            // These marketplaces write amounts with a comma as the decimal mark, so only their
            // amount columns are parsed with cInfo below. Amounts from other marketplaces are left
            // as read.
            bool IsNumberWithComma = false;
            switch (MarketplaceName.ToLower().Trim())
            {
                case "amazon.de":
                case "amazon.it":
                case "amazon.es":
                case "amazon.fr":
                case "amazon.nl":
                case "amazon.se":
                case "amazon.pl":
                    IsNumberWithComma = true;
                    break;
            }

            // Clone copies the columns, including the renamed and added ones, but no rows. Only
            // rows that pass the posted-time check are copied into it.
            DataTable dt = table.Clone();
            if (table != null && table.Rows.Count > 0)
            {
                foreach (DataRow dr in table.Rows)
                {
                    // Rows with a blank posted time, such as blank lines or footer lines, are
                    // skipped and never copied.
                    if (!string.IsNullOrEmpty(dr["posteddatetime"].ToString().Trim()))
                    {
                        string dateTimeStr = null;
                        try
                        {
                            // Removes a trailing three-letter zone name, optionally followed by a
                            // +hh:mm offset. For example "…12:00:00 AM PST" becomes "…12:00:00
                            // AM", leaving text that DateTime.Parse can read.
                            dateTimeStr = Regex.Replace(dr["posteddatetime"].ToString().Trim(), @"([a-zA-Z]{3}(\+\d\d[\:|\.]\d\d)?)$", "", RegexOptions.IgnoreCase).Trim();
                            // Expands the short Italian month name to a form the parser accepts.
                            if (MarketplaceName.ToLower().Trim() == "amazon.it" && dateTimeStr.Contains("mar "))
                            {
                                dateTimeStr = dateTimeStr.Replace("mar ", "march ");
                            }
                            // Shortens "sept." to "sep." for the Spanish reports.
                            if (MarketplaceName.ToLower().Trim() == "amazon.es" && dateTimeStr.Contains("sept."))
                            {
                                dateTimeStr = dateTimeStr.Replace("sept.", "sep.");
                            }
                            // In Italian dates written with slashes, the time parts are separated
                            // by dots, so the dots become colons.
                            if (MarketplaceName.ToLower().Trim() == "amazon.it" && dateTimeStr.Contains("/"))
                            {
                                dateTimeStr = dateTimeStr.Replace(".", ":");
                            }
                            // Canadian times carry dotted AM/PM markers. All dots are removed, so
                            // "a.m." becomes "am".
                            if (MarketplaceName.ToLower().Trim() == "amazon.ca")
                            {
                                dateTimeStr = dateTimeStr.Replace(".", "");
                            }
                            // The regex above does not remove " GMT+9", because its offset has one
                            // digit and not two, so it is removed here.
                            if (MarketplaceName.ToLower().Trim() == "amazon.sg")
                            {
                                dateTimeStr = dateTimeStr.Replace(" GMT+9", "");
                            }
                            // Removes the one-digit " GMT-7" offset, which the regex also misses,
                            // and expands the Spanish short month name.
                            if (MarketplaceName.ToLower().Trim() == "amazon.com.mx")
                            {
                                dateTimeStr = dateTimeStr.Replace(" GMT-7", "");
                                dateTimeStr = dateTimeStr.Replace("mar.", "march.");
                            }
                            // Parses the cleaned text with the marketplace culture and stores a
                            // DateTime in place of the original text.
                            dr["posteddatetime"] = DateTime.Parse(dateTimeStr, cInfo, System.Globalization.DateTimeStyles.None);
                        }
                        catch (Exception exception)
                        {
                            // Any parse failure is rethrown with both the original text and the
                            // cleaned text in the message, so a new date format can be spotted
                            // from the error alone. The original exception type is not kept.
                            throw new Exception("时间：" + dr["posteddatetime"]?.ToString() + "  " + Regex.Replace(dr["posteddatetime"].ToString().Trim(), @"([a-zA-Z]{3}(\+\d\d[\:|\.]\d\d)?)$", "", RegexOptions.IgnoreCase).Trim() + "解析出错：" + exception.Message);
                        }
                        // Every kept row is stamped with the seller, the importing user and the
                        // import record ID, which the import summary later looks up.
                        dr["SellerID"] = SellerID;
                        dr["InputUserID"] = UserID;
                        dr["PRecordID"] = PRecordID;
                        // Descriptions longer than 200 characters are cut to 195 characters plus
                        // "...". A 250-character description becomes 198 characters.
                        if (dr["description"].ToString().Length > 200)
                        {
                            dr["description"] = dr["description"].ToString().Substring(0, 195) + "...";
                        }
                        for (int i = 0; i < table.Columns.Count; i++)
                        {
                            string cname = table.Columns[i].ColumnName;

                            // Empty fields in these text columns become empty strings instead of
                            // DBNull. In SQL a NULL never equals anything, so the duplicate check
                            // in BatchAddAmazon_CustomTransaction, which joins on type, orderid
                            // and sku, needs empty strings to match.
                            switch (cname.ToLower())
                            {
                                case "type":
                                case "orderid":
                                case "sku":
                                case "description":
                                case "marketplace":
                                case "fulfillment":
                                case "ordercity":
                                case "orderstate":
                                case "orderpostal":
                                    if (dr[cname] == DBNull.Value)
                                    {
                                        dr[cname] = string.Empty;
                                    }
                                    break;

                                default:
                                    break;
                            }

                            // Only comma-decimal marketplaces are converted. An empty amount is
                            // left unchanged, and an amount that fails to parse throws and ends
                            // the import.
                            if (IsNumberWithComma)
                            {
                                switch (cname.ToLower())
                                {
                                    case "productsales":
                                    case "shippingcredits":
                                    case "giftwrapcredits":
                                    case "promotionalrebates":
                                    case "salestaxcollected":
                                    case "sellingfees":
                                    case "fbafees":
                                    case "othertransactionfees":
                                    case "other":
                                    case "total":
                                    case "productsalestax":
                                    case "shippingcreditstax":
                                    case "giftwrapcreditstax":
                                    case "promotionalrebatestax":
                                    case "marketplacewithheldtax":

                                        if (!string.IsNullOrEmpty(dr[cname].ToString()))
                                        {
                                            if (MarketplaceName.ToLower().Trim() == "amazon.fr")
                                            {
                                                // French amounts group thousands with U+202F, which
                                                // is removed before parsing. For example "1 234,50"
                                                // parses to 1234.50, provided cInfo uses a comma as
                                                // the decimal mark.
                                                dr[cname] = decimal.Parse(dr[cname].ToString().Replace("\u202F", ""), cInfo);
                                            }
                                            else if (MarketplaceName.ToLower().Trim() == "amazon.se")
                                            {
                                                // Swedish negative amounts use the U+2212 minus
                                                // sign, which is replaced with an ASCII hyphen so
                                                // decimal.Parse can read it.
                                                dr[cname] = decimal.Parse(dr[cname].ToString().Replace("−", "-"), cInfo);
                                            }
                                            else
                                            {
                                                dr[cname] = decimal.Parse(dr[cname].ToString(), cInfo);
                                            }

                                        }

                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        // A DataRow cannot belong to two tables, so its values are copied into a
                        // new row of the clone instead.
                        dt.Rows.Add(dr.ItemArray);
                    }
                }
                // The source table is disposed here, so callers must use only the returned table
                // afterwards.
                table.Dispose();
            }

            // The Australian report has an extra column. It is removed so that every remaining
            // column still maps onto Amazon_CustomTransaction, and Remove throws if the column is
            // missing.
            if (MarketplaceName.ToLower().Trim() == "amazon.com.au")
            {
                dt.Columns.Remove("low value goods");
            }

            return dt;
        }

        /// <summary>
        /// 替换报表字段
        /// </summary>
        /// <param name="marketPlaceName"></param>
        /// <param name="table"></param>
        public static void ChangeReportColumnName(string marketPlaceName, DataTable table)
        {
            // Renames the marketplace's report headers in place to the names of the
            // Amazon_CustomTransaction columns. A header used without a Contains check must be
            // present, or the indexer returns null and the rename throws. Marketplaces not listed
            // are left unchanged.
            switch (marketPlaceName.ToLower().Trim())
            {
                #region  美国欧洲
                // The US and Canadian headers for type, sku, description, quantity, marketplace,
                // fulfillment, other and total already match the target names, so only the rest
                // are renamed.
                case "amazon.com":
                case "amazon.ca":
                    {
                        table.Columns["date/time"].ColumnName = "posteddatetime";
                        table.Columns["settlement id"].ColumnName = "settlementid";
                        table.Columns["order id"].ColumnName = "orderid";
                        table.Columns["order city"].ColumnName = "ordercity";
                        table.Columns["order state"].ColumnName = "orderstate";
                        table.Columns["order postal"].ColumnName = "orderpostal";
                        table.Columns["product sales"].ColumnName = "productsales";
                        table.Columns["shipping credits"].ColumnName = "shippingcredits";
                        table.Columns["gift wrap credits"].ColumnName = "giftwrapcredits";
                        table.Columns["promotional rebates"].ColumnName = "promotionalrebates";
                        table.Columns["tax collection model"].ColumnName = "taxcollectionmodel";
                        table.Columns["product sales tax"].ColumnName = "productsalestax";
                        table.Columns["shipping credits tax"].ColumnName = "shippingcreditstax";
                        table.Columns["giftwrap credits tax"].ColumnName = "giftwrapcreditstax";
                        table.Columns["promotional rebates tax"].ColumnName = "promotionalrebatestax";

                        // The withheld-tax header is optional for amazon.ca. For amazon.com it is
                        // required, and a report without it throws.
                        if (marketPlaceName.ToLower().Trim() != "amazon.com")
                        {
                            if (table.Columns.Contains("marketplace withheld tax"))
                            {
                                table.Columns["marketplace withheld tax"].ColumnName = "marketplacewithheldtax";
                            }
                        }
                        else
                        {
                            table.Columns["marketplace withheld tax"].ColumnName = "marketplacewithheldtax";
                        }

                        table.Columns["selling fees"].ColumnName = "sellingfees";
                        table.Columns["fba fees"].ColumnName = "fbafees";
                        table.Columns["other transaction fees"].ColumnName = "othertransactionfees";

                        // Older reports may not have the account type column, so it is renamed
                        // only when present.
                        if (table.Columns.Contains("account type"))
                        {
                            table.Columns["account type"].ColumnName = "accounttype";
                        }
                    }
                    break;

                // The Australian report has no tax-model or tax columns, but it does map sales tax
                // collected.
                case "amazon.com.au":
                    {
                        table.Columns["date/time"].ColumnName = "posteddatetime";
                        table.Columns["settlement id"].ColumnName = "settlementid";
                        table.Columns["order id"].ColumnName = "orderid";
                        table.Columns["order city"].ColumnName = "ordercity";
                        table.Columns["order state"].ColumnName = "orderstate";
                        table.Columns["order postal"].ColumnName = "orderpostal";
                        table.Columns["product sales"].ColumnName = "productsales";
                        table.Columns["shipping credits"].ColumnName = "shippingcredits";
                        table.Columns["gift wrap credits"].ColumnName = "giftwrapcredits";
                        table.Columns["promotional rebates"].ColumnName = "promotionalrebates";
                        table.Columns["sales tax collected"].ColumnName = "salestaxcollected";
                        table.Columns["selling fees"].ColumnName = "sellingfees";
                        table.Columns["fba fees"].ColumnName = "fbafees";
                        table.Columns["other transaction fees"].ColumnName = "othertransactionfees";
                    }
                    break;

                // The Singapore report spells the shipping and fulfilment headers the British way,
                // and both are mapped to the US names.
                case "amazon.sg":
                    {
                        table.Columns["date/time"].ColumnName = "posteddatetime";
                        table.Columns["settlement id"].ColumnName = "settlementid";
                        table.Columns["order id"].ColumnName = "orderid";
                        table.Columns["order city"].ColumnName = "ordercity";
                        table.Columns["order state"].ColumnName = "orderstate";
                        table.Columns["order postal"].ColumnName = "orderpostal";
                        table.Columns["product sales"].ColumnName = "productsales";
                        table.Columns["postage credits"].ColumnName = "shippingcredits";
                        table.Columns["gift wrap credits"].ColumnName = "giftwrapcredits";
                        table.Columns["promotional rebates"].ColumnName = "promotionalrebates";
                        table.Columns["fulfilment"].ColumnName = "fulfillment";
                        table.Columns["selling fees"].ColumnName = "sellingfees";
                        table.Columns["fba fees"].ColumnName = "fbafees";
                        table.Columns["other transaction fees"].ColumnName = "othertransactionfees";
                    }
                    break;
                #endregion

                #region 欧美小站
                // Each Mexican header is renamed. Lines where the old and new names are the same
                // change nothing, but they still throw if the header is missing.
                case "amazon.com.mx":
                    {
                        table.Columns["fecha/hora"].ColumnName = "posteddatetime";
                        table.Columns["Id. de liquidación"].ColumnName = "settlementid";

                        // The header text includes a trailing space, and lookup needs it.
                        table.Columns["tipo "].ColumnName = "type";
                        table.Columns["Id. del pedido"].ColumnName = "orderid";
                        // Renaming sku to itself is a no-op apart from the existence check.
                        // DataTable lookup ignores case when no exact match exists.
                        table.Columns["sku"].ColumnName = "sku";
                        table.Columns["descripción"].ColumnName = "description";
                        table.Columns["cantidad"].ColumnName = "quantity";
                        table.Columns["marketplace"].ColumnName = "marketplace";

                        table.Columns["cumplimiento"].ColumnName = "fulfillment";
                        table.Columns["ciudad del pedido"].ColumnName = "ordercity";
                        table.Columns["estado del pedido"].ColumnName = "orderstate";
                        table.Columns["código postal del pedido"].ColumnName = "orderpostal";
                        table.Columns["modelo de recaudación de impuestos"].ColumnName = "taxcollectionmodel";
                        table.Columns["ventas de productos"].ColumnName = "productsales";
                        table.Columns["impuesto de ventas de productos"].ColumnName = "productsalestax";
                        table.Columns["créditos de envío"].ColumnName = "shippingcredits";
                        table.Columns["impuesto de abono de envío"].ColumnName = "shippingcreditstax";
                        table.Columns["descuentos promocionales"].ColumnName = "promotionalrebates";
                        table.Columns["impuesto de reembolsos promocionales"].ColumnName = "promotionalrebatestax";
                        table.Columns["tarifas de venta"].ColumnName = "sellingfees";
                        table.Columns["tarifas fba"].ColumnName = "fbafees";
                        table.Columns["tarifas de otra transacción"].ColumnName = "othertransactionfees";
                        table.Columns["otro"].ColumnName = "other";
                        table.Columns["total"].ColumnName = "total";
                        table.Columns["créditos por envoltorio de regalo"].ColumnName = "giftwrapcredits";
                        table.Columns["impuesto de créditos de envoltura"].ColumnName = "giftwrapcreditstax";
                        table.Columns["impuesto de retenciones en la plataforma"].ColumnName = "marketplacewithheldtax";
                    }
                    break;
                // The British report uses "postage credits" and "fulfilment" in place of the US
                // shipping and fulfillment headers. The rest of its mapping follows the US one.
                case "amazon.co.uk":
                    {
                        table.Columns["date/time"].ColumnName = "posteddatetime";
                        table.Columns["settlement id"].ColumnName = "settlementid";
                        table.Columns["order id"].ColumnName = "orderid";
                        table.Columns["fulfilment"].ColumnName = "fulfillment";
                        table.Columns["order city"].ColumnName = "ordercity";
                        table.Columns["order state"].ColumnName = "orderstate";
                        table.Columns["order postal"].ColumnName = "orderpostal";
                        table.Columns["product sales"].ColumnName = "productsales";
                        table.Columns["postage credits"].ColumnName = "shippingcredits";
                        table.Columns["gift wrap credits"].ColumnName = "giftwrapcredits";
                        table.Columns["promotional rebates"].ColumnName = "promotionalrebates";
                        table.Columns["selling fees"].ColumnName = "sellingfees";
                        table.Columns["fba fees"].ColumnName = "fbafees";
                        table.Columns["other transaction fees"].ColumnName = "othertransactionfees";
                        table.Columns["tax collection model"].ColumnName = "taxcollectionmodel";
                        table.Columns["product sales tax"].ColumnName = "productsalestax";
                        table.Columns["shipping credits tax"].ColumnName = "shippingcreditstax";
                        table.Columns["giftwrap credits tax"].ColumnName = "giftwrapcreditstax";
                        table.Columns["promotional rebates tax"].ColumnName = "promotionalrebatestax";

                        if (table.Columns.Contains("marketplace withheld tax"))
                        {
                            table.Columns["marketplace withheld tax"].ColumnName = "marketplacewithheldtax";
                        }
                    }
                    break;
                // The German report needs every header below except the withheld-tax one, which is
                // renamed only when present.
                case "amazon.de":
                    {
                        table.Columns["Datum/Uhrzeit"].ColumnName = "posteddatetime";
                        table.Columns["Abrechnungsnummer"].ColumnName = "settlementid";

                        table.Columns["Typ"].ColumnName = "type";
                        table.Columns["Bestellnummer"].ColumnName = "orderid";
                        table.Columns["SKU"].ColumnName = "sku";
                        table.Columns["Beschreibung"].ColumnName = "description";
                        table.Columns["Menge"].ColumnName = "quantity";
                        table.Columns["Marketplace"].ColumnName = "marketplace";

                        table.Columns["Versand"].ColumnName = "fulfillment";
                        table.Columns["Ort der Bestellung"].ColumnName = "ordercity";
                        table.Columns["Bundesland"].ColumnName = "orderstate";
                        table.Columns["Postleitzahl"].ColumnName = "orderpostal";
                        table.Columns["Umsätze"].ColumnName = "productsales";
                        table.Columns["Gutschrift für Versandkosten"].ColumnName = "shippingcredits";
                        table.Columns["Gutschrift für Geschenkverpackung"].ColumnName = "giftwrapcredits";
                        table.Columns["Rabatte aus Werbeaktionen"].ColumnName = "promotionalrebates";
                        table.Columns["Verkaufsgebühren"].ColumnName = "sellingfees";
                        table.Columns["Gebühren zu Versand durch Amazon"].ColumnName = "fbafees";
                        table.Columns["Andere Transaktionsgebühren"].ColumnName = "othertransactionfees";
                        table.Columns["Andere"].ColumnName = "other";
                        table.Columns["Gesamt"].ColumnName = "total";
                        table.Columns["Steuererhebungsmodell"].ColumnName = "taxcollectionmodel";
                        table.Columns["Produktumsatzsteuer"].ColumnName = "productsalestax";
                        table.Columns["Steuer auf Versandgutschrift"].ColumnName = "shippingcreditstax";
                        table.Columns["Steuer auf Geschenkverpackungsgutschriften"].ColumnName = "giftwrapcreditstax";
                        table.Columns["Steuer auf Aktionsrabatte"].ColumnName = "promotionalrebatestax";
                        if (table.Columns.Contains("Einbehaltene Steuer auf Marketplace"))
                        {
                            table.Columns["Einbehaltene Steuer auf Marketplace"].ColumnName = "marketplacewithheldtax";
                        }
                    }
                    break;
                // The apostrophe in the French shipping-credit tax header is the typographic one,
                // and an exact text match is needed there.
                case "amazon.fr":
                    {
                        table.Columns["date/heure"].ColumnName = "posteddatetime";
                        table.Columns["numéro de versement"].ColumnName = "settlementid";

                        table.Columns["type"].ColumnName = "type";
                        table.Columns["numéro de la commande"].ColumnName = "orderid";
                        table.Columns["sku"].ColumnName = "sku";
                        table.Columns["description"].ColumnName = "description";
                        table.Columns["quantité"].ColumnName = "quantity";
                        table.Columns["Marketplace"].ColumnName = "marketplace";

                        table.Columns["traitement"].ColumnName = "fulfillment";
                        table.Columns["ville d'où provient la commande"].ColumnName = "ordercity";
                        table.Columns["Région d'où provient la commande"].ColumnName = "orderstate";
                        table.Columns["code postal de la commande"].ColumnName = "orderpostal";
                        table.Columns["ventes de produits"].ColumnName = "productsales";
                        table.Columns["crédits d'expédition"].ColumnName = "shippingcredits";
                        table.Columns["crédits sur l'emballage cadeau"].ColumnName = "giftwrapcredits";
                        table.Columns["Rabais promotionnels"].ColumnName = "promotionalrebates";
                        table.Columns["frais de vente"].ColumnName = "sellingfees";
                        table.Columns["Frais Expédié par Amazon"].ColumnName = "fbafees";
                        table.Columns["autres frais de transaction"].ColumnName = "othertransactionfees";
                        table.Columns["autre"].ColumnName = "other";
                        table.Columns["total"].ColumnName = "total";
                        table.Columns["Modèle de perception des taxes"].ColumnName = "taxcollectionmodel";
                        table.Columns["Taxes sur la vente des produits"].ColumnName = "productsalestax";
                        table.Columns["taxe sur les crédits d’expédition"].ColumnName = "shippingcreditstax";
                        table.Columns["Taxes sur les crédits cadeaux"].ColumnName = "giftwrapcreditstax";
                        table.Columns["Taxes sur les remises promotionnelles"].ColumnName = "promotionalrebatestax";
                        if (table.Columns.Contains("Taxes retenues sur le site de vente"))
                        {
                            table.Columns["Taxes retenues sur le site de vente"].ColumnName = "marketplacewithheldtax";
                        }
                    }
                    break;
                // The Italian date header includes a trailing colon, which is part of the name
                // looked up.
                case "amazon.it":
                    {
                        table.Columns["Data/Ora:"].ColumnName = "posteddatetime";
                        table.Columns["Numero pagamento"].ColumnName = "settlementid";

                        table.Columns["Tipo"].ColumnName = "type";
                        table.Columns["Numero ordine"].ColumnName = "orderid";
                        table.Columns["SKU"].ColumnName = "sku";
                        table.Columns["Descrizione"].ColumnName = "description";
                        table.Columns["Quantità"].ColumnName = "quantity";
                        table.Columns["Marketplace"].ColumnName = "marketplace";

                        table.Columns["Gestione"].ColumnName = "fulfillment";
                        table.Columns["Città di provenienza dell'ordine"].ColumnName = "ordercity";
                        table.Columns["Provincia di provenienza dell'ordine"].ColumnName = "orderstate";
                        table.Columns["CAP dell'ordine"].ColumnName = "orderpostal";
                        table.Columns["Vendite"].ColumnName = "productsales";
                        table.Columns["Accrediti per le spedizioni"].ColumnName = "shippingcredits";
                        table.Columns["Accrediti per confezioni regalo"].ColumnName = "giftwrapcredits";
                        table.Columns["Sconti promozionali"].ColumnName = "promotionalrebates";
                        table.Columns["Commissioni di vendita"].ColumnName = "sellingfees";
                        table.Columns["Costi del servizio Logistica di Amazon"].ColumnName = "fbafees";
                        table.Columns["Altri costi relativi alle transazioni"].ColumnName = "othertransactionfees";
                        table.Columns["Altro"].ColumnName = "other";
                        table.Columns["totale"].ColumnName = "total";
                        table.Columns["modello di riscossione delle imposte"].ColumnName = "taxcollectionmodel";
                        table.Columns["imposta sulle vendite dei prodotti"].ColumnName = "productsalestax";
                        table.Columns["imposta accrediti per le spedizioni"].ColumnName = "shippingcreditstax";
                        table.Columns["imposta sui crediti confezione regalo"].ColumnName = "giftwrapcreditstax";
                        table.Columns["imposta sugli sconti promozionali"].ColumnName = "promotionalrebatestax";
                        if (table.Columns.Contains("trattenuta IVA del marketplace"))
                        {
                            table.Columns["trattenuta IVA del marketplace"].ColumnName = "marketplacewithheldtax";
                        }
                    }
                    break;
                // Some Spanish tax headers are in English, and they are mapped the same way as in
                // the US report.
                case "amazon.es":
                    {
                        table.Columns["fecha y hora"].ColumnName = "posteddatetime";
                        table.Columns["identificador de pago"].ColumnName = "settlementid";

                        table.Columns["tipo"].ColumnName = "type";
                        table.Columns["número de pedido"].ColumnName = "orderid";
                        table.Columns["sku"].ColumnName = "sku";
                        table.Columns["descripción"].ColumnName = "description";
                        table.Columns["cantidad"].ColumnName = "quantity";
                        table.Columns["web de Amazon"].ColumnName = "marketplace";

                        table.Columns["gestión logística"].ColumnName = "fulfillment";
                        table.Columns["ciudad de procedencia del pedido"].ColumnName = "ordercity";
                        table.Columns["comunidad autónoma de procedencia del pedido"].ColumnName = "orderstate";
                        table.Columns["código postal de procedencia del pedido"].ColumnName = "orderpostal";
                        table.Columns["ventas de productos"].ColumnName = "productsales";
                        table.Columns["abonos de envío"].ColumnName = "shippingcredits";
                        table.Columns["abonos de envoltorio para regalo"].ColumnName = "giftwrapcredits";
                        table.Columns["devoluciones promocionales"].ColumnName = "promotionalrebates";
                        table.Columns["tarifas de venta"].ColumnName = "sellingfees";
                        table.Columns["tarifas de Logística de Amazon"].ColumnName = "fbafees";
                        table.Columns["tarifas de otras transacciones"].ColumnName = "othertransactionfees";
                        table.Columns["otro"].ColumnName = "other";
                        table.Columns["total"].ColumnName = "total";
                        table.Columns["Formulario de recaudación de impuestos"].ColumnName = "taxcollectionmodel";
                        table.Columns["product sales tax"].ColumnName = "productsalestax";
                        table.Columns["impuestos por abonos de envío"].ColumnName = "shippingcreditstax";
                        table.Columns["giftwrap credits tax"].ColumnName = "giftwrapcreditstax";
                        table.Columns["promotional rebates tax"].ColumnName = "promotionalrebatestax";
                        if (table.Columns.Contains("impuesto retenido en el sitio web"))
                        {
                            table.Columns["impuesto retenido en el sitio web"].ColumnName = "marketplacewithheldtax";
                        }
                    }
                    break;

                // The Dutch, Swedish and Polish reports have one tax column, which is mapped to
                // productsalestax. They have no tax-model, shipping-tax, gift-wrap-tax or
                // promotional-tax columns.
                case "amazon.nl":
                    {
                        table.Columns["datum/tijd"].ColumnName = "posteddatetime";
                        table.Columns["schikkings-ID"].ColumnName = "settlementid";

                        table.Columns["type"].ColumnName = "type";
                        table.Columns["bestelnummer"].ColumnName = "orderid";
                        table.Columns["sku"].ColumnName = "sku";
                        table.Columns["beschrijving"].ColumnName = "description";
                        table.Columns["aantal"].ColumnName = "quantity";
                        table.Columns["marketplace"].ColumnName = "marketplace";

                        table.Columns["fulfillment"].ColumnName = "fulfillment";
                        table.Columns["bestelling stad"].ColumnName = "ordercity";
                        table.Columns["status bestelling"].ColumnName = "orderstate";
                        table.Columns["bestelling per post"].ColumnName = "orderpostal";
                        table.Columns["verkoop van producten"].ColumnName = "productsales";
                        table.Columns["Verzendtegoeden"].ColumnName = "shippingcredits";
                        table.Columns["kredietpunten cadeauverpakking"].ColumnName = "giftwrapcredits";
                        table.Columns["promotiekortingen"].ColumnName = "promotionalrebates";
                        table.Columns["verkoopkosten"].ColumnName = "sellingfees";
                        table.Columns["fba-vergoedingen"].ColumnName = "fbafees";
                        table.Columns["overige transactiekosten"].ColumnName = "othertransactionfees";
                        table.Columns["overige"].ColumnName = "other";
                        table.Columns["totaal"].ColumnName = "total";
                        table.Columns["geïnde omzetbelasting"].ColumnName = "productsalestax";
                        if (table.Columns.Contains("Belasting voor marketplace-facilitator"))
                        {
                            table.Columns["Belasting voor marketplace-facilitator"].ColumnName = "marketplacewithheldtax";
                        }
                    }
                    break;
                // Swedish amounts use the U+2212 minus sign, which RemoveEmptyRow replaces before
                // parsing.
                case "amazon.se":
                    {
                        table.Columns["datum/tid"].ColumnName = "posteddatetime";
                        table.Columns["reglerings-id"].ColumnName = "settlementid";

                        table.Columns["typ"].ColumnName = "type";
                        table.Columns["beställnings-id"].ColumnName = "orderid";
                        table.Columns["sku"].ColumnName = "sku";
                        table.Columns["beskrivning"].ColumnName = "description";
                        table.Columns["antal"].ColumnName = "quantity";
                        table.Columns["marknadsplats"].ColumnName = "marketplace";

                        table.Columns["leverans"].ColumnName = "fulfillment";
                        table.Columns["stad för beställning"].ColumnName = "ordercity";
                        table.Columns["delstat för beställning"].ColumnName = "orderstate";
                        table.Columns["postadress för beställning"].ColumnName = "orderpostal";
                        table.Columns["försäljning av produkter"].ColumnName = "productsales";
                        table.Columns["fraktkrediter"].ColumnName = "shippingcredits";
                        table.Columns["krediter för presentinslagning"].ColumnName = "giftwrapcredits";
                        table.Columns["kampanjrabatter"].ColumnName = "promotionalrebates";
                        table.Columns["Inkasserad moms"].ColumnName = "productsalestax";
                        table.Columns["försäljningsavgifter"].ColumnName = "sellingfees";
                        table.Columns["fba-avgifter"].ColumnName = "fbafees";
                        table.Columns["övriga transaktionsavgifter"].ColumnName = "othertransactionfees";
                        table.Columns["Övrigt"].ColumnName = "other";
                        table.Columns["totalt"].ColumnName = "total";
                        if (table.Columns.Contains("Skatt för marknadsplatsförmedlare"))
                        {
                            table.Columns["Skatt för marknadsplatsförmedlare"].ColumnName = "marketplacewithheldtax";
                        }
                    }
                    break;
                // The Polish withheld-tax header is in English and is renamed only when present.
                case "amazon.pl":
                    {
                        table.Columns["data/godzina"].ColumnName = "posteddatetime";
                        table.Columns["identyfikator rozliczenia"].ColumnName = "settlementid";

                        table.Columns["typ"].ColumnName = "type";
                        table.Columns["identyfikator zamówienia"].ColumnName = "orderid";
                        table.Columns["sku"].ColumnName = "sku";
                        table.Columns["opis"].ColumnName = "description";
                        table.Columns["ilość"].ColumnName = "quantity";
                        table.Columns["rynek"].ColumnName = "marketplace";

                        table.Columns["realizacja"].ColumnName = "fulfillment";
                        table.Columns["miejscowość zamówienia"].ColumnName = "ordercity";
                        table.Columns["stan zamówienia"].ColumnName = "orderstate";
                        table.Columns["przekaz pocztowy"].ColumnName = "orderpostal";
                        table.Columns["sprzedaż produktów"].ColumnName = "productsales";
                        table.Columns["noty kredytowe za wysyłkę"].ColumnName = "shippingcredits";
                        table.Columns["środki na pokrycie pakowania na prezent"].ColumnName = "giftwrapcredits";
                        table.Columns["rabaty promocyjne"].ColumnName = "promotionalrebates";
                        table.Columns["opłaty za sprzedaż"].ColumnName = "sellingfees";
                        table.Columns["opłaty za fba"].ColumnName = "fbafees";
                        table.Columns["inne opłaty transakcyjne"].ColumnName = "othertransactionfees";
                        table.Columns["inne"].ColumnName = "other";
                        table.Columns["suma"].ColumnName = "total";
                        table.Columns["pobrany podatek od sprzedaży"].ColumnName = "productsalestax";
                        if (table.Columns.Contains("Marketplace Facilitator Tax"))
                        {
                            table.Columns["Marketplace Facilitator Tax"].ColumnName = "marketplacewithheldtax";
                        }
                    }
                    break;
                // Both Japanese marketplace names share one mapping. The report is read with code
                // page 932 unless the file is detected as UTF-8.
                case "amazon.co.jp":
                case "amazon.jp":
                    {
                        table.Columns["日付/時間"].ColumnName = "posteddatetime";
                        table.Columns["決済番号"].ColumnName = "settlementid";
                        table.Columns["トランザクションの種類"].ColumnName = "type";
                        table.Columns["注文番号"].ColumnName = "orderid";
                        table.Columns["SKU"].ColumnName = "sku";
                        table.Columns["説明"].ColumnName = "description";
                        table.Columns["数量"].ColumnName = "quantity";
                        table.Columns["Amazon 出品サービス"].ColumnName = "marketplace";
                        table.Columns["フルフィルメント"].ColumnName = "fulfillment";
                        table.Columns["市町村"].ColumnName = "ordercity";
                        table.Columns["都道府県"].ColumnName = "orderstate";
                        table.Columns["郵便番号"].ColumnName = "orderpostal";
                        table.Columns["商品売上"].ColumnName = "productsales";
                        table.Columns["配送料"].ColumnName = "shippingcredits";
                        table.Columns["ギフト包装手数料"].ColumnName = "giftwrapcredits";
                        // Only the Japanese report fills the points column. For other marketplaces
                        // the column is absent from the table and is not part of the bulk copy.
                        table.Columns["Amazonポイントの費用"].ColumnName = "points";
                        table.Columns["プロモーション割引額"].ColumnName = "promotionalrebates";
                        table.Columns["手数料"].ColumnName = "sellingfees";
                        table.Columns["FBA 手数料"].ColumnName = "fbafees";
                        table.Columns["トランザクションに関するその他の手数料"].ColumnName = "othertransactionfees";
                        table.Columns["その他"].ColumnName = "other";
                        table.Columns["合計"].ColumnName = "total";
                        table.Columns["税金徴収型"].ColumnName = "taxcollectionmodel";
                        table.Columns["商品の売上税"].ColumnName = "productsalestax";
                        table.Columns["配送料の税金"].ColumnName = "shippingcreditstax";
                        table.Columns["ギフト包装クレジットの税金"].ColumnName = "giftwrapcreditstax";
                        table.Columns["プロモーション割引の税金"].ColumnName = "promotionalrebatestax";
                        if (table.Columns.Contains("源泉徴収税を伴うマーケットプレイス"))
                        {
                            table.Columns["源泉徴収税を伴うマーケットプレイス"].ColumnName = "marketplacewithheldtax";
                        }
                    }
                    break;
                    #endregion
            }
        }

        /// <summary>
        /// 手工利润统计
        /// </summary>
        /// <param name="SellerID">账号SellerID</param>
        /// <param name="UserID">用户ID</param>
        /// <param name="OrderStartDate">开始日期</param>
        /// <param name="OrderEndDate">结束日期</param>
        /// <param name="DateType">商品编码、OA账号</param>
        /// <returns>DataSet</returns>
        public DataSet ExecuteManualSKUProfitSummaryRequest(string SellerID, string UserID, DateTime OrderStartDate, DateTime OrderEndDate, string DateType, string settlementid, string productcode, string sellersku, string salesman)
        {
            // Runs the SKU profit procedure with positional arguments, so the order in the Exec
            // text must match the procedure's parameter list. The fourth argument is always null,
            // and the date range is passed exactly as given.
            var sp = new[]{
                new SqlParameter("@SellerID",SellerID),
                new SqlParameter("@UserID",UserID),
                new SqlParameter("@OrderStartDate",OrderStartDate),
                new SqlParameter("@OrderEndDate",OrderEndDate),
                new SqlParameter("@DateType",DateType),
                new SqlParameter("@settlementid",settlementid),
                new SqlParameter("@ProductCode",productcode),
                new SqlParameter("@SellerSKU",sellersku),
                new SqlParameter("@SalesMan",salesman),
            };
            StringBuilder strSql = new StringBuilder();
            // Positional order here: seller, start, end, null, user, date type, settlement,
            // product code, seller SKU and salesman. UserID comes fifth, not second.
            strSql.Append("Exec pro_AmazonManualSKUProfitStatistics @SellerID,@OrderStartDate,@OrderEndDate,null,@UserID,@DateType,@settlementid,@ProductCode,@SellerSKU,@SalesMan ");
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), strSql.ToString(), sp);
        }

        /// <summary>
        /// Runs the profit summary procedure with the same filters as the SKU version but without
        /// the product, SKU and salesman filters. It passes the end date without adding a day.
        /// </summary>
        public DataSet ExecuteManualProfitSummaryRequest(string SellerID, string UserID, DateTime OrderStartDate, DateTime OrderEndDate, string DateType,string settlementid)
        {
            var sp = new[]{
                new SqlParameter("@SellerID",SellerID),
                new SqlParameter("@UserID",UserID),
                new SqlParameter("@OrderStartDate",OrderStartDate),
                new SqlParameter("@OrderEndDate",OrderEndDate),
                new SqlParameter("@DateType",DateType),
                new SqlParameter("@settlementid",settlementid)
            };
            StringBuilder strSql = new StringBuilder();
            // The order here differs from the SKU procedure: UserID comes second, and there is no
            // null placeholder.
            strSql.Append("Exec [pro_AmazonManualProfitSummaryStatistics] @SellerID,@UserID,@OrderStartDate,@OrderEndDate,@DateType,@settlementid ");
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), strSql.ToString(), sp);
        }

        /// <summary>
        /// Returns the transaction lines of the selected sellers for a date range (DateType "1") or
        /// for one settlement (any other type). Shipping, gift wrap and promotional amounts include
        /// their taxes, and an FBA first-leg freight column is added when the account has a start
        /// time for it.
        /// </summary>
        public DataTable ExportManualDetails(DateTime dateFrom, DateTime dateTo, string SellerID, string DateType,string settlementid)
        {
            // One day is added to the end date because the filter uses an exclusive upper bound,
            // so transactions on dateTo itself are included.
            var sp = new[]{
                new SqlParameter("@SellerID",SellerID),
                new SqlParameter("@OrderStartDate",dateFrom),
                new SqlParameter("@OrderEndDate",dateTo.AddDays(1)),
                new SqlParameter("@settlementid",settlementid)
            };

            StringBuilder strSql = new StringBuilder();

            // A missing tax counts as zero, so shipping credits of 5.00 with tax 0.40 give 5.40,
            // and with no tax give 5.00. Only gift wrap also treats a missing base amount as zero.
            // The seller list is split on ',' and each piece's quotes are escaped.
            strSql.Append(@" 
	                        select c.SellerID,c.type,c.orderid,c.marketplace,c.description,c.fulfillment,c.posteddatetime,c.sku,c.quantity
	                        ,c.productsales,c.shippingcredits+ISNULL(c.shippingcreditstax,0) shippingcredits,isnull(c.giftwrapcredits,0)+ISNULL(c.giftwrapcreditstax,0) giftwrapcredits,c.promotionalrebates+ISNULL(c.promotionalrebatestax,0) promotionalrebates,c.salestaxcollected,c.sellingfees,c.fbafees
	                        ,c.othertransactionfees,c.other,c.total,c.productsalestax,c.marketplacewithheldtax,c.accounttype
                            into #SettlementData  
                            from Amazon_CustomTransaction as c 
                            where c.SellerID in ('" + string.Join("','", SellerID.Split(new[] { "','" }, StringSplitOptions.None).Select(s => s.Replace("'", "''"))) + "') " + (DateType == "1" ? "and c.posteddatetime >=@OrderStartDate and c.posteddatetime<@OrderEndDate" : "and c.settlementid=@settlementid") + " \n");

            // The account is looked up by comparing the whole @SellerID value, not by the IN list
            // above. The freight step therefore depends on one account matching that exact string.
            strSql.Append(" Declare @minCalTime datetime    \n");
            strSql.Append(" Declare @FBAFirstTransRate decimal(18,3)    \n");
            strSql.Append(" select @FBAFirstTransRate=FBAFirstTransRate,@minCalTime=FBAFirstTransInitTime from Amazon_Account where SellerID=@SellerID    \n");
            // With no FBAFirstTransInitTime on the account, the FBAFirstFreight column is never
            // added. Callers must therefore accept results both with and without it.
            strSql.Append(" if(@minCalTime is not null) begin    \n");
            strSql.Append(" alter table #SettlementData add FBAFirstFreight decimal(18,4) ");
            // Freight is the per-unit first-leg fee times the quantity on the line, so a fee of
            // 1.20 on a quantity of 3 gives 3.60. Only order lines, matched by the order-type word
            // in any of the listed languages, with a non-empty sku, fulfillment 'amazon' and a fee
            // source get a value. Other lines stay NULL.
            strSql.Append(@" update #SettlementData set FBAFirstFreight=c.FBAFirstShipFee*d.quantity from Amazon_OrderItems c
	                          inner join #SettlementData d on c.OrderID=d.orderid and c.SellerSKU=d.sku
	                          where d.type in('Order','Bestellung','Commande','Ordine','Pedido','注文') and sku!=''  and d.fulfillment='amazon'
	                          and c.FBAFirstShipFeeSourceID!='' ");
            strSql.Append(" end    \n");

            // The final select is the only result set, so Tables[0] below holds the exported
            // lines.
            strSql.Append("  select * from #SettlementData ");

            // The connection string is passed through ToDBConneactionDESDecrype, as in the other
            // instance methods, before the batch runs.
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), strSql.ToString(), sp).Tables[0];
        }
    }
}
