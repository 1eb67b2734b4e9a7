/*
 * Builds the product-type tree shown in the product module, with product counts on each node, and
 * provides the checks, deletes and batch updates behind product maintenance. Every method opens
 * its own database access from the decrypted tokenResponse.DBconnstr and reads the current user's
 * ID, name and company from tokenResponse. Permission control is a SystemParameter switch. When it
 * is on, a product is visible to a user only if its comma-delimited OpreationUsers contains
 * ",UserID,". Deletes and parent changes write SystemLog rows in the same batch, before the rows
 * are changed, so the log text can still read the old product codes. SQL text is assembled with
 * ToSqlText and ToSqlInList at the bottom of the class.
 */
using System.Data.SqlClient;
using QUASATOR.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using QUASATOR.Common.Method;
using QUASATOR.Model.BaseData;
using System.Web;
using SqlSugar;
namespace QUASATOR.Business.BaseData
{
    /// <summary>
    /// 产品管理业务类
    /// </summary>
    public partial class ProductManageBussiness : BaseBussiness
    {
        /// <summary>
        /// 获取产品类型树节点集合
        /// </summary>
        /// <param name="isUseOldMode">是否是使用老数据的模式进行查询</param>
        public DataListResponse<ProductTypeTreeNode> GetProductTypeTreeNodeList(bool isUseOldMode)
        {
            // One BaseBLL serves both the permission lookup and the main multi-statement query
            // below.
            BaseBLL<ProductTypeTreeNode> baseBLL = new BaseBLL<ProductTypeTreeNode>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            DataListResponse<ProductTypeTreeNode> resultData = new DataListResponse<ProductTypeTreeNode>();
            // Stays false unless SystemParameter has an IsCheckPermissions row whose trimmed
            // ParaValue is exactly "1". A missing row, an empty table or any other value all leave
            // filtering off. GetIsCheckPermissions applies the same rule.
            bool IsCheckPermissions = false;

            //先判断是否开启了权限管控，已开启只查询【OpreationUsers】包含‘,用户编号,’的产品数据量
            string queryParaStr = " select ParaValue from SystemParameter where ParaID='IsCheckPermissions' ";

            DataTable paraDt = baseBLL.QueryDataTable(queryParaStr);
            if (paraDt != null && paraDt.Rows.Count > 0 && paraDt.Rows[0][0].ToString().Trim() == "1")
            {
                IsCheckPermissions = true;
            }

            string sqlStr = string.Empty;
            // The user ID is wrapped in commas so that charindex matches whole entries only. For
            // example ",42," is found in ",7,42,9," but not in ",142,".
            SugarParameter[] sp =
            {
                new SugarParameter("@UserID","," + tokenResponse.UserID + ",")
            };

            // Old mode counts every product row on its own. The other mode folds child products
            // into their parent, so a parent and its children count once.
            if (isUseOldMode)//使用老模式进行查询
            {
                // When tokenResponse.IsRegister is true or permission control is off, no @UserID
                // filter is applied and all products are counted.
                if (tokenResponse.IsRegister || !IsCheckPermissions)
                {
                    // Produces three result sets, in this order. The first is the count of valid,
                    // on-sale products (IsValid '1', Status '0'). The second counts those whose
                    // ProductTypeCode, with null read as '', is not a valid type. The third has
                    // one row per valid type whose Code differs from UpperCode, in OrderID order.
                    // In that row, UpperCode is blanked when no type has that code, so the type
                    // becomes top-level. Count covers products in the type, its valid children and
                    // its valid grandchildren.
                    sqlStr =
                    "select count(1) as Count from BizProductItem  where IsValid='1' and Status='0'\r\n\r\n" +
                               "                                select count(1) as Count  from BizProductItem  where IsValid='1' and Status='0' \r\n" +//这里只统计有效且在售产品
                               "                                and (isnull(ProductTypeCode,'') not in (select a.Code from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode))\r\n\r\n" +
                               "                                 select a.CName,a.Code,a.EName,case when exists(select 1 from CodeProductType where Code=a.UpperCode) then a.UpperCode else '' end as UpperCode,\r\n" +
                               "                                (select count(1) from BizProductItem b \r\n" +
                               "                                left join (select c.Code from CodeProductType c where c.Code=a.Code \r\n" +
                               "                                union all\r\n" +
                               "                                select d.Code from CodeProductType d where d.UpperCode=a.Code and d.IsValid='1'\r\n" +
                               "                                union all\r\n" +
                               "                                select e.Code from CodeProductType e where e.UpperCode in (select f.Code from CodeProductType f where f.UpperCode=a.Code) and e.IsValid='1'\r\n" +
                               "                                )k on k.Code=b.ProductTypeCode where b.IsValid='1' and b.Status='0' and k.Code is not null ) as Count\r\n" +
                               "                                from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode order by a.OrderID";
                }
                else
                {
                    // Same three result sets as the unfiltered query, but only products whose
                    // OpreationUsers contains @UserID are counted. The per-type counts read from
                    // #tempProduct, which holds just those products. The temporary table is
                    // dropped at the end of the batch.
                    sqlStr =
                    "select count(1) as Count  from BizProductItem  where IsValid='1' and Status='0'and charindex(@UserID,OpreationUsers)>0\r\n\r\n" +
                               "                                select count(1) as Count  from BizProductItem  where IsValid='1' and Status='0' and charindex(@UserID,OpreationUsers)>0\r\n" +//这里只统计有效且在售产品
                               "                                and (isnull(ProductTypeCode,'') not in (select a.Code from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode))\r\n\r\n" +
                                "                                select ProductTypeCode,Status,IsValid into #tempProduct from BizProductItem where charindex(@UserID,OpreationUsers)>0\r\n\r\n" +
                               "                                 select a.CName,a.Code,case when exists(select 1 from CodeProductType where Code=a.UpperCode) then a.UpperCode else '' end as UpperCode,\r\n" +
                               "                                (select count(1) from #tempProduct b \r\n" +
                               "                                left join (select c.Code from CodeProductType c where c.Code=a.Code \r\n" +
                               "                                union all\r\n" +
                               "                                select d.Code from CodeProductType d where d.UpperCode=a.Code and d.IsValid='1'\r\n" +
                               "                                union all\r\n" +
                               "                                select e.Code from CodeProductType e where e.UpperCode in (select f.Code from CodeProductType f where f.UpperCode=a.Code) and e.IsValid='1'\r\n" +
                               "                                )k on k.Code=b.ProductTypeCode where b.IsValid='1' and b.Status='0' and k.Code is not null ) as Count\r\n" +
                               "                                from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode order by a.OrderID\r\n\r\n" +

                               "                                drop table #tempProduct  ";
                }
            }
            else//单单组合品(需统计组合品与非组合品)
            {
                if (tokenResponse.IsRegister || !IsCheckPermissions)
                {
                    // A product whose ParentRecordID matches an existing row is replaced by that
                    // parent's RecordID, and DISTINCT then collapses the group. For example, a
                    // valid on-sale parent P with children C1 and C2 gives P, P, P and counts 1.
                    // The per-type counts are computed in two passes. First each type's own, child
                    // and grandchild codes are stored as an XML list in #tempProductType.Codes,
                    // with Count set to 0. Then an UPDATE fills Count from those codes. Finally
                    // the table is selected as the third result set.
                    sqlStr =
                    "    select count(1) as Count from \r\n" +
                                    "                                    (select distinct (case when pp.RecordID is null then p.RecordID else pp.RecordID end) as RecordID from BizProductItem p \r\n" +
                                    "                                    left join BizProductItem pp on p.ParentRecordID=pp.RecordID\r\n" +
                                    "                                    where p.IsValid='1' and p.Status='0')k \r\n\r\n" +

                                    "                                    select count(1) as Count from \r\n" +
                                    "                                    (select distinct (case when pp.RecordID is null then p.RecordID else pp.RecordID end) as RecordID from BizProductItem p \r\n" +
                                    "                                    left join BizProductItem pp on p.ParentRecordID=pp.RecordID\r\n" +
                                    "                                    where p.IsValid='1' and p.Status='0' and isnull(p.ProductTypeCode,'') not in (select a.Code from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode))k \r\n\r\n" +


                                    "                                    select a.CName,a.Code,case when exists(select 1 from CodeProductType where Code=a.UpperCode) then a.UpperCode else '' end as UpperCode,0 as Count,\r\n" +
                                    "                                    cast(\r\n" +
                                    "                                    (select k.Code from (select c.Code from CodeProductType c where c.Code=a.Code\r\n" +
                                    "                                    union all\r\n" +
                                    "                                    select d.Code from CodeProductType d where d.UpperCode=a.Code and d.IsValid='1'\r\n" +
                                    "                                    union all\r\n" +
                                    "                                    select e.Code from CodeProductType e where e.UpperCode in (select f.Code from CodeProductType f where f.UpperCode=a.Code) and e.IsValid='1')k for xml path('')) as xml) as Codes\r\n" +
                                    "                                    into #tempProductType \r\n" +
                                    "                                    from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode order by a.OrderID\r\n\r\n" +


                                    "                                    update #tempProductType set Count=(select count(1) from (select distinct (case when pp.RecordID is null then p.RecordID else pp.RecordID end) as RecordID from BizProductItem p \r\n" +
                                    "                                    left join BizProductItem pp on p.ParentRecordID=pp.RecordID\r\n" +
                                    "                                    where p.IsValid='1' and p.Status='0' and p.ProductTypeCode in \r\n" +
                                    "                                    (select Code = xc.value('text()[1]', 'varchar(50)') from #tempProductType.Codes.nodes('Code') as xt(xc)))k)\r\n\r\n" +

                                    "                                    select * from #tempProductType \r\n\r\n" +

                                    "                                    drop table #tempProductType   ";
                }
                else
                {
                    // Permission-filtered version of the folded counting. #tempProduct keeps only
                    // this user's valid, on-sale products. The parent lookup still joins the full
                    // BizProductItem, so a child is folded into its parent even when the parent
                    // itself is not visible to the user.
                    sqlStr =
                      "    select count(1) as Count from \r\n" +
                                  "                                    (select distinct (case when pp.RecordID is null then p.RecordID else pp.RecordID end) as RecordID from BizProductItem p \r\n" +
                                  "                                    left join BizProductItem pp on p.ParentRecordID=pp.RecordID\r\n" +
                                  "                                    where p.IsValid='1' and p.Status='0' and charindex(@UserID,p.OpreationUsers)>0)k \r\n\r\n" +

                                  "                                    select count(1) as Count from \r\n" +
                                  "                                    (select distinct (case when pp.RecordID is null then p.RecordID else pp.RecordID end) as RecordID from BizProductItem p \r\n" +
                                  "                                    left join BizProductItem pp on p.ParentRecordID=pp.RecordID\r\n" +
                                  "                                    where p.IsValid='1' and p.Status='0' and charindex(@UserID,p.OpreationUsers)>0\r\n" +
                                  "                                    and isnull(p.ProductTypeCode,'') not in (select a.Code from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode))k\r\n\r\n" +

                                  "                                    select ProductTypeCode,ParentRecordID,RecordID into #tempProduct from BizProductItem where charindex(@UserID,OpreationUsers)>0 and IsValid='1' and Status='0'\r\n\r\n" +

                                  "                                    select a.CName,a.Code,case when exists(select 1 from CodeProductType where Code=a.UpperCode) then a.UpperCode else '' end as UpperCode,\r\n" +
                                  "                                    (select count(1) from(select distinct (case when pp.RecordID is null then b.RecordID else pp.RecordID end) as RecordID from #tempProduct b \r\n" +
                                  "                                    left join (select c.Code from CodeProductType c where c.Code=a.Code \r\n" +
                                  "                                    union all\r\n" +
                                  "                                    select d.Code from CodeProductType d where d.UpperCode=a.Code and d.IsValid='1'\r\n" +
                                  "                                    union all\r\n" +
                                  "                                    select e.Code from CodeProductType e where e.UpperCode in (select f.Code from CodeProductType f where f.UpperCode=a.Code) and e.IsValid='1'\r\n" +
                                  "                                    )k on k.Code=b.ProductTypeCode\r\n" +
                                  "                                    left join BizProductItem pp on b.ParentRecordID=pp.RecordID\r\n" +
                                  "                                     where k.Code is not null)g) as Count\r\n" +
                                  "                                    from CodeProductType a where a.IsValid='1' and a.Code!=a.UpperCode order by a.OrderID\r\n\r\n" +

                                  "                                    drop table #tempProduct   ";
                }
            }
            try
            {
                // Each of the variants returns exactly three result sets, indexed 0 to 2 below.
                // SELECT INTO, UPDATE and DROP statements add no tables.
                DataSet ds = baseBLL.GetDataSetAll(sqlStr, sp);

                resultData.List = new List<ProductTypeTreeNode>();
                ProductTypeTreeNode rootNode = new ProductTypeTreeNode();
                // The root title only shows a count when it is non-zero. For example, a count of
                // "25" gives "全部分类(25)", and "0" gives just "全部分类".
                string rootCount = ds.Tables[0].Rows[0]["Count"].ToString();
                rootNode.title = rootCount == "0" ? "全部分类" : "全部分类" + "(" + rootCount + ")";
                rootNode.key = "typeroot";
                rootNode.level = 0;
                rootNode.children = new List<ProductTypeTreeNode>();

                // The uncategorised node is added first among the root's children, keyed
                // "notType", with its count taken from the second result set.
                ProductTypeTreeNode noneNode = new ProductTypeTreeNode();
                string noneCount = ds.Tables[1].Rows[0]["Count"].ToString();
                noneNode.title = noneCount == "0" ? "未分类" : "未分类" + "(" + noneCount + ")";
                noneNode.level = 1;
                noneNode.key = "notType";
                rootNode.children.Add(noneNode);
                DataTable dt = ds.Tables[2];

                // Top-level types are the rows whose UpperCode was blanked by the SQL. Either the
                // type had no existing parent code, or its parent code was not found.
                DataRow[] typeDrs = dt.Select(" UpperCode = ''");
                foreach (DataRow typeDr in typeDrs)
                {
                    ProductTypeTreeNode tempNode = new ProductTypeTreeNode();
                    string count = typeDr["Count"].ToString();
                    tempNode.title = count == "0" ? typeDr["CName"].ToString() : typeDr["CName"].ToString() + "(" + count + ")";
                    tempNode.key = typeDr["Code"].ToString();
                    tempNode.level = 1;
                    tempNode.children = new List<ProductTypeTreeNode>();
                    // Second-level types are found by an exact match of UpperCode against this
                    // node's Code, in the table's OrderID order.
                    DataRow[] typeDrs2 = dt.Select(" UpperCode = '" + typeDr["Code"].ToString() + "'");
                    foreach (DataRow typeDr2 in typeDrs2)
                    {
                        ProductTypeTreeNode tempNode2 = new ProductTypeTreeNode();
                        string count2 = typeDr2["Count"].ToString();
                        tempNode2.title = count2 == "0" ? typeDr2["CName"].ToString() : typeDr2["CName"].ToString() + "(" + count2 + ")";
                        tempNode2.key = typeDr2["Code"].ToString();
                        tempNode2.level = 2;
                        tempNode2.children = new List<ProductTypeTreeNode>();

                        // Third level is the deepest built. Rows nested further down stay in the
                        // table but get no node, which matches the SQL counts that stop at
                        // grandchildren.
                        DataRow[] typeDrs3 = dt.Select(" UpperCode = '" + typeDr2["Code"].ToString() + "'");
                        foreach (DataRow typeDr3 in typeDrs3)
                        {
                            ProductTypeTreeNode tempNode3 = new ProductTypeTreeNode();
                            string count3 = typeDr3["Count"].ToString();
                            tempNode3.title = count3 == "0" ? typeDr3["CName"].ToString() : typeDr3["CName"].ToString() + "(" + count3 + ")";
                            tempNode3.key = typeDr3["Code"].ToString();
                            // Level-3 nodes are leaves and keep a null children list, unlike
                            // levels 0 to 2.
                            tempNode3.level = 3;
                            tempNode2.children.Add(tempNode3);
                        }

                        tempNode.children.Add(tempNode2);
                    }
                    rootNode.children.Add(tempNode);
                }
                resultData.List.Add(rootNode);
                return resultData;
            }
            catch (Exception ex)
            {
                // Any query or data-access failure propagates to the caller; no partial tree is
                // returned.
                throw ex;
            }
        }

