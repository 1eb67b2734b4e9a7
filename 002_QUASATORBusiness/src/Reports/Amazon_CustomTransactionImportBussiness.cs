/*
 * Reads, exports and removes custom transaction import records in the database named by the
 * token's encrypted connection string. The list query is built as a T-SQL batch that assembles a
 * dynamic statement in @ExecSql and runs it with exec. That batch returns a page of imports joined
 * to their account, plus a total count as a second result set. Export and removal act on the child
 * transaction rows through parameterised SQL keyed by RecordID, and removal also soft-deletes the
 * import row so the list stops showing it.
 */
using LumenWorks.Framework.IO.Csv;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using SqlSugar;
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
    /// 定制交易导入
    /// </summary>
    public class Amazon_CustomTransactionImportBussiness : BaseBussiness
    {
        /// <summary>
        /// Points the inherited token at the main database; each method decrypts
        /// tokenResponse.DBconnstr before it connects.
        /// </summary>
        public Amazon_CustomTransactionImportBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Takes the caller's token whole, so that token's DBconnstr selects the database.
        /// </summary>
        public Amazon_CustomTransactionImportBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

       
        /// <summary>
        /// 查询定制导入交易记录
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<Amazon_CustomTransactionImportResponse> GetAmazonCustomTransactionImportList(IDictionary<string, object> transferParams)
        {
            // transferParams must hold DataSort, SellerID, IsCount, PageSize and PageIndex. The
            // SellerID, IsCount and PageIndex values must be non-null, because ToString is called
            // on them directly.
            DataListResponse<Amazon_CustomTransactionImportResponse> ViewDataList = new DataListResponse<Amazon_CustomTransactionImportResponse>();

            BaseBLL<Amazon_CustomTransactionImportResponse> bll = new BaseBLL<Amazon_CustomTransactionImportResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            // {0} takes a TOP clause and {1} the column list. The quotes around 1 are doubled
            // because this text is pasted into a T-SQL string literal.
            string sqlSearch = "select {0} {1} from Amazon_CustomTransactionImport as R " +
                               "inner join  Amazon_Account as A on R.SellerID=A.SellerID " +
                               "where R.IsValid=''1'' ";

            string fatheSql = "R.*,A.MarketplaceName";
            // The sort is validated first, so a bad sort string throws ArgumentException before
            // any SQL is built.
            string cmdOrderBy = " order by " + BuildOrderBy(transferParams["DataSort"]);

            StringBuilder queryTotalRecord = new StringBuilder();

            queryTotalRecord.Append("set nocount on\n");
            queryTotalRecord.Append("declare @ExecSql varchar(max)\n");
            queryTotalRecord.Append("declare @ExecSpecialSql varchar(max)\n");
            queryTotalRecord.Append("set @ExecSql = ''  --初始化\n");
            queryTotalRecord.Append("set @ExecSpecialSql = ''  --初始化\n");

            if (!string.IsNullOrEmpty(transferParams["SellerID"].ToString()))
            {
                // Quotes are doubled twice because the value passes through two literals. A'B
                // becomes 'A''''B' here, 'A''B' inside @ExecSql, and A'B when exec runs.
                queryTotalRecord.Append(string.Format("set @ExecSpecialSql = @ExecSpecialSql + ' and R.SellerID in (''{0}'')'\n", transferParams["SellerID"].ToString().Replace("'", "''''")));
            }


            // In count mode @ExecSql holds one count query, and the count appended below adds a
            // second, so both result sets are single counts.
            if (transferParams["IsCount"].ToString().Trim() == "1")
            {
                queryTotalRecord.Append("set @ExecSql = '" + string.Format(sqlSearch, "", "count(*)") + "' + @ExecSpecialSql\n");
            }
            else
            {
                int pageSize;
                // A null or non-numeric PageSize or PageIndex leaves that value at 0.
                int.TryParse(transferParams["PageSize"]?.ToString(), out pageSize);
                int pageIndex;
                int.TryParse(transferParams["PageIndex"]?.ToString(), out pageIndex);

                queryTotalRecord.Append("set @ExecSql = '" + string.Format(sqlSearch, "top ' + str(" + pageSize + ") + '", fatheSql) + "'\n");

                // Page 1 needs no skip; later pages exclude the IDs of all earlier pages.
                if (transferParams["PageIndex"].ToString().Trim() == "1")
                {
                    queryTotalRecord.Append("set @ExecSql = @ExecSql + @ExecSpecialSql + '" + cmdOrderBy + "'\n");
                }
                else
                {
                    // For PageIndex 3 and PageSize 20, the inner query selects the first 40 IDs
                    // under the same filter and order, and the outer TOP 20 takes the rows that
                    // follow them.
                    queryTotalRecord.Append("set @ExecSql = @ExecSql + ' and R.ID not in (" + string.Format(sqlSearch, "top ' + str((" + pageIndex + " - 1) *" + pageSize + ") + '", "ID") + "' + @ExecSpecialSql + '" + cmdOrderBy + ")' + @ExecSpecialSql + '" + cmdOrderBy + "'\n");
                }
            }


            #region
            // This is always appended, so the batch yields a second result set that carries the
            // total row count for the filter.
            queryTotalRecord.Append("set @ExecSql = @ExecSql + ' " + string.Format(sqlSearch, "", "count(*)") + "' + @ExecSpecialSql\n");
            #endregion
            queryTotalRecord.Append("exec(@ExecSql)\n");

            try
            {
                DataSet ds = bll.GetDataSetAll(queryTotalRecord.ToString());

                // The count column has no name and is read as column1 from the second table.
                ViewDataList.Total = (int)ds.Tables[1].Rows[0]["column1"];

                ViewDataList.List = ds.Tables[0].ToDataList<Amazon_CustomTransactionImportResponse>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ViewDataList;

        }

        /// <summary>
        /// Accepts a comma-separated list of parts. Each part is one column name made of word
        /// characters, dots or brackets, optionally followed by asc or desc in any case. The list
        /// is rebuilt with single spaces, so "R.ID  DESC, A.MarketplaceName" becomes "R.ID
        /// DESC,A.MarketplaceName". A null, empty or blank part throws, so a sort must always be
        /// supplied.
        /// </summary>
        private static string BuildOrderBy(object dataSort)
        {
            string sort = dataSort?.ToString() ?? "";
            List<string> items = new List<string>();
            foreach (string part in sort.Split(','))
            {
                string[] tokens = part.Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // Quotes, semicolons and parentheses fail these patterns, which matters because
                // the result is spliced into a T-SQL string literal.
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

        /// <summary>
        /// Returns the stored transaction rows of one import, matched on PRecordID, with RecordID
        /// passed as a parameter.
        /// </summary>
        public DataTable GetAmazonCustomTransactionExport(string RecordID)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(@"  SELECT [SellerID]
                              ,[posteddatetime]
                              ,[settlementid]
                              ,[type]
                              ,[orderid]
                              ,[sku]
                              ,[description]
                              ,[quantity]
                              ,[marketplace]
                              ,[fulfillment]
                              ,[ordercity]
                              ,[orderstate]
                              ,[orderpostal]
                              ,[productsales]
                              ,[shippingcredits]
                              ,[giftwrapcredits]
                              ,points
                              ,[promotionalrebates]
                              ,[salestaxcollected]
                              ,MarketplaceFacilitatorTax
                              ,[sellingfees]
                              ,[fbafees]
                              ,[othertransactionfees]
                              ,[other]
                              ,[total]
                              ,[InputDate]
                              ,[InputUserID]
                               ");
            sbSql.Append(" from [Amazon_CustomTransaction] where PRecordID=@RecordID ");

            SugarParameter[] cmdParams = new SugarParameter[]{
                    new SugarParameter("@RecordID", RecordID),
            };
            BaseBLL<AmazonReceivableReportReponse> bll = new BaseBLL<AmazonReceivableReportReponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            return bll.QueryDataTable(sbSql.ToString(), cmdParams);

        }

        /// <summary>
        /// Deletes the import's transaction rows and sets the import's IsValid to '0' in one batch.
        /// The list query filters on IsValid = '1', so it no longer returns that import.
        /// </summary>
        public bool DeleteAmazonCustomTransactionExport(string RecordID, string UserID)
        {
            BaseBLL<DataTable> bll = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" delete from Amazon_CustomTransaction where PRecordID=@RecordID ");
            sbSql.Append("update Amazon_CustomTransactionImport set IsValid='0',UpdateUserID=@UserID,UpdateTime=getdate() ");
            sbSql.Append(" where RecordID=@RecordID");

            SugarParameter[] cmdParams = new SugarParameter[]{
                    new SugarParameter("@RecordID", RecordID),
                    new SugarParameter("@UserID", UserID),

            };
            // Returns true only when the reported affected-row count is positive.
            if (bll.ExecuteNonQuery(sbSql.ToString(), cmdParams) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }


        }
        /// <summary>
        /// Runs the same delete and soft-delete batch as DeleteAmazonCustomTransactionExport and
        /// reports success the same way.
        /// </summary>
        public bool Delete(string RecordID, string UserID)
        {
            BaseBLL<DataTable> bll = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append(" delete from Amazon_CustomTransaction where PRecordID=@RecordID ");
            sbSql.Append("update Amazon_CustomTransactionImport set IsValid='0',UpdateUserID=@UserID,UpdateTime=getdate() ");
            sbSql.Append(" where RecordID=@RecordID");

            SugarParameter[] cmdParams = new SugarParameter[]{
                    new SugarParameter("@RecordID", RecordID),
                    new SugarParameter("@UserID", UserID),

            };
            if (bll.ExecuteNonQuery(sbSql.ToString(), cmdParams) > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
