/*
 * Lists the settlement report rows that belong to one seller's account, newest deposit first.
 */
using NSoup.Select;
using RestSharp;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Reports;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using SqlSugar;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;


namespace QUASATOR.Business.Reports
{
    /// <summary>
    /// 订单利润报表任务
    /// </summary>
    public class Amazon_ProfitTaskBussiness : BaseBussiness
    {
        #region 构造函数
        /// <summary>
        /// Uses the main database through the inherited token; the other constructor takes the
        /// caller's token instead.
        /// </summary>
        public Amazon_ProfitTaskBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        public Amazon_ProfitTaskBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }
        #endregion


        public DataTable GetAmazonSettlementPeriodBySellerID(string SellerID)
        {
            BaseBLL<SettlementPeriodResponse> bll = new BaseBLL<SettlementPeriodResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            StringBuilder sbSQL = new StringBuilder();

            // Rows match on merchant ID and marketplace name. An account marketplace of amazon.jp
            // also matches settlements named amazon.co.jp; every other name must be equal.
            sbSQL.Append(" select b.* from Amazon_Account as a inner join Amazon_SettlementReport as b on a.MerchantId=b.merchantid and (a.MarketplaceName=b.marketplacename or (a.MarketplaceName='amazon.jp' and b.marketplacename='amazon.co.jp' ))  \n");
            sbSQL.Append(" where a.SellerID=@SellerID    \n");
            sbSQL.Append(" order by b.depositdate desc \n");

            SugarParameter[] cmdParams = new SugarParameter[]{
                    new SugarParameter("@SellerID", SellerID),
            };
            // Only the Amazon_SettlementReport columns are returned (b.*), and SellerID is passed
            // as a parameter.
            DataTable dt = bll.QueryDataTable(sbSQL.ToString(), cmdParams);
            return dt;

        }



    }
}