        /// <summary>
        /// 根据产品类型编号获取该产品类型所包含的所有子产品类型编号(此方法是从产品类型表中查找子产品，而不是从商品表中进行查找)
        /// </summary>
        /// <param name="type">当前产品类型编号</param>
        public DataTable GetSubProductType(string type)
        {
            // The recursive CTE starts at the given code and repeatedly adds rows whose UpperCode
            // is a code already found. Rows with Code = UpperCode are skipped, which stops a
            // self-parented type from joining itself forever. The result includes the starting
            // code, is not filtered by IsValid, and is empty if the code does not exist.
            string sql = "with tree as (select * from CodeProductType where Code=@Code union all select t1.* from CodeProductType t1 join tree t2 on t1.UpperCode=t2.Code  where t1.Code!=t1.UpperCode) select Code from tree";

            SqlParameter[] sqlParameter ={
                                             new SqlParameter("@Code",type)
                                         };
            try
            {
                return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, sqlParameter).Tables[0];
            }
            catch (Exception ep)
            {
                throw ep;
            }
        }

        /// <summary>
        /// 批量删除产品编号前置判断产品编号是否被组合品或采购需求单或订单使用(返回数据集时，第一张表为是否被组合品使用，第二张表为是否被采购需求单使用,第三张表为是否被订单中使用)
        /// </summary>
        /// <param name="recordIdList">商品Id集合</param>
        public DataSet CheckDeleteProduct(List<string> recordIdList)
        {
            // Three SELECTs run as one batch, so the returned DataSet has three tables in this
            // order. The first lists selected products that are the ParentRecordID of some other
            // product. The second lists selected products whose code appears in BizStore. The
            // third lists those whose code appears in BizOrderDetail. An empty table means no hit
            // for that check.
            string needCheckSql =//查询已被组合品中使用的产品
                            " select p.ProductCode from BizProductItem p\r\n" +
                            "                            where exists(select 1 from BizProductItem where ParentRecordID=p.RecordID) and p.RecordID in ('" + ToSqlInList(recordIdList) + "')";

            needCheckSql += //查询已被采购需求单中使用的产品
                      " select p.ProductCode from BizProductItem p\r\n"+
                        "                      where exists(select 1 from BizStore where ProductCode=p.ProductCode) and p.RecordID in ('" + ToSqlInList(recordIdList) + "')";

            needCheckSql += //查询已被订单中使用的产品
                      " select p.ProductCode from BizProductItem p\r\n" +
                        "                      where exists(select 1 from BizOrderDetail where ProductCode=p.ProductCode) and p.RecordID in ('" + ToSqlInList(recordIdList) + "')";

            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), needCheckSql);
        }


        /// <summary>
        /// 批量删除组合品前置判断是否已用于其他组合品或采购需求单或订单中
        /// </summary>
        /// <param name="recordIdList">商品Id集合</param>
        public DataTable CheckDeleteCombo(List<string> recordIdList)
        {
            // A selected product is reported when it appears in a combo detail row (PRecordID) or
            // is the PRecordID of a combo header. In both cases the detail row must join to a
            // combo header with IsValid '1', so details of invalid combos are ignored.
            string needCheckSql =
            " select p.ProductCode from BizProductItem p\r\n" +
            "                            where exists\r\n" +
            "                            (select 1 from BizComboProductDetail a\r\n" +
            "                            inner join BizComboProduct b on a.CRecordID=b.RecordID and b.IsValid='1'\r\n" +
            "                            where a.PRecordID=p.RecordID or b.PRecordID=p.RecordID) and p.RecordID in ('" + ToSqlInList(recordIdList) + "')";

            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), needCheckSql).Tables[0];
        }

        /// <summary>
        /// 批量删除产品/组合品(1010产品模块)
        /// </summary>
        /// <param name="recordIdList">商品Id集合</param>
        public ReturnResponse BatchDeleteProduct(List<string> recordIdList)
        {
            // Performs no usage checks itself. CheckDeleteProduct and CheckDeleteCombo are
            // separate calls whose results this method does not consult.
            ReturnResponse resultData = new ReturnResponse();
            List<ExcuteData> sqlList = new List<ExcuteData>();
            SqlParameter[] spAll =
                    {
                        new SqlParameter("@RecordID",DefaultFunction.GetGuid())
                        };

            // Writes one log row per product about to be deleted: each selected product plus every
            // product whose ParentRecordID is a selected ID. Each log row gets a newid() with
            // hyphens removed, lower-cased to 32 hex characters, and is tagged with module '1010'.
            string insertLogSql =
                              " insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID) \r\n" +
                              "                              select lower(replace(newid(),'-','')),getDate(),'" + ToSqlText(tokenResponse.UserID) + "','" + ToSqlText(HttpContext.Current.Request.UserHostAddress) + "','',\r\n" +
                              "                              '用户“" + ToSqlText(tokenResponse.UserName) + "”在产品模块下的产品信息中对产品编号为：“'+p.ProductCode+'”进行了彻底删除操作！','1010' from BizProductItem p \r\n" +//记录操作日志
                              "                              where p.RecordID in ('" + ToSqlInList(recordIdList) + "') or p.ParentRecordID in ('" + ToSqlInList(recordIdList) + "') ";

            sqlList.Add(new ExcuteData(insertLogSql, spAll));

            //记录子产品日志
            string insertLogSql2 =
                     "   insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID) \r\n" +
                     "                              select lower(replace(newid(),'-','')),getDate(),'" + ToSqlText(tokenResponse.UserID) + "','" + ToSqlText(HttpContext.Current.Request.UserHostAddress) + "','',\r\n" +
                     "                              '用户“" + ToSqlText(tokenResponse.UserName) + "”在批量删除操作中将父产品：“'+pp.ProductCode+'”的子产品：“'+p.ProductCode+'”进行了彻底删除','1010' from BizProductItem p \r\n" +//记录操作日志
                     "                              left join BizProductItem pp on p.ParentRecordID =pp.RecordID \r\n" +
                     "                              where (p.RecordID in ('" + ToSqlInList(recordIdList) + "') or p.ParentRecordID in ('" + ToSqlInList(recordIdList) + "')) and isnull(pp.RecordID,'')!='' ";

            sqlList.Add(new ExcuteData(insertLogSql2, spAll));

            // Deletes the selected rows and their direct children only. A product whose parent is
            // one of those children is not matched. The two log statements are listed before this
            // DELETE because they read the rows it removes.
            string deleteSql = "delete from BizProductItem where RecordID in ('" + ToSqlInList(recordIdList) + "') or ParentRecordID in ('" + ToSqlInList(recordIdList) + "')";

            sqlList.Add(new ExcuteData(deleteSql, spAll));
            try
            {
                // All three statements go to ExecuteSqlTrans as one list, in list order. Any
                // exception is not rethrown; it is turned into a failed ReturnResponse carrying
                // the exception message.
                ExcuteData.ExecuteSqlTrans(sqlList, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                resultData.IsSuccess = true;
                resultData.MessageData = "删除成功！";
            }
            catch (Exception ep)
            {
                resultData.IsSuccess = false;
                resultData.MessageData = ep.Message;
            }
       
            return resultData;
        }

        /// <summary>
        /// 批量删除父子产品时拼装删除子产品的公共方法(产品信息模块下的编辑窗体中点删除操作时调用)
        /// </summary>
        /// <param name="RecordID">待删除子产品的产品Id</param>
        /// <param name="ProductCode">待删除子产品的产品编号</param>
        /// <param name="ParentProductCode">父产品的产品编号</param>
        public ExcuteData ReturnDeleteData(string RecordID, string ProductCode, string ParentProductCode)
        {
            // Only builds the statement pair and does not run it. The caller adds the returned
            // ExcuteData to its own statement list. The DELETE precedes the log INSERT in the same
            // text, and every value is passed as a parameter.
            System.Text.StringBuilder sbDelete = new System.Text.StringBuilder();
            sbDelete.Append("delete from BizProductItem ");
            sbDelete.Append(" where RecordID=@RecordID ");

            sbDelete.Append(" insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID) values(@LogRecordID,getdate(),@userID,@ip,@mac,@description,@moduleID) ");

            // HttpContext.Current.Request supplies the IP, so this must run inside a web request.
            // The log text is built in C# from the user name and both product codes, then passed
            // as a single parameter.
            SqlParameter[] Parameters ={
                                              new SqlParameter("@RecordID",System.Data.SqlDbType.Char,32),
                                               new SqlParameter("@LogRecordID",DefaultFunction.GetGuid()),
                                               new SqlParameter("@userID",tokenResponse.UserID), 
                                               new SqlParameter("@ip",System.Web.HttpContext.Current.Request.UserHostAddress), 
                                               new SqlParameter("@mac",""),
                                               new SqlParameter("@description","用户“" + tokenResponse.UserName+ "”在编辑产品编号“" + ParentProductCode + "”时对其子产品“" + ProductCode + "”进行了删除操作！"),
                                               new SqlParameter("@moduleID","1010")
                                               };
            // @RecordID is declared as Char(32) and given its value only here, after the array is
            // built.
            Parameters[0].Value = RecordID;
            ExcuteData ExcuteData = new ExcuteData();
            ExcuteData.ExcuteSql = sbDelete.ToString();
            ExcuteData.Paramters = Parameters;
            return ExcuteData;
        }


        /// <summary>
        /// 是否开启了权限管控(产品模块下调用)
        /// </summary>
        public bool GetIsCheckPermissions()
        {
            bool isCheckPermissions = false;

            // Same switch and same rule as inside GetProductTypeTreeNodeList: true only for a
            // trimmed ParaValue of "1", false when the row is missing.
            string queryParaStr = " select ParaValue from SystemParameter where ParaID='IsCheckPermissions' ";

            DataTable paraDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), queryParaStr).Tables[0];
            if (paraDt != null && paraDt.Rows.Count > 0 && paraDt.Rows[0][0].ToString().Trim() == "1")
            {
                isCheckPermissions = true;
            }

            return isCheckPermissions;
        }

        /// <summary>
        /// 是否在新增产品信息时自动设置发货到仓库的成本为零
        /// </summary>
        public bool GetIsSetPPriceZero()
        {
            bool isSetPPriceZero = false;

            // Reads the IsSetPPriceZero switch. The rule is identical: only a trimmed "1" yields
            // true.
            string queryParaStr = " select ParaValue from SystemParameter where ParaID='IsSetPPriceZero' ";

            DataTable paraDt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), queryParaStr).Tables[0];
            if (paraDt != null && paraDt.Rows.Count > 0 && paraDt.Rows[0][0].ToString().Trim() == "1")
            {
                isSetPPriceZero = true;
            }

            return isSetPPriceZero;
        }


        /// <summary>
        /// 获取“美元”的汇率
        /// </summary>
        public decimal GetUSDRate()
        {
            string sql = "select Rate from CodeCurrency where Code='004'";

            // Takes the first matching row only. If no row exists a CustomException is thrown
            // instead of returning a default rate. A Rate that does not parse as a decimal under
            // the current culture makes decimal.Parse throw.
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                return decimal.Parse(dt.Rows[0][0].ToString());
            }
            else
            {
                throw new CustomException("获取不到币种USD的汇率");
            }

        }

        /// <summary>
        /// 获取产品编号权限角色用户树
        /// </summary>
        /// <param name="companyID">公司Id</param>
        public DataListResponse<ProductPermissionRoleUser> GetProductPermissionRoleUser(string companyID)
        {
            // The result is every valid role of the company, each with its valid users, followed
            // by one extra "无角色" entry. That extra entry holds valid company users who have no
            // SystemRoleUser row at all.
            DataListResponse<ProductPermissionRoleUser> resultData = new DataListResponse<ProductPermissionRoleUser>();
            SqlParameter[] sp =
                {
                    new SqlParameter("@CompanyID",companyID)
                    };
            string sqlStr =
                " select RecordID as RoleID,RoleName from SystemRole where IsValid='1' and CompanyID=@CompanyID ";

            resultData.List = ExtendMethod.ToDataList<ProductPermissionRoleUser>(UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr, sp).Tables[0]);

            // Runs one users query per role. A user who belongs to several roles is listed under
            // each of them.
            foreach (ProductPermissionRoleUser item in resultData.List)
            {
                SqlParameter[] sp2 =
                    {
                        new SqlParameter("@CompanyID",companyID),
                        new SqlParameter("@RoleID",item.RoleID)
                    };

              string  sqlStr2 =
                      " select s2.UserID,s2.UserName from SystemUser s2  \r\n" +
                                " inner join SystemRoleUser s1 on s1.UserID=s2.UserID\r\n" +
                                " where  s2.IsValid='1' and s2.CompanyID=@CompanyID and s1.RoleID=@RoleID ";

                item.RoleUsers = ExtendMethod.ToDataList<PermissionUser>(UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr2, sp2).Tables[0]);

                // A null list from ToDataList is replaced with an empty one, so every real role
                // carries a non-null RoleUsers.
                if(item.RoleUsers == null)
                {
                    item.RoleUsers = new List<PermissionUser>();
                }

            }

            ProductPermissionRoleUser tempProductPermissionRoleUser = new ProductPermissionRoleUser();
            // The extra entry is not stored in SystemRole. Its RoleID is a fresh GUID on every
            // call, so it cannot be matched across calls.
            tempProductPermissionRoleUser.RoleID = DefaultFunction.GetGuid();
            tempProductPermissionRoleUser.RoleName = "无角色";

            SqlParameter[] sp3 =
                    {
                        new SqlParameter("@CompanyID",companyID)
                    };
                  // The left join with "s1.RoleID is null" keeps only users with no role link
                  // anywhere. A user linked only to an invalid role or to another company's role
                  // is therefore in neither this list nor any role above.
                  string sqlStr3 =
                        " select s2.UserID,s2.UserName from SystemUser s2  \r\n" +
                                    " left join SystemRoleUser s1 on s1.UserID=s2.UserID\r\n" +
                                    " where  s2.IsValid='1' and s2.CompanyID=@CompanyID and s1.RoleID is null ";

            tempProductPermissionRoleUser.RoleUsers = ExtendMethod.ToDataList<PermissionUser>(UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sqlStr3, sp3).Tables[0]);

            resultData.List.Add(tempProductPermissionRoleUser);

            return resultData;
        }

        /// <summary>
        /// 根据产品Id获取“可视化用户”字段值(产品信息模块下调用)
        /// </summary>
        /// <param name="recordId">产品Id</param>
        public ReturnResponse GetOpreationUsersByProductRecordID(string recordId)
        {
            ReturnResponse resultData = new ReturnResponse();
            string sql = "select OpreationUsers from BizProductItem where RecordID=@RecordID";

            SqlParameter[] sp ={
                                    new SqlParameter("@RecordID",recordId)
                              };

            var dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, sp).Tables[0];

            // A found row always succeeds. A database null becomes an empty MessageData through
            // DBNull's ToString.
            if (dt != null && dt.Rows.Count > 0)
            {
                resultData.IsSuccess = true;
                resultData.MessageData = dt.Rows[0]["OpreationUsers"].ToString();
                return resultData;
            }
            else
            {
                resultData.IsSuccess = false;
                resultData.MessageData = "所选记录已不存在，请刷新后重试！";
                return resultData;
            }
       
        }

        /// <summary>
        /// 批量设置产品可视化用户
        /// </summary>
        /// <param name="recordIdList">产品Id集合</param>
        /// <param name="opreationUsers">拼装后的可视化用户</param>
        public ReturnResponse UpdateBatchOpreation(List<string> recordIdList, List<string> opreationUsers)
        {
            // The selected user IDs become one comma-delimited string, trimmed and wrapped in
            // commas. For example ["7", " 42"] gives ",7,42,", and an empty list gives ",".
            ReturnResponse resultData = new ReturnResponse();
 
            //首先拼装出可视化用户【OpreationUsers】字段的值
            string opreationUsersResult = ",";

            foreach (string item in opreationUsers)
            {
                opreationUsersResult += item.Trim() + ",";
            }

            try
            {
                // With one record the value overwrites OpreationUsers on that product and its
                // direct children, even when it is just ",". The whole value is passed as the
                // @OpreationUsers parameter.
                if (recordIdList.Count == 1)//如果只是选中单条记录的话
                {
                    System.Text.StringBuilder sbOneUpdate = new System.Text.StringBuilder();
                    sbOneUpdate.Append("update BizProductItem set OpreationUsers=@OpreationUsers ");
                    sbOneUpdate.Append(" where RecordID = '" + ToSqlText(recordIdList[0]) + "' ");

                    sbOneUpdate.Append("update BizProductItem set OpreationUsers=@OpreationUsers ");
                    sbOneUpdate.Append(" where ParentRecordID =  '" + ToSqlText(recordIdList[0]) + "' ");

                    SqlParameter[] sqlParameter ={
                                           new SqlParameter("@OpreationUsers",opreationUsersResult)
                                     };

                    UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sbOneUpdate.ToString(),sqlParameter);
                }
                else//如果选中多条记录
                {
                    System.Text.StringBuilder sbOneUpdate = new System.Text.StringBuilder();
                    // For these three company IDs a multi-record update also overwrites, replacing
                    // the field on the selected products and their direct children, exactly like
                    // the single-record path.
                    if (tokenResponse.CompanyID == 12596 || tokenResponse.CompanyID == 19508 || tokenResponse.CompanyID == 1)
                    {
                        sbOneUpdate.Append(" update BizProductItem set OpreationUsers='" + ToSqlText(opreationUsersResult) + "' ");
                        sbOneUpdate.Append(" where RecordID in  ('" + ToSqlInList(recordIdList) + "') ");

                        sbOneUpdate.Append(" update BizProductItem set OpreationUsers='" + ToSqlText(opreationUsersResult) + "' ");
                        sbOneUpdate.Append(" where ParentRecordID in  ('" + ToSqlInList(recordIdList) + "') ");
                    }
                    else
                    {
                        // For all other companies the multi-record update only adds users, so an
                        // empty selection is rejected with a message instead of being applied.
                        if(opreationUsersResult== ",")
                        {
                            resultData.IsSuccess = false;
                            resultData.MessageData = "请勾选相关的可视化用户!";
                            return resultData;
                        }

                        foreach (string item in opreationUsers)
                        {
                            string oneUser = ToSqlText(item.Trim());

                            // For each user, ",id," is appended only where charindex finds it
                            // missing, and a null field starts from ",". For example, adding 42 to
                            // ",7," gives ",7,42,", and to null gives ",42,". Existing users are
                            // never removed on this path. A second statement gives the direct
                            // children the same treatment.
                            sbOneUpdate.Append(" update BizProductItem set OpreationUsers=isnull(OpreationUsers,',')+'"+ oneUser + ",' ");
                            sbOneUpdate.Append(" where RecordID in ('" + ToSqlInList(recordIdList) + "') and charindex('," + oneUser + ",',isnull(OpreationUsers,''))<1  ");

                            sbOneUpdate.Append(" update BizProductItem set OpreationUsers=isnull(OpreationUsers,',')+'" + oneUser + ",'");
                            sbOneUpdate.Append(" where ParentRecordID in ('" + ToSqlInList(recordIdList) + "') and charindex('," + oneUser + ",',isnull(OpreationUsers,''))<1  ");

                            sbOneUpdate.Append(Environment.NewLine);//这里换行一下
                        }
                    }
                    
                    // All statements built above go in a single ExecuteSql call. Any exception is
                    // returned as a failure message with IsSuccess false.
                    UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sbOneUpdate.ToString());
                }
            }
            catch (Exception ep)
            {
                resultData.IsSuccess = false;
                resultData.MessageData = ep.Message;
                return resultData;
            }

            resultData.IsSuccess = true;
            return resultData;
        }

        /// <summary>
        /// 产品批量设置父产品
        /// </summary>
        /// <param name="recordIdList">待设置的产品ID集合</param>
        /// <param name="parentProductCode">父产品代码</param>
        public ReturnResponse BatchSetParent(List<string> recordIdList, string parentProductCode)
        {
            ReturnResponse resultData = new ReturnResponse();
            try
            {
                // A blank or whitespace parent code means "clear the parent". A null code throws
                // inside the try and comes back as the failure message.
                if (parentProductCode.Trim() == string.Empty)
                {
                    //写入操作日志
                    string insertLogSql =
                                  " insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID) \r\n" +
                                  "                              select lower(replace(newid(),'-','')),getDate(),'" + ToSqlText(tokenResponse.UserID) + "','" + ToSqlText(HttpContext.Current.Request.UserHostAddress) + "','',\r\n" +
                                "                              case when pp.RecordID is null then \r\n" +
                                 "                              '用户“" + ToSqlText(tokenResponse.UserName) + "”在批量设置父产品操作中将产品编号：“'+p.ProductCode+'”的父产品设置为空'\r\n" +
                                "                              else\r\n" +
                                  "                              '用户“" + ToSqlText(tokenResponse.UserName) + "”在批量设置父产品操作中将父产品：“'+pp.ProductCode+'”的子产品：“'+p.ProductCode+'”的父产品设置为空' end,'1010' from BizProductItem p \r\n" +
                                  "                              left join BizProductItem pp on p.ParentRecordID =pp.RecordID \r\n" +
                                  "                              where p.RecordID in ('" + ToSqlInList(recordIdList) + "') and isnull(p.ParentRecordID,'')!='' ";


                    // The parent is cleared by setting ParentRecordID to an empty string, not
                    // NULL, for every selected product.
                    insertLogSql += " update  BizProductItem set ParentRecordID ='' where RecordID in ('" + ToSqlInList(recordIdList) + "') ";

                    UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), insertLogSql);
                }
                else
                {
                    //查询父产品信息
                    string queryParentInfoSql = " select RecordID from BizProductItem where ProductCode=@ProductCode ";

                    SqlParameter[] sqlParameter ={
                                           new SqlParameter("@ProductCode",parentProductCode)
                                     };

                    // Only the first row is used if several products share this ProductCode.
                    DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), queryParentInfoSql, sqlParameter).Tables[0];
                    if (dt.Rows.Count == 0)
                    {
                        resultData.IsSuccess = false;
                        resultData.MessageData = "您填写的父产品编号在系统中不存在，请检查！";
                        return resultData;
                    }
                    else
                    {
                        string parentId = dt.Rows[0]["RecordID"].ToString();
                        // Rejects the request when the chosen parent is one of the products being
                        // changed, so no product becomes its own parent. Nothing is written in
                        // that case.
                        if (recordIdList.Contains(parentId))
                        {
                            resultData.IsSuccess = false;
                            resultData.MessageData = "产品编号：“" + parentProductCode + "”不能将自身设为父产品，设置失败！";
                            return resultData;
                        }

                        //写入操作日志
                        string insertLogSql =
                                      " insert into SystemLog(RecordID,OperDate,UserID,IP,MAC,Description,MouduleID) \r\n" +
                                      "                              select lower(replace(newid(),'-','')),getDate(),'" + ToSqlText(tokenResponse.UserID) + "','" + ToSqlText(HttpContext.Current.Request.UserHostAddress) + "','',\r\n" +
                                        "                              case when pp.RecordID is null then\r\n" +
                                      "                              '用户“" + ToSqlText(tokenResponse.UserName) + "”在批量设置父产品操作中将产品编号：“'+p.ProductCode+'”的父产品设置为“" + ToSqlText(parentProductCode) + "”'\r\n" +
                                        "                               else\r\n" +
                                  "                              '用户“" + ToSqlText(tokenResponse.UserName) + "”在批量设置父产品操作中将父产品：“'+pp.ProductCode+'”的子产品：“'+p.ProductCode+'”的父产品设置为“" + ToSqlText(parentProductCode) + "”' end,'1010' from BizProductItem p \r\n" +
                                  "                              left join BizProductItem pp on p.ParentRecordID =pp.RecordID \r\n" +
                                  "                              where p.RecordID in ('" + ToSqlInList(recordIdList) + "') and isnull(p.ParentRecordID,'')!='" + ToSqlText(parentId) + "' ";


                        insertLogSql += " update  BizProductItem set ParentRecordID ='" + ToSqlText(parentId) + "' where RecordID in ('" + ToSqlInList(recordIdList) + "') ";

                        UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), insertLogSql);
                    }
                }
            }
            catch (Exception ep)
            {
                resultData.IsSuccess = false;
                resultData.MessageData = ep.Message;
                return resultData;
            }

            resultData.IsSuccess = true;
            return resultData;
        }

        /// <summary>
        /// 转义SQL字符串常量中的单引号
        /// </summary>
        /// <param name="value">待拼入SQL字符串常量的值</param>
        private static string ToSqlText(object value)
        {
            // Convert.ToString turns null into an empty string, and each single quote is doubled
            // so the value stays inside a quoted SQL literal. For example, O'Neil becomes O''Neil.
            return Convert.ToString(value).Replace("'", "''");
        }

        /// <summary>
        /// 拼装SQL中in条件的值列表(已转义单引号)
        /// </summary>
        /// <param name="values">值集合</param>
        private static string ToSqlInList(List<string> values)
        {
            // Joins the escaped values with "','", and the caller supplies the outer quotes and
            // parentheses. For example ["a","b"] gives a','b, which becomes IN ('a','b'). An empty
            // list gives IN ('').
            return string.Join("','", values.Select(v => ToSqlText(v)).ToArray());
        }

    }
}
