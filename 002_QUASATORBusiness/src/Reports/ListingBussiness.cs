/*
 * Builds and runs one SQL batch that returns a page of per-ASIN, per-seller business report totals
 * along with the total row count. GetBusinessReportPage reads paging, sort and filter values from
 * the parameter dictionary and turns them into WHERE fragments. It then chains three statements in
 * a fixed order: fill a temp table of ad metrics, count the groups, and select the numbered page.
 * ToOrderByList checks the sort text before it is placed in ORDER BY. The connection string comes
 * from tokenResponse, which the constructors set, and is decrypted on each call.
 */
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using QUASATOR.Common;

namespace QUASATOR.Business.Reports
{
    /// <summary>
    /// Listing
    /// </summary>
    public class ListingBussiness : BaseBussiness
    {
        public ListingBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        public ListingBussiness(TokenResponse token)  //构造函数
        {
            // The DBconnstr of this token is what GetBusinessReportPage decrypts and connects
            // with.
            tokenResponse = token;
        }

        /// <summary>
        /// PageIndex, PageSize, DataSort, SellerID, ReportDateStart, ReportDateEnd, Asin and Title
        /// are read with the indexer, so they must be present, and both dates must parse; only
        /// Lister is optional.
        /// </summary>
        public DataListResponse<QueryBusinessReportResponse> GetBusinessReportPage(IDictionary<string, string> transferParams)
        {
            DataListResponse<QueryBusinessReportResponse> datalist = new DataListResponse<QueryBusinessReportResponse>();
            BaseBLL<QueryBusinessReportResponse> methodBLL = new BaseBLL<QueryBusinessReportResponse>(QUASATOR.Common.DefaultFunction
                .ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            int pageIndex = Convert.ToInt32(transferParams["PageIndex"]);
            int pageSize = Convert.ToInt32(transferParams["PageSize"]);

            // A page index below 1 becomes 1 and is then made zero-based. For example, PageIndex 3
            // with PageSize 20 gives 2, so PageStart is 41 and PageEnd is 60, both inclusive under
            // BETWEEN.
            pageIndex = pageIndex < 1 ? 1 : pageIndex;
            pageIndex = pageIndex - 1;

            int PageStart = pageIndex * pageSize + 1;
            int PageEnd = pageIndex * pageSize + pageSize;
            var DataSort = ToOrderByList(transferParams["DataSort"]);

            // The drop lets the batch run again on a connection where the temp table still exists.
            // {0} receives WhereSQL with "ab." stripped, because the view is queried without that
            // alias.
            string TempTableSQL = @"
IF exists(select * from tempdb.dbo.sysobjects where id=object_id('tempdb..#tempAmazon_AdProductExpression'))
begin
drop table #tempAmazon_AdProductExpression
end
select [SellerID],[ReportDate],[ASIN],Rcount,Clicks,impressions,cost,attributedConversions1d,attributedSales1d into #tempAmazon_AdProductExpression from V_Amazon_AdProductExpression where ISNULL(asin,'')<>'' and  {0} ";


            // Rows are grouped per ASIN and SellerID. Each ratio is a percentage scaled by 100 and
            // is 0 when its denominator is 0. Ad columns come from the temp table through a left
            // join, so report rows with no ad data still appear. {0} takes WhereSQL and {1} takes
            // WhereSQL2.
            string ExeSQL = @"select cc.*,isnull(abrr.Remark,'') Remark from(select aa.ASIN,aa.SellerID,MAX(aa.Title) Title,MAX(aa.ParentASIN) ParentASIN,Sum(isnull(aa.Sessions,0)) Sessions,
Sum(isnull(aa.clicks,0)) clicks, 
Sum(isnull(aa.impressions,0)) impressions,
case when Sum(isnull(aa.impressions,0))>0 then Sum(isnull(aa.clicks,0))*100.00/Sum(isnull(aa.impressions,0))
else 0 end CTR,
     
case when Sum(isnull(aa.TotalSession,0))>0 then Sum(isnull(aa.Sessions,0))*100.00/Sum(isnull(aa.TotalSession,0))
else 0 end Session_Percentage,

Sum(isnull(aa.Page_Views,0)) Page_Views, 

case when Sum(isnull(aa.TotalPageViews,0))>0 then Sum(isnull(aa.Page_Views,0))*100.00/Sum(isnull(aa.TotalPageViews,0))
else 0 end Page_Views_Percentage,

SUM(isnull(aa.Buy_Box_Percentage,0))/Count(*) Buy_Box_Percentage,--购买按钮获得率
SUM(ISNULL(aa.Units_Ordered,0)) Units_Ordered,
SUM(ISNULL(aa.attributedConversions1d,0)) attributedConversions1d,
SUM(ISNULL(aa.Units_Ordered,0))-SUM(ISNULL(aa.attributedConversions1d,0)) physicCount,--自然订单数

case when Sum(isnull(aa.Sessions,0))>0 then SUM(ISNULL(aa.Units_Ordered,0))*100.00/Sum(isnull(aa.Sessions,0))
else 0 end Unit_Session_Percentage,--订单商品数量转化率

case when Sum(isnull(aa.clicks,0))>0 then SUM(ISNULL(aa.attributedConversions1d,0))*100.00/Sum(isnull(aa.clicks,0))
else 0 end CPC_Clicks_Percentage,--CPC订单商品数量转化率

case when Sum(isnull(aa.Sessions,0))<>0 then 
((SUM(ISNULL(aa.Units_Ordered,0))-SUM(ISNULL(aa.attributedConversions1d,0)))*100.00)/Sum(isnull(aa.Sessions,0))
else 0 end Physic_Session_Percentage,     --自然订单商品转化率（总订单数-CPC订单数/买家浏览次数）

SUM(ISNULL(aa.Ordered_Product_Sales,0)) Ordered_Product_Sales,--总销售额
SUM(ISNULL(aa.attributedSales1d,0)) attributedSales1d,--cpc销售额
SUM(ISNULL(aa.Ordered_Product_Sales,0))-SUM(ISNULL(aa.attributedSales1d,0)) PhysicSales, --自然销售额

case when Sum(isnull(aa.Ordered_Product_Sales,0))<>0 then SUM(ISNULL(aa.attributedSales1d,0))*100.00/Sum(isnull(aa.Ordered_Product_Sales,0))
else 0 end CPC_Sales_Percentage,--CPC销售额占比

SUM(ISNULL(aa.cost,0)) cost,--cpc花费

case when Sum(isnull(aa.attributedSales1d,0))<>0 then SUM(ISNULL(aa.cost,0))*100.00/Sum(isnull(aa.attributedSales1d,0))
else 0 end CPCAcos,--Acos

case when Sum(isnull(aa.Ordered_Product_Sales,0))<>0 then SUM(ISNULL(aa.cost,0))*100.00/Sum(isnull(aa.Ordered_Product_Sales,0))
else 0 end CPC_Cost_Percentage,--CPC花费占总销售

SUM(ISNULL(aa.Total_Order_Items,0)) Total_Order_Items,--订单商品种类数量
(select top 1 SmallImageUrl from Amazon_Listing where asin1=aa.asin and SellerID=aa.SellerID and isnull(SmallImageUrl,'')<>'') SmallImageUrl,
Lister = (STUFF((SELECT  ',' +AL.Lister FROM Amazon_Listing AL WHERE AL.SellerID=aa.SellerID AND AL.Asin1=aa.asin FOR xml path('')),1,1,'')),max(aa.ReportDate) ReportDate
from(
select ab.ASIN,ab.Buy_Box_Percentage,ab.Ordered_Product_Sales,ab.Page_Views,ab.ParentASIN,ab.ReportDate,ab.SellerID,ab.Sessions,
ab.Title,ab.Total_Order_Items,ab.TotalPageViews,ab.TotalSession,ab.Units_Ordered,vae.attributedConversions1d,vae.attributedSales1d, 
vae.clicks,vae.cost,vae.impressions
from dbo.Amazon_BusinessReport ab with(nolock) left join #tempAmazon_AdProductExpression vae with(nolock) on ab.sellerid=vae.sellerid and ab.ReportDate=vae.ReportDate and ab.ASIN=vae.ASIN 
where {0} {1}
) aa group by aa.ASIN,aa.SellerID
) as cc
left join Amazon_BusinessReport_Remark abrr on abrr.SellerID=cc.SellerID and abrr.ASIN=cc.ASIN

";

            // The count uses the same filters and the same ASIN/SellerID grouping as the page
            // query, so Total equals the number of grouped rows.
            string CountSQL = @"select count(*) from(select  ASIN,SellerID from Amazon_BusinessReport ab where {0} {1} group by ASIN,SellerID) amm";

            StringBuilder WhereSQL = new StringBuilder();
            // WhereSQL2 filters only the report rows, while WhereSQL is also used to fill the temp
            // table.
            StringBuilder WhereSQL2 = new StringBuilder();
            // The "1=1" start lets every later filter begin with " and".
            WhereSQL.Append(" 1=1  ");


            if (!string.IsNullOrEmpty(transferParams["SellerID"]))
            {
                // Doubling single quotes keeps the value inside its SQL string literal.
                WhereSQL.Append(" and ab.SellerID='" + transferParams["SellerID"].ToString().Replace("'", "''") + "'");
            }
            // A date equal to 0001-01-01 means no bound, and that filter is skipped.
            if (DateTime.Parse(transferParams["ReportDateStart"]) > DateTime.Parse("0001-01-01"))
            {
                WhereSQL.Append(" and ab.ReportDate>='" + Convert.ToDateTime(transferParams["ReportDateStart"]).ToString("yyyy-MM-dd") + "'");
            }
            if (DateTime.Parse(transferParams["ReportDateEnd"]) > DateTime.Parse("0001-01-01"))
            {
                WhereSQL.Append(" and ab.ReportDate<='" + Convert.ToDateTime(transferParams["ReportDateEnd"]).ToString("yyyy-MM-dd") + "'");
            }
            if (!string.IsNullOrEmpty(transferParams["Asin"]))
            {
                // A match on either the child ASIN or the parent ASIN keeps the row.
                WhereSQL2.Append(" and (ab.Asin='" + transferParams["Asin"].Replace("'", "''") + "' or ab.parentasin='" + transferParams["Asin"].Replace("'", "''") + "')");
            }
            if (!string.IsNullOrEmpty(transferParams["Title"]))
            {
                WhereSQL2.Append(" and ab.Title like '%" + transferParams["Title"].ToString().Replace("'", "''") + "%'");
            }
            if (transferParams.ContainsKey("Lister"))
            {
                if (!string.IsNullOrEmpty(transferParams["Lister"]))
                {
                    // This rebuilds the comma-joined Lister list that the page query outputs, then
                    // substring-matches the requested value against it.
                    WhereSQL2.Append(" and (STUFF((SELECT  ',' +AL.Lister FROM Amazon_Listing AL WHERE AL.SellerID=ab.SellerID AND AL.Asin1=ab.asin FOR xml path('')),1,1,'')) like '%" + transferParams["Lister"].ToString().Replace("'", "''") + "%'");
                }
            }


            // Rows are numbered by the caller's sort, with ASIN desc added as a tiebreaker so
            // paging stays stable when sort values are equal.
            ExeSQL = string.Format(@"select * from (
            select row_number() over( order by {0},ASIN desc) as num,temp1.* from ( {1}) as temp1) as temp2 where temp2.num between {2} and {3} ", DataSort, string.Format(ExeSQL, WhereSQL.ToString(), WhereSQL2.ToString()), PageStart, PageEnd);

            try
            {
                // The count goes first so that result table 0 holds the total and table 1 holds
                // the page.
                ExeSQL = string.Format("{0};{1}", string.Format(CountSQL, WhereSQL.ToString(), WhereSQL2.ToString()), ExeSQL);
                // The "ab." removal applies only to the temp table script, which is placed ahead
                // of everything else because the later queries read the temp table.
                ExeSQL = string.Format(TempTableSQL, WhereSQL.ToString()).Replace("ab.", "") + ExeSQL;
                DataSet ds = methodBLL.GetDataSetAll(ExeSQL);


                // The count has no alias, so it is read by the generated column name and cast from
                // the int that count(*) returns.
                datalist.Total = (int)ds.Tables[0].Rows[0]["column1"];
                datalist.List = ds.Tables[1].ToDataList<QueryBusinessReportResponse>();
                return datalist;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Each sort term must be an identifier or a bracketed name, optionally dotted, followed by
        /// an optional asc or desc. For example, "cc.[Sessions] asc" matches, but "CTR desc x" does
        /// not.
        /// </summary>
        private static readonly Regex SortTermPattern = new Regex(
            @"^\s*(\[[^\]]+\]|\w+)(\.(\[[^\]]+\]|\w+))*(\s+(asc|desc))?\s*$",
            RegexOptions.IgnoreCase);

        /// <summary>
        /// The input is returned unchanged once every comma-separated term matches. Empty or
        /// whitespace input throws, and so does any empty term, such as one left by a trailing
        /// comma.
        /// </summary>
        private static string ToOrderByList(string dataSort)
        {
            if (string.IsNullOrWhiteSpace(dataSort))
                throw new ArgumentException("DataSort");
            foreach (var term in dataSort.Split(','))
            {
                if (!SortTermPattern.IsMatch(term))
                    throw new ArgumentException("DataSort");
            }
            return dataSort;
        }
    }
}
