/*
 * Maintains the CodeNoteItem list of problem types: list, add, rename and delete. Each operation
 * runs SQL through UserDbHelperSQL on the token's connection string, after it has been passed
 * through DefaultFunction.ToDBConneactionDESDecrype. Deleting only sets is_valid to 0, and the
 * list shows only rows with is_valid=1, so deleted rows stay in the table but drop out of the
 * list.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.Response;
using System;
using System.Data;

namespace QUASATOR.Business.SaleManage
{
    /// <summary>
    /// 问题类型管理
    /// </summary>
    public class ProblemTypeManageBusiness: BaseBussiness
    { 
        /// <summary>
        /// The token supplies DBconnstr for every query this class runs.
        /// </summary>
        public ProblemTypeManageBusiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// 查询问题类型
        /// </summary>
        public DataTable GetCodeNoteItem()
        {
            // Only rows with is_valid=1 are returned, highest id first.
            string sql = "select * from CodeNoteItem where is_valid=1 order by id desc";
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql).Tables[0];
        }
        /// <summary>
        /// 修改问题类型
        /// </summary>
        public bool UpdCodeNoteItem(string id, string userId, string probleType)
        {
            string sql = "update CodeNoteItem set problem_type=@problem_type,upd_user=@upd_user,upd_time=getdate() where id=@id";
            System.Data.SqlClient.SqlParameter[] p = { new System.Data.SqlClient.SqlParameter("@id", id), 
                                                       new System.Data.SqlClient.SqlParameter("@problem_type", probleType),
                                                       new System.Data.SqlClient.SqlParameter("@upd_user",userId) };
            try {
                // Returns true when at least one row with this id was updated. Returns false when
                // no row matches. Errors from the database call are rethrown.
                return (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql, p) > 0);
            } catch (Exception ex) {
                throw ex;
            }
        }
        /// <summary>
        /// 添加问题类型
        /// </summary>
        /// <returns></returns>
        public bool InsCodeNoteItem(string userId, string probleType)
        {
            // Only the name and creator are written. upd_user and upd_time are set later, by an
            // update or a delete.
            string sql = "insert into CodeNoteItem(problem_type,add_user,add_time) values(@problem_type,@add_user,getdate())";
            System.Data.SqlClient.SqlParameter[] p = { new System.Data.SqlClient.SqlParameter("@problem_type", probleType), 
                                                       new System.Data.SqlClient.SqlParameter("@add_user",userId) };
            try {
                return (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql, p) > 0);
            } catch (Exception ex) {
                throw ex;
            }
        }
        /// <summary>
        /// 删除问题类型
        /// </summary>
        public bool DelCodeNoteItem(string id,string userId)
        {
            // Soft delete: the row stays and is only flagged is_valid=0. The upd_user and upd_time
            // columns record who flagged it and when.
            string sql = "update CodeNoteItem set is_valid=0,upd_user=@upd_user,upd_time=getdate() where id=@id";
            System.Data.SqlClient.SqlParameter[] p = { new System.Data.SqlClient.SqlParameter("@id", id),
                                                       new System.Data.SqlClient.SqlParameter("@upd_user",userId) };
            try {
                return (UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql, p) > 0);
            } catch (Exception ex) {
                throw ex;
            }
        }
    }
}
