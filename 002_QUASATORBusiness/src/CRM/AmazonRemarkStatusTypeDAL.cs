/*
 * Reads, pages, saves and soft-deletes rows of the AmazonRemarkStatusType table, where is_valid=1
 * marks a live status and 0 a deleted one. Each method builds its SQL, passes
 * tokenResponse.DBconnstr through DefaultFunction.ToDBConneactionDESDecrype and runs the
 * statement. The only state the methods share is that connection string, which is set by whichever
 * constructor was used.
 */
using QUASATOR.DAL;
using AmazonRemarkStatusType = QUASATOR.Model.CRM.AmazonRemarkStatusType;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CRM;
using QUASATOR.Model.CRM.Request;
using QUASATOR.Model.CRM.Response;
using QUASATOR.Model.Response;
using System;
using System.Data;
using System.Collections.Generic;
using SqlSugar;
using QUASATOR.Model.CommonUtils;

namespace QUASATOR.Business.CRM
{
    public class AmazonRemarkStatusTypeDAL : BaseBussiness
    {
        /// <summary>
        /// 将LoginConnection指向Main库
        /// </summary>
        public AmazonRemarkStatusTypeDAL()
        {
            // Sets DBconnstr on the inherited tokenResponse to MainDBConn, so every later query in
            // this class goes to that database.
            this.tokenResponse.DBconnstr =BaseBussiness. MainDBConn;
        }

        /// <summary>
        /// 扩展构造函数
        /// </summary>
        /// <param name="token"></param>
        public AmazonRemarkStatusTypeDAL(Model.Response.TokenResponse token)
        {
            // Replaces tokenResponse wholesale, so all queries then run on the DBconnstr carried
            // by the given token.
            tokenResponse = token;
        }

        /// <summary>
        /// 获取处理状态列表（全部）
        /// </summary>
        public List<AmazonRemarkStatusType> GetAmazonRemarkStatusType()
        {
            string strSql = "select * from AmazonRemarkStatusType where is_valid=1 order by id desc";
            BaseBLL<DataListResponse<AmazonRemarkStatusType>> oBase = new BaseBLL<DataListResponse<AmazonRemarkStatusType>>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Selects only live rows, newest id first, and reads them from the first table of the
            // result.
            DataTable dtRemarkStatus = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql).Tables[0];
            if (dtRemarkStatus != null && dtRemarkStatus.Rows.Count > 0)
            {
                return dtRemarkStatus.ToDataList<AmazonRemarkStatusType>();
            }
            // When nothing matches, the result is an empty list rather than null, so callers can
            // iterate without a check.
            return new List<AmazonRemarkStatusType>() {};
        }
        /// <summary>
        /// 查询字典列表
        /// </summary>
        /// <returns></returns>
        public DataListResponse<AmazonRemarkStatusType> GetAmazonRemarkStatusType(PageBaseModelRequest request)
        {
            // The paged query reads from DBconnstr, like the other methods.
            BaseBLL<AmazonRemarkStatusType> oBase = new BaseBLL<AmazonRemarkStatusType>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<AmazonRemarkStatusType> res = new DataListResponse<AmazonRemarkStatusType>();
            string strSql = "";
            // Numbers the rows in ascending id order, unlike the unpaged list, and keeps the
            // inclusive window from @lower to @upper. The second statement counts all live rows,
            // so table 1 carries the total for the pager.
            strSql += string.Format("select * from (select row_number() over( order by id ) as num,temp1.* from AmazonRemarkStatusType as temp1 where temp1.is_valid=1) as temp2 where temp2.num between @lower and @upper;");
            strSql += " select COUNT(*) column1 from AmazonRemarkStatusType where is_valid=1";
            var PageNum = request.PageNum;
            var PageSize = request.PageSize;
            if (PageNum < 1) PageNum = 1;
            // Converts the 1-based page number to 0-based, and a value of 0 or below is treated as
            // page 1. Example: PageNum 2 with PageSize 10 becomes 1, giving lower 11 and upper 20.
            PageNum--;
            var lower = PageNum * PageSize + 1;
            var upper = PageNum * PageSize + PageSize;
            List<SugarParameter> parameters = new List<SugarParameter>();
            parameters.Add(new SugarParameter("@lower", lower));
            parameters.Add(new SugarParameter("@upper", upper));
            var ds = oBase.GetDataSetAll(strSql, parameters.ToArray());

            res.Total = (int)ds.Tables[1].Rows[0]["column1"];
            res.List = ds.Tables[0].ToDataList<AmazonRemarkStatusType>();

            return res;
        }
        /// <summary>
        /// 保存（新增，编辑）处理状态
        /// </summary>
        public void SaveDealStatus(saveDealStatus request, string UserID)
        {
            string strSql = "insert into AmazonRemarkStatusType(status_type,add_user,add_time,is_valid) values(@status_type,@add_user,getdate(),1)";
            // A positive ID means edit, and anything else inserts a new live row. @ID is still
            // sent for the insert, although that SQL does not use it.
            if (request.ID > 0)
            {
                // Because of the is_valid=1 condition, editing a deleted status matches no row and
                // changes nothing.
                strSql = "update AmazonRemarkStatusType set status_type=@status_type,upd_user=@add_user,upd_time=getdate() where ID=@ID and is_valid=1";
            }

            // Trim runs before any SQL, so a null status_type throws here and nothing is written.
            var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@status_type",request.status_type.Trim()),
                    new SugarParameter("@add_user",UserID),
                    new SugarParameter("@ID",request.ID)
            };
            BaseBLL<Object> oBase = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            oBase.ExecuteNonQuery(strSql, sugarParameters);
        }

        /// <summary>
        /// 删除处理状态
        /// </summary>

        public void DelDealStatus(delDealStatusRequest request, string UserID)
        {
            // Soft delete: the row stays but is_valid becomes 0, so both reads skip it. Deleting
            // the same ID a second time matches no row.
            string strSql = "update AmazonRemarkStatusType set is_valid=0,upd_user=@add_user,upd_time=getdate() where ID=@ID and is_valid=1";

            var sugarParameters = new SugarParameter[]{
                    new SugarParameter("@add_user",UserID),
                    new SugarParameter("@ID",request.ID)
            };
            BaseBLL<Object> oBase = new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            oBase.ExecuteNonQuery(strSql, sugarParameters);
        }



    }
}
