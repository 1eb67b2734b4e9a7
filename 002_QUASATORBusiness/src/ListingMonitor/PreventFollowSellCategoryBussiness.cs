/*
 * Manages the categories stored in Amazon_PreventFollowSellCategory, using the database reached
 * through tokenResponse.NetWorkDBconnstr. It offers a full list, a paged list with a total, a save
 * that either inserts a new name or renames an existing row, and a delete. Each method opens its
 * own BaseBLL client on the decrypted connection string. The delete first calls
 * ListingMonitorBussiness.DelCategory with the company and category name, then removes the row by
 * ID.
 */
using Newtonsoft.Json;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.ListingMonitor;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.Response;
using SqlSugar;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.ListingMonitor
{
    public class PreventFollowSellCategoryBussiness : BaseBussiness
    {
        public PreventFollowSellCategoryBussiness() {
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        public PreventFollowSellCategoryBussiness(Model.Response.TokenResponse token)
        {
            tokenResponse = token;
        }

        #region 获取防跟卖类目列表
        /// <summary>
        /// 获取防跟卖类目列表
        /// </summary>
        /// <returns></returns>
        public List<Amazon_PreventFollowSellCategory> GetCategoryList()
        {
            BaseBLL<Amazon_PreventFollowSellCategory> client = new BaseBLL<Amazon_PreventFollowSellCategory>(tokenResponse.NetWorkDBconnstr.ToDBConneactionDESDecrype(), false);
            StringBuilder strSql = new StringBuilder();
            strSql.Append(@"select * from Amazon_PreventFollowSellCategory");
            // Returns every row with no filter and no ORDER BY, so row order is whatever the
            // database produces.
            return client.QueryDataTable(strSql.ToString()).ToDataList<Amazon_PreventFollowSellCategory>();
        }
        #endregion

        #region 获取防跟卖类目分页列表
        /// <summary>
        /// 获取防跟卖类目分页列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<Amazon_PreventFollowSellCategory> GetPageCategoryList(QUASATOR.Model.PageBaseModelRequest request)
        {
            BaseBLL<Amazon_PreventFollowSellCategory> client = new BaseBLL<Amazon_PreventFollowSellCategory>(tokenResponse.NetWorkDBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<Amazon_PreventFollowSellCategory> DataListResponse = new DataListResponse<Amazon_PreventFollowSellCategory>();
            StringBuilder strSql = new StringBuilder();
            //使用row_number函数实现分页，必须要使用到一个函数，函数要进行排序
            //使用between进行分页 between 1 and 10
            strSql.AppendFormat(@"select * from (select row_number() over( order by id ) as num,temp1.* from Amazon_PreventFollowSellCategory as temp1) as temp2 where temp2.num between @lower and @upper;");
            // The count is aliased column1 so the total can be read by name below. Both statements
            // run in one batch, which puts the page in table 0 and the count in table 1.
            strSql.Append(" select COUNT(*) column1 from Amazon_PreventFollowSellCategory");
            var pageIndex = request.PageNum;
            var pageSize = request.PageSize;
            // Same paging rule as elsewhere: PageNum 2 with PageSize 10 keeps rows 11 to 20
            // ordered by id, and PageNum 0 is treated as page 1.
            if (pageIndex < 1) pageIndex = 1;
            pageIndex--;
            var lower = pageIndex * pageSize + 1;
            var upper = pageIndex * pageSize + pageSize;

            List<SugarParameter> paras = new List<SugarParameter>()
            {
             new SugarParameter("@lower",lower)
            ,new SugarParameter("@upper",upper)
            };

            var pageds = client.GetDataSetAll(strSql.ToString(), paras.ToArray());
            DataListResponse.Total = (int)pageds.Tables[1].Rows[0]["column1"];
            DataListResponse.List = pageds.Tables[0].ToDataList<Amazon_PreventFollowSellCategory>();
            return DataListResponse;

        }
        #endregion

        #region 保存类目信息
        /// <summary>
        /// 保存类目信息
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public bool SaveCategory(SaveCategoryRequest request)
        {
            // The placeholder "modify" is always overwritten by one of the two branches below.
            var strSql = "modify";
            if (request.ID <= 0)
            {
                // An ID of 0 or below inserts a new category only if no row already has that Name,
                // so a duplicate name adds nothing.
                strSql = @"if(select count(*) from Amazon_PreventFollowSellCategory where Name=@Name)<=0
            begin
            insert into Amazon_PreventFollowSellCategory(Name) values(@Name)
            end";
            }
            else
            {
                // A positive ID renames an existing row; an ID with no matching row changes
                // nothing. Both parameters are bound on both paths, though the insert uses only
                // @Name.
                strSql = @"if(select count(*) from Amazon_PreventFollowSellCategory where ID=@ID)>0
                begin
                update Amazon_PreventFollowSellCategory set Name =@Name where ID=@ID
                end";
            }
            SqlSugar.SugarParameter[] parameters ={
                    new SugarParameter("@Name",request.CategoryName),
                    new SugarParameter("@ID",request.ID)
                };
            BaseBLL<Amazon_PreventFollowSellCategory> client = new BaseBLL<Amazon_PreventFollowSellCategory>(tokenResponse.NetWorkDBconnstr.ToDBConneactionDESDecrype(), false);
            
            // Returns true only when ExecuteNonQuery reports a positive count, so a skipped insert
            // or update yields false.
            return client.ExecuteNonQuery(strSql, parameters) > 0 ? true : false;                    
        }

        /// <summary>
        /// Deletes one category by ID. The CompanyID and CategoryName from the same request are
        /// passed to ListingMonitorBussiness.DelCategory first.
        /// </summary>
        public bool DelCategory(SaveCategoryRequest request)
        {
            var strSql = "delete Amazon_PreventFollowSellCategory where ID=@ID";
            SqlSugar.SugarParameter[] parameters ={
                    new SugarParameter("@ID",request.ID)                    
                };
            BaseBLL<Amazon_PreventFollowSellCategory> client = new BaseBLL<Amazon_PreventFollowSellCategory>(tokenResponse.NetWorkDBconnstr.ToDBConneactionDESDecrype(), false);
            // Runs before this row is deleted, through a ListingMonitorBussiness made with its
            // parameterless constructor rather than this instance's token. If it throws, the
            // delete below never runs.
            new ListingMonitorBussiness().DelCategory(request.CompanyID, request.CategoryName);
            return client.ExecuteNonQuery(strSql, parameters) > 0 ? true : false;
        }
        #endregion
    }
}
