/*
 * Reads the newest Amazon performance report for each requested seller and returns at most five
 * rows that have any nonzero metric. The SQL is built here and run on the token's connection
 * string, and the first result table is mapped into the response list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.Reports.Response;

namespace QUASATOR.Business.Reports
{
    public class AmazonPerformanceReportBussiness : BaseBussiness
    {
        public AmazonPerformanceReportBussiness()
        {
            // Without a token, the inherited token response uses the main database connection
            // string.
            tokenResponse.DBconnstr = MainDBConn;
        }
        public AmazonPerformanceReportBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }
        public DataListResponse<AmazonPerformanceReportResponse> QueryAmazonPerformanceReport(PageBaseModelRequest req)
        {
            BaseBLL<DataListResponse<AmazonPerformanceReportResponse>> bll = new BaseBLL<DataListResponse<AmazonPerformanceReportResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<AmazonPerformanceReportResponse> resp = new DataListResponse<AmazonPerformanceReportResponse>();
            // Each seller ID has its quotes doubled, and a null ID becomes an empty string, before
            // the IDs are joined into the IN list. RowID = 1 keeps only the newest row per seller
            // by AddTime, so a seller with two reports keeps the later one.
            string sql = @" SELECT 
	TOP 5
	RTRIM(C.Code) Code
	,C.CName
	,A.SellerID
	,A.ODR_Rate
	,A.LSR_7Day_Rate
	,A.CR_7Day_Rate
	,(ISNULL(IntellectualProperty_Count,0) + ISNULL(ProductAuthenticity_Count,0) + ISNULL(ProductSafety_Count,0) + ISNULL(ListingPolicy_Count,0)) ProductCompliance
	,A.ID
	FROM(
		SELECT ROW_NUMBER() OVER(PARTITION BY SellerID ORDER BY AddTime DESC) RowID,* FROM AmazonPerformanceReport WHERE SellerID IN ('" + string.Join("','", req.SellerIDList.Select(s => (s ?? "").Replace("'", "''"))) + @"')  ) A 
 INNER JOIN Amazon_Account B ON A.SellerID = B.SellerID 
 INNER JOIN CodeDeclaredCountry C ON B.MarketplaceId = C.MarketplaceId
WHERE A.RowID = 1 AND (A.ODR_Rate > 0 OR A.LSR_7Day_Rate > 0 OR A.CR_7Day_Rate > 0 OR IntellectualProperty_Count > 0 OR ProductAuthenticity_Count > 0 OR ProductSafety_Count > 0 OR ListingPolicy_Count > 0)
ORDER BY A.ODR_Rate DESC ";

            DataSet ds = bll.GetDataSetAll(sql);
            resp.List = ds.Tables[0].ToDataList<AmazonPerformanceReportResponse>();
            return resp;
        }
    }
}
