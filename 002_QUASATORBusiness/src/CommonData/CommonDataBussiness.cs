/*
 * Supplies lookup data for selection lists: flag name/value pairs, a three-level product type
 * tree, and the users of a company who hold a given privilege. Each method runs a fixed SQL query
 * through BaseBLL and maps the first result table onto DTOs. The flag and product type queries use
 * the token's connection string, while the user query always uses the main connection.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.CommonData
{
    public class CommonDataBussiness: BaseBussiness
    {
        public CommonDataBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        public CommonDataBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// The column aliases Name and Value let ToDataList fill DataValueDto; rows come back
        /// ordered by FlagType, then by FlagCode.
        /// </summary>
        public List<DataValueDto> GetFlagList()
        {
            List<DataValueDto> dvList = new List<DataValueDto>();
            try
            {
                BaseBLL<DataValueDto> bll = new BaseBLL<DataValueDto>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);

                string sqlstr = "select FlagName Name,FlagCode Value from Flag order by FlagType ,FlagCode";

                dvList = bll.GetDataSetAll(sqlstr).Tables[0].ToDataList<DataValueDto>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dvList;
        }

        /// <summary>
        /// 获取产品类型
        /// </summary>
        /// <returns></returns>
        public List<SelectTreeDto> GetProductTypeList()
        {
            List<SelectTreeDto> selectTreeDtoList = new List<SelectTreeDto>();

            try
            {
                BaseBLL<SelectTreeDto> bll = new BaseBLL<SelectTreeDto>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);

                string sqlstr = "select CName,Code,EName,UpperCode from CodeProductType where isvalid='1' order by OrderID";

                // All valid product types are loaded once, ordered by OrderID, and the tree is
                // built in memory by filtering this one table with DataTable.Select.
                DataTable dt = bll.GetDataSetAll(sqlstr).Tables[0];

                // Roots are rows whose UpperCode is an empty string; a null UpperCode does not
                // match this filter.
                DataRow[] rows = dt.Select("UpperCode=''");
                // When there is at least one root, a select-all node with NodeId id_check_All is
                // placed first, and it has no parent or children set.
                if (rows.Length != 0)
                {
                    SelectTreeDto s = new SelectTreeDto();
                    s.NodeId = "id_check_All";
                    s.NodeName = "全选";
                    selectTreeDtoList.Add(s);
                }

                foreach (DataRow r in rows) //第一层
                {
                    SelectTreeDto s = new SelectTreeDto();
                    s.NodeId = r["Code"].ToString();
                    s.NodeName = r["CName"].ToString();
                    s.ParentNodeId = "";
                    // A top-level node's ChildNodeIdList collects the codes of both its
                    // second-level and third-level descendants.
                    s.ChildNodeIdList = new List<string>();

                    DataRow[] rows1 = dt.Select("UpperCode='" + r["Code"]?.ToString() + "'");
                    s.ChildNodes = new List<SelectTreeDto>();
                    foreach (DataRow r1 in rows1) //第二层
                    {
                        SelectTreeDto s1 = new SelectTreeDto();
                        s1.NodeId = r1["Code"].ToString();                 
                        s.ChildNodeIdList.Add(s1.NodeId);

                        s1.NodeName = r1["CName"].ToString();
                        s1.ParentNodeId = s.NodeId;
                        s1.ChildNodeIdList = new List<string>();
                        // Only three levels are built; children of third-level nodes are never
                        // read.
                        DataRow[] rows2 = dt.Select("UpperCode='" + r1["Code"]?.ToString() + "'");
                        s1.ChildNodes = new List<SelectTreeDto>();
                        foreach (DataRow r2 in rows2) //第三层
                        {
                            SelectTreeDto s2 = new SelectTreeDto();
                            s2.NodeId = r2["Code"].ToString();
                            // Example: root A with child A1, which has child A1a, gives
                            // A.ChildNodeIdList [A1, A1a] and A1.ChildNodeIdList [A1a].
                            s.ChildNodeIdList.Add(s2.NodeId);
                            s1.ChildNodeIdList.Add(s2.NodeId);

                            s2.NodeName = r2["CName"].ToString();
                            // Third-level nodes get no ChildNodes or ChildNodeIdList assigned.
                            s2.ParentNodeId = s1.NodeId;

                            s1.ChildNodes.Add(s2);
                        }
                        s.ChildNodes.Add(s1);
                    }
                    selectTreeDtoList.Add(s);
                }

                return selectTreeDtoList;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 获取有对应权限的人员
        /// </summary>
        /// <param name="CompanyID"></param>
        /// <param name="PrivilegeID"></param>
        /// <returns></returns>
        public List<DataValueDto> GetUserList(string CompanyID, string PrivilegeID)
        {
            List<DataValueDto> dvList = new List<DataValueDto>();

            try
            {
                // This query always runs on the main connection, not on the database chosen by the
                // token.
                BaseBLL<DataValueDto> bll = new BaseBLL<DataValueDto>(DefaultFunction.ToDBConneactionDESDecrype(MainDBConn), false);
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" select UserID Value,UserName Name from SystemUser \n");
                // The UNION gathers three groups: users with the privilege assigned directly,
                // every registered user (IsRegister '1') of the company, and users whose role
                // carries a PrivilegeCode equal to PrivilegeID. UNION drops duplicates.
                strSql.Append(" where UserID in( \n");
                strSql.Append(" select UserID from SystemUserPrivilege where PrivilegeID=@PrivilegeID \n");
                strSql.Append(" union select UserID from SystemUser where CompanyID=@CompanyID and IsRegister='1' \n");
                strSql.Append($@"union
                             select distinct a.UserID From SystemRoleUser a inner join SystemRolePrivilege b on a.RoleID=b.PRecordID
                            where b.PrivilegeCode=@PrivilegeID ");
                // The combined set is then limited to valid users of the same company and sorted
                // by UserName.
                strSql.Append(" ) and IsValid='1' and CompanyID=@CompanyID \n");
                strSql.Append(" order by UserName \n");

                // Both values are bound as parameters, and each of them is referenced twice in the
                // query text.
                SugarParameter[] parameters = new SugarParameter[] {
                    new SugarParameter("@CompanyID", CompanyID),
                    new SugarParameter("@PrivilegeID", PrivilegeID)
                };

                dvList = bll.GetDataSetAll(strSql.ToString(), parameters).Tables[0].ToDataList<DataValueDto>();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return dvList;
        }
    }
}
