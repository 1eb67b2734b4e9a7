/*
 * Reads one seller's Amazon data for one ASIN over a date range and returns report rows for two
 * statistics: sales rank and daily sold quantity. Each method builds a parameterised SQL text,
 * runs it through UserDbHelperSQL against the connection string held in tokenResponse, and maps
 * the first result table into response objects with ExtendMethod.ToDataList. The constructor
 * chosen decides which connection string is used, so it must run before either query.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using QUASATOR.Common;
using System.Data;
using QUASATOR.DAL;
using System.Data.SqlClient;
using QUASATOR.Model.Reports.Response;

namespace QUASATOR.Business.Reports
{
    /// <summary>
    /// Amazon榜单报表
    /// </summary>
   public class AmazonSalesRanksBussiness:BaseBussiness
    {


       /// <summary>
       /// Keeps the base class's tokenResponse and points its connection string at
       /// BaseBussiness.MainDBConn.
       /// </summary>
       public AmazonSalesRanksBussiness()
        {
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

       /// <summary>
       /// Replaces tokenResponse with the caller's token, so queries use that token's DBconnstr.
       /// </summary>
       public AmazonSalesRanksBussiness(Model.Response.TokenResponse token)
        {
            this.tokenResponse = token;
        }

       /// <summary>
       /// 销售排名统计
       /// </summary>
       /// <param name="SellerID"></param>
       /// <param name="MarketPlaceName"></param>
       /// <param name="ASIN"></param>
       /// <param name="StartTime"></param>
       /// <param name="EndTime"></param>
       /// <returns></returns>
       public List<GetAmazonSalesRankStatisticResponse> GetAmazonSalesRankStatistic(string SellerID, string MarketPlaceName, string ASIN, DateTime StartTime, DateTime EndTime)
        {
            StringBuilder sbSqlQuery = new StringBuilder();
            // ROW_NUMBER numbers the snapshots within each day and category, newest InputDateTime
            // first. If a category was captured at 08:00 and 20:00 on one day, the 20:00 row gets
            // rk=1.
            sbSqlQuery.Append(@" select * from(select a.Asin,a.Rank,a.RankCategory,isnull(a.RankCategoryName,a.RankCategory) RankCategoryName,a.InputDate,ROW_NUMBER() over(partition by a.inputdate,a.RankCategory,isnull(a.RankCategoryName,a.RankCategory) order by a.inputdatetime desc) rk from Amazon_ListingSalesRank a ");
            sbSqlQuery.Append(" where a.SellerID=@SellerID and a.Asin=@Asin ");
            sbSqlQuery.Append(" and a.InputDateTime between @StartTime and @EndTime ");
            // Keeping rk=1 leaves one rank per day per category: the last one captured that day.
            sbSqlQuery.Append(" ) a where a.rk=1 ");

            SqlParameter[] paras = new SqlParameter[]
                {
                    new SqlParameter("@SellerID",SqlDbType.VarChar,50),
                    new SqlParameter("@Asin",SqlDbType.VarChar,20), 
                    new SqlParameter("@StartTime",SqlDbType.DateTime),
                    new SqlParameter("@EndTime",SqlDbType.DateTime)
                };
            paras[0].Value = SellerID;
            paras[1].Value = ASIN;
            paras[2].Value = StartTime;
            // BETWEEN includes both ends, so adding one day takes in the whole of EndTime's day,
            // up to midnight of the next day.
            paras[3].Value = EndTime.AddDays(1);

            // The stored connection string is passed through
            // DefaultFunction.ToDBConneactionDESDecrype before each query.
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sbSqlQuery.ToString(), paras).Tables[0];

           //1.先按最后一次抓取时间，排名大小倒序

            dt.DefaultView.Sort = " InputDate desc,Rank desc";
            dt = dt.DefaultView.ToTable();
            // Copies each sorted row's values into an empty table that has the same columns, and
            // that table is what gets mapped.
            DataTable dtN = dt.Clone();

            foreach (DataRow dr in dt.Rows)
            {
                dtN.Rows.Add(dr.ItemArray);
            }

            return ExtendMethod.ToDataList<GetAmazonSalesRankStatisticResponse>(dtN);
        }

       /// <summary>
       /// 日均销量统计
       /// </summary>
       /// <param name="SellerID"></param>
       /// <param name="ASIN"></param>
       /// <param name="StartTime"></param>
       /// <param name="EndTime"></param>
       /// <returns></returns>
       public List<GetAmazonDailyMeanSalesStatisticResponse> GetAmazonDailyMeanSalesStatistic(string SellerID, string ASIN, DateTime StartTime, DateTime EndTime)
        {
            StringBuilder sbsqlQuery = new StringBuilder();

            // Builds a #Time calendar with one yyyy-mm-dd string per day (style 23). The days are
            // taken from spt_values numbers 0 to the day difference. StartTime on the 1st and
            // EndTime on the 3rd give numbers 0..2, so three dates. The table is dropped first in
            // case it is left over in the same session.
            string sqlTime = @"  if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#Time'))
	                        drop table  #Time
                            select CONVERT(varchar(100),dateadd(DAY,number,@StartTime),23) as dt into #Time
                             from master.dbo.spt_values  where type ='P'
                            and number <=DATEDIFF(DAY, @StartTime, @EndTime) ";
            sbsqlQuery.Append(sqlTime + " \n");
            // The left join from the calendar keeps days that have no orders, with SoldQty 0 and
            // the requested ASIN filled in.
            sbsqlQuery.Append(" select t.dt as PurchaseDate, isnull(tmp.Asin,@Asin) Asin,isnull(tmp.SoldQty,0) SoldQty  from #Time t left join (");
            sbsqlQuery.Append(" select a.Asin,Sum(a.OrderedQuantity) as SoldQty,CONVERT(varchar(100), O.PurchaseDate, 23) as PurchaseDate \n");
            sbsqlQuery.Append(" from Amazon_OrderItems  a \n");
            sbsqlQuery.Append(" inner join Amazon_Orders as o on a.OrderID=o.OrderId  \n");
            // Counts only AFN orders that are not cancelled. Quantities are summed per ASIN per
            // purchase date string, so they can join on #Time.dt.
            sbsqlQuery.Append(" where o.SellerID=@SellerID and a.Asin=@Asin and o.FulfillmentChannel='AFN' and o.PurchaseDate between @StartTime and @EndTime and o.OrderStatus<>'Canceled'  \n");
            sbsqlQuery.Append(" group by a.ASIN , CONVERT(varchar(100), o.PurchaseDate, 23) \n");
            sbsqlQuery.Append(" ) as tmp on tmp.PurchaseDate =t.dt \n");
            sbsqlQuery.Append(" order by t.dt \n");

            SqlParameter[] paras = new SqlParameter[]
                {
                    new SqlParameter("@SellerID",SqlDbType.VarChar,50),
                    new SqlParameter("@Asin",SqlDbType.VarChar,20),
                    new SqlParameter("@StartTime",SqlDbType.DateTime),
                    new SqlParameter("@EndTime",SqlDbType.DateTime)
                };
            paras[0].Value = SellerID;
            paras[1].Value = ASIN;
            paras[2].Value = StartTime;
            // EndTime is cut to midnight. The calendar runs through EndTime's date, while the
            // order filter stops at the midnight that starts that day.
            paras[3].Value = EndTime.Date;

            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sbsqlQuery.ToString(), paras).Tables[0];

            return ExtendMethod.ToDataList<GetAmazonDailyMeanSalesStatisticResponse>(dt);
        }
           
    }
}
