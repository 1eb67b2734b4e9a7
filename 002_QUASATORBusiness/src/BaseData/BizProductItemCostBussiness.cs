/*
 * Queries the BizProductItemCost table either as one page plus a total count or as a full table
 * for export. Both methods read the same optional filters from a parameter dictionary and bind
 * their values as SQL parameters. Only a whitelisted sort expression is spliced into the SQL text.
 * The connection string comes from the token passed to the constructor, or from the main
 * connection when none is given. It goes through DefaultFunction.ToDBConneactionDESDecrype before
 * each query.
 */
using LumenWorks.Framework.IO.Csv;
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;


namespace QUASATOR.Business.BaseData
{
    public class BizProductItemCostBussiness : BaseBussiness
    {
        /// <summary>
        /// Without a token, the queries run against the main database connection.
        /// </summary>
        public BizProductItemCostBussiness()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }
        /// <summary>
        /// Uses the caller's token, whose DBconnstr selects the database for every query here.
        /// </summary>
        public BizProductItemCostBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }


        /// <summary>
        /// 查询返利单成本价格列表
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<BizProductItemCostResponse> GetBizProductItemCostList(IDictionary<string, object> transferParams)
        {
            BaseBLL<BizProductItemCostResponse> bzl = new BaseBLL<BizProductItemCostResponse>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);
            DataListResponse<BizProductItemCostResponse> dataListResponse = new DataListResponse<BizProductItemCostResponse>();

            string sqlFrom = " BizProductItemCost  as a  ";
            string sqlSelect = " a.* ";
            // DataSort, PageIndex and PageSize must be present, because a missing key makes the
            // dictionary indexer throw; the page values must also be boxed ints for the casts
            // below.
            string profileSort = transferParams["DataSort"].ToString();
            // The sort text goes into the SQL unparameterized, so it is limited to word
            // characters, whitespace, dots, commas and square brackets; anything else, such as a
            // quote or semicolon, falls back to ordering by ProductCode.
            if (!Regex.IsMatch(profileSort, @"^[\w\s\.,\[\]]+$"))
            {
                profileSort = "ProductCode";
            }



            int WhereIndex = (int)transferParams["PageIndex"];
            int WherePageSize = (int)transferParams["PageSize"];
            // PageIndex is 1-based; values below 1 are treated as page 1, and the index is then
            // made zero-based.
            WhereIndex = WhereIndex < 1 ? 1 : WhereIndex;
            WhereIndex--;

            // These are inclusive row_number bounds: PageIndex 3 and PageSize 20 give index 2, so
            // lower is 41 and upper is 60.
            int lower = WhereIndex * WherePageSize + 1;
            int upper = WhereIndex * WherePageSize + WherePageSize;
            var sugarParameters = new List<SugarParameter>();
            sugarParameters.Add(new SugarParameter("@lower", lower));
            sugarParameters.Add(new SugarParameter("@upper", upper));

            try
            {
                StringBuilder sqlWhere = new StringBuilder();
                sqlWhere.Append($@" 1=1 ");

                // An empty string counts as no filter; the trimmed product code is matched
                // anywhere inside ProductCode.
                if (transferParams.ContainsKey("ProductCode") && transferParams["ProductCode"].ToString() != "")
                {
                    sqlWhere.Append(@" and a.ProductCode like @ProductCode ");
                    sugarParameters.Add(new SugarParameter("@ProductCode", "%" + transferParams["ProductCode"].ToString().Trim() + "%"));
                }
                // DateTime.Parse throws on unreadable date text, and that exception reaches the
                // caller.
                if (transferParams.ContainsKey("InputDateFrom") && transferParams["InputDateFrom"].ToString() != "")
                {
                    sqlWhere.Append(@" and a.InputDateTime>=@InputDateFrom ");
                    // Dates are cut to the day. The upper bound on InputDateTime is midnight after
                    // the end date, so records later on that day are included.
                    sugarParameters.Add( new SugarParameter("@InputDateFrom" , DateTime.Parse(transferParams["InputDateFrom"].ToString().Trim()).ToString("yyyy-MM-dd"))) ;
                }

                if (transferParams.ContainsKey("InputDateTo") && transferParams["InputDateTo"].ToString() != "")
                {
                    sqlWhere.Append($" and a.InputDateTime<@InputDateTo ");
                    sugarParameters.Add( new SugarParameter("@InputDateTo" , DateTime.Parse(transferParams["InputDateTo"].ToString().Trim()).AddDays(1).ToString("yyyy-MM-dd")));
                }

                // Report dates are also cut to the day, but both report bounds are inclusive and
                // no extra day is added.
                if (transferParams.ContainsKey("ReportStartDate") && transferParams["ReportStartDate"].ToString() != "")
                {
                    sqlWhere.Append($" and a.ReportStartDate>=@ReportStartDate ");
                    sugarParameters.Add( new SugarParameter("@ReportStartDate" , DateTime.Parse(transferParams["ReportStartDate"].ToString().Trim()).ToString("yyyy-MM-dd")));
                }

                // This end-date filter is applied to ReportStartDate, so it keeps records whose
                // report period begins on or before that day.
                if (transferParams.ContainsKey("ReportEndDate") && transferParams["ReportEndDate"].ToString() != "")
                {
                    sqlWhere.Append($" and a.ReportStartDate<=@ReportEndDate ");
                    sugarParameters.Add( new SugarParameter("@ReportEndDate" , DateTime.Parse(transferParams["ReportEndDate"].ToString().Trim()).ToString("yyyy-MM-dd")));
                }

                // The filtered rows are numbered in sort order inside a derived table, and only
                // those between @lower and @upper are kept; among rows that tie on the sort key,
                // the order is left to the database.
                string strSql = $@"select * from (
            select row_number() over( order by {profileSort}) as num,temp1.* from (
{$"select {sqlSelect} from {sqlFrom} where {sqlWhere} "}
) as temp1) as temp2 where temp2.num between @lower and @upper;
";
                // A second statement in the same batch counts all matching rows with the same
                // WHERE text and parameters, which produces the second result table.
                strSql += $"\n select count(*) from {sqlFrom} where {sqlWhere} ";

                var dataSet = bzl.GetDataSetAll(strSql, sugarParameters.ToArray());

                // Tables[1] holds the single count value, cast to int; Tables[0] holds the page
                // rows, including the extra num column.
                dataListResponse.Total = (int)dataSet.Tables[1].Rows[0][0];
                dataListResponse.List = dataSet.Tables[0].ToDataList<BizProductItemCostResponse>();
            }
            catch (Exception)
            {
                throw;

            }
            return dataListResponse;
        }

        /// <summary>
        /// 导出返利单成本价格列表
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataTable ExportBizProductItemCostList(IDictionary<string, object> transferParams)
        {
            BaseBLL<DataTable> bzl = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);
            DataListResponse<BizProductItemCostResponse> dataListResponse = new DataListResponse<BizProductItemCostResponse>();

            string sqlFrom = " BizProductItemCost  as a  ";
            // Only these seven columns are exported, in this order, after the num column added by
            // the row numbering.
            string sqlSelect = " a.ProductCode,a.BuyPrice,a.PurchasePriceRMB,a.OtherCost,a.ReportStartDate,a.ReportEndDate,a.InputDateTime";
            sqlSelect = sqlSelect.Replace("'", "''");
            // This uses the same sort whitelist and ProductCode fallback as the paged query.
            string profileSort = transferParams["DataSort"].ToString();
            if (!Regex.IsMatch(profileSort, @"^[\w\s\.,\[\]]+$"))
            {
                profileSort = "ProductCode";
            }

            try
            {
                // The filters mirror the paged query exactly, but no page bounds are bound.
                List<SugarParameter> sugarParameters = new List<SugarParameter>();

                StringBuilder sqlWhere = new StringBuilder();
                sqlWhere.Append($@" 1=1 ");

                if (transferParams.ContainsKey("ProductCode") && transferParams["ProductCode"].ToString() != "")
                {
                    sqlWhere.Append(@" and a.ProductCode like @ProductCode ");
                    sugarParameters.Add(new SugarParameter("@ProductCode", "%" + transferParams["ProductCode"].ToString().Trim() + "%"));
                }
                if (transferParams.ContainsKey("InputDateFrom") && transferParams["InputDateFrom"].ToString() != "")
                {
                    sqlWhere.Append(@" and a.InputDateTime>=@InputDateFrom ");
                    sugarParameters.Add(new SugarParameter("@InputDateFrom", DateTime.Parse(transferParams["InputDateFrom"].ToString().Trim()).ToString("yyyy-MM-dd")));
                }

                if (transferParams.ContainsKey("InputDateTo") && transferParams["InputDateTo"].ToString() != "")
                {
                    sqlWhere.Append($" and a.InputDateTime<@InputDateTo ");
                    sugarParameters.Add(new SugarParameter("@InputDateTo", DateTime.Parse(transferParams["InputDateTo"].ToString().Trim()).AddDays(1).ToString("yyyy-MM-dd")));
                }

                if (transferParams.ContainsKey("ReportStartDate") && transferParams["ReportStartDate"].ToString() != "")
                {
                    sqlWhere.Append($" and a.ReportStartDate>=@ReportStartDate ");
                    sugarParameters.Add(new SugarParameter("@ReportStartDate", DateTime.Parse(transferParams["ReportStartDate"].ToString().Trim()).ToString("yyyy-MM-dd")));
                }

                if (transferParams.ContainsKey("ReportEndDate") && transferParams["ReportEndDate"].ToString() != "")
                {
                    sqlWhere.Append($" and a.ReportStartDate<=@ReportEndDate ");
                    sugarParameters.Add(new SugarParameter("@ReportEndDate", DateTime.Parse(transferParams["ReportEndDate"].ToString().Trim()).ToString("yyyy-MM-dd")));
                }

                // With no between clause, every matching row is returned; row_number still orders
                // the rows by the sort expression and puts num first.
                string strSql = $@"select * from (
            select row_number() over( order by {profileSort}) as num,temp1.* from (
{$"select {sqlSelect} from {sqlFrom} where {sqlWhere} "}
) as temp1) as temp2 
";
                // Only one result table is produced here, since no count statement is appended.
                return bzl.GetDataSetAll(strSql, sugarParameters.ToArray()).Tables[0];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
