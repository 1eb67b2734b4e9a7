/*
 * Reads and writes the Amazon score-index settings tables and runs a stored procedure that returns
 * imported SKU rows for one seller over a shipping date range. Each method builds its own BaseBLL
 * from the connection string held on tokenResponse. One constructor takes that string from the
 * caller's token; the other fills it with BaseBussiness.MainDBConn, so whichever constructor ran
 * decides the target database. Query results come back as a DataTable and are mapped into typed
 * response lists with ToDataList, while updates pass their values as named SugarParameter objects.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.Reports.Request;
using QUASATOR.Model.Reports.Response;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.Reports
{
    /// <summary>
    /// 亚马逊-分级指标-通用逻辑方法层
    /// </summary>
    public class AmazonScoreIndexStandardBussiness : BaseBussiness
    {
        public AmazonScoreIndexStandardBussiness()
        {
            // Assigns only DBconnstr on the inherited tokenResponse object, leaving its other
            // members as the base class set them.
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        public AmazonScoreIndexStandardBussiness(QUASATOR.Model.Response.TokenResponse token)
        {
            // Adopts the caller's token as a whole, so its DBconnstr must already be in the form
            // that ToDBConneactionDESDecrype accepts.
            tokenResponse = token;
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="RatingStartValue"></param>
        /// <param name="OperateFeeValue"></param>
        /// <returns></returns>
        public int SaveAmazon_ScoreIndexAdjust( decimal RatingStartValue, decimal OperateFeeValue)
        {
            #region save

            // The stored connection string goes through DefaultFunction.ToDBConneactionDESDecrype
            // on every call, so every method opens its BaseBLL the same way.
            var bll = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Amazon_ScoreIndexAdjust ");
            strSql.Append(" set RatingStartValue=@RatingStartValue,OperateFeeValue=@OperateFeeValue");
            SugarParameter[] parameters = {
                    new SugarParameter("@RatingStartValue", System.Data.SqlDbType.Decimal),
                    new SugarParameter("@OperateFeeValue", System.Data.SqlDbType.Decimal),
                    new SugarParameter("@Id", System.Data.SqlDbType.Int)};
            // Values are set by array position, so these indexes must match the order of the
            // parameter array above.
            parameters[0].Value = RatingStartValue;
            parameters[1].Value = OperateFeeValue;
            return bll.ExecuteNonQuery(strSql.ToString(), parameters);
            #endregion
        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public DataTable GetAmazon_ScoreIndexAdjust()
        {
            #region query
            var bll = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            StringBuilder strSql = new StringBuilder();
            // Returns all columns and rows untyped, unlike the other readers here, which map into
            // response classes.
            strSql.Append(" select * from  Amazon_ScoreIndexAdjust ");
            return bll.QueryDataTable(strSql.ToString());
            #endregion
        }

        #region 获取数据

        /// <summary>
        /// 计算导入sku
        /// </summary>
        /// <param name="SellerID">SellerID</param>
        /// <param name="OrderStartDate">发货开始时间</param>
        /// <param name="OrderEndDate">发货结束时间</param>
        /// <returns></returns>
        public DataListResponse<GetAmazon_ScoreIndexImportProductListResponse> GetAmazon_ScoreIndexImportProductList(string SellerID, DateTime OrderStartDate, DateTime OrderEndDate)
        {
            var dataResult = new DataListResponse<GetAmazon_ScoreIndexImportProductListResponse>();
            var bll = new BaseBLL<GetAmazon_ScoreIndexImportProductListResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                //执行存储过程查询数据
                SugarParameter[] parameters =
                    {
                    new SugarParameter("@SellerID", SellerID),
                    new SugarParameter("@OrderStartDate", OrderStartDate),
                    new SugarParameter("@OrderEndDate", OrderEndDate)
                };
                // The three parameters are passed positionally to pro_Amazon_ScoreIndexForAd, so
                // their order must match the procedure's own parameter order.
                string sql = "Exec [pro_Amazon_ScoreIndexForAd] @SellerID,@OrderStartDate,@OrderEndDate";
                // ToDataList maps the result columns onto
                // GetAmazon_ScoreIndexImportProductListResponse properties; List is the only
                // member set on the response.
                dataResult.List = bll.QueryDataTable(sql, parameters).ToDataList<GetAmazon_ScoreIndexImportProductListResponse>();
                return dataResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 绩效最高指标标准

        /// <summary>
        /// 查询
        /// </summary>
        /// <returns></returns>
        public DataListResponse<GetAmazon_ScoreIndxTopLevelStandardResponse> GetAmazon_ScoreIndxTopLevelStandard()
        {
            var dataResult = new DataListResponse<GetAmazon_ScoreIndxTopLevelStandardResponse>();
            var bll = new BaseBLL<GetAmazon_ScoreIndxTopLevelStandardResponse>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {

                StringBuilder sqlList = new StringBuilder();
                // The always-true 1=1 lets further filters be appended with AND without treating
                // the first one differently.
                sqlList.Append(" select * from  Amazon_ScoreIndxTopLevelStandard  where 1=1 ");
                // Sorting by Levels returns the tiers in ascending level order.
                sqlList.Append(" order by Levels");
                dataResult.List = bll.QueryDataTable(sqlList.ToString()).ToDataList<GetAmazon_ScoreIndxTopLevelStandardResponse>();
                return dataResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public int SaveAmazon_ScoreIndxTopLevelStandard(GetAmazon_ScoreIndxTopLevelStandardRequest request)
        {
            var bll = new BaseBLL<DataTable>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            int count = 0;
            // Each edited row is written with its own UPDATE keyed by Id. A null editChangeRows
            // throws before any write, and an empty list leaves count at 0.
            foreach (var editChangeRow in request.editChangeRows)
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append("update Amazon_ScoreIndxTopLevelStandard ");
                strSql.Append(" set MinValue=@MinValue,MaxValue=@MaxValue");
                strSql.Append(" where Id=@Id");
                SugarParameter[] parameters = {
                    new SugarParameter("@MinValue", System.Data.SqlDbType.Decimal),
                    new SugarParameter("@MaxValue", System.Data.SqlDbType.Decimal),
                    new SugarParameter("@Id", System.Data.SqlDbType.Int)};
                // Example: a row with Id 3, MinValue 80 and MaxValue 100 produces set
                // MinValue=80,MaxValue=100 where Id=3.
                parameters[0].Value = editChangeRow.MinValue;
                parameters[1].Value = editChangeRow.MaxValue;
                parameters[2].Value = editChangeRow.Id;
                count = bll.ExecuteNonQuery(strSql.ToString(), parameters);
            }

            return count;
        }

        #endregion

    }
}
