/*
 * Manages a product-category table (CodeProductType) whose rows form a tree through UpperCode,
 * with an empty or null UpperCode marking a top-level row and the depth held to three levels.
 * List, export and tree-picker queries first find matching rows and then load children one query
 * per node. Add and edit each run a Check method first and write only if that check succeeds. The
 * checks compute a node's depth with a recursive CTE that starts from the valid top-level rows.
 * Renaming a code and batch deletion both carry the change through to child categories and to
 * BizProductItem.ProductTypeCode. Every query takes its connection from tokenResponse.DBconnstr
 * passed through DefaultFunction.ToDBConneactionDESDecrype, and every write stamps audit fields
 * from tokenResponse.UserID.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using CodeProductType = QUASATOR.Model.BaseData.Response.CodeProductType;

namespace QUASATOR.Business.BaseData
{
    public class ProductTypeBussiness : BaseBussiness
    {
        /// <summary>
        /// Keeps the tokenResponse inherited from BaseBussiness and points it at
        /// BaseBussiness.MainDBConn, so methods that stamp UserID get whatever that inherited token
        /// already holds.
        /// </summary>
        public ProductTypeBussiness( )
        {
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        /// <summary>
        /// Replaces the whole token, so the caller's token supplies both the connection string used
        /// by every query and the UserID written into the audit columns.
        /// </summary>
        public ProductTypeBussiness( TokenResponse token )
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSqlValue( string value )
        {
            // Doubles each single quote so a value can sit inside a quoted SQL literal, for
            // example O'Neil becomes O''Neil; null is returned unchanged, and a plain string
            // concatenation then adds nothing for it.
            return value == null ? null : value.Replace( "'", "''" );
        }

        /// <summary>
        /// 获取产品分类查询列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataListResponse<CodeProductType> GetProductTypeList( QueryProductTypeListRequest req )
		{
            // Unlike the other methods, this one goes through BaseBLL.GetDataSetAll, because the
            // batch built below returns two result sets (a page and a count) that are read from
            // one DataSet.
            BaseBLL<CodeProductType> bll = new BaseBLL<CodeProductType>( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), false );
            DataListResponse<CodeProductType> result = new DataListResponse<CodeProductType>( );
            // The {0} placeholder is filled with sbField later, so the same filter text can serve
            // as the anchor of the recursive CTE.
            string sbSQL = @" select {0} from CodeProductType c ";
            string sbField = @" c.Code,c.CName,c.EName,c.UpperCode,c.Remark,c.OrderID ";
            sbSQL +=@"  where c.IsValid='1'  ";
			// Each non-empty filter adds a trimmed substring LIKE match. Filters are combined with
			// AND, and % or _ typed by the user still act as LIKE wildcards.
			if( StringHelper.IsNotNull( req.Code ) )
			{
                sbSQL += @" and c.Code like '%" + EscapeSqlValue( req.Code.Trim() ) + @"%' ";	
			}
            if (StringHelper.IsNotNull(req.CName))
			{
                sbSQL += @" and c.CName like '%" + EscapeSqlValue( req.CName.Trim() ) + @"%' ";	
			}
            if (StringHelper.IsNotNull(req.EName))
			{
                sbSQL += @" and c.EName like '%" + EscapeSqlValue( req.EName.Trim() ) + @"%' ";
			}
            // The recursive member joins each row to its parent (t1.Code = t2.UpperCode), so the
            // CTE climbs from every matching row up to its top-level ancestor. Searching for a
            // second- or third-level name therefore still yields the root that contains it. Rows
            // whose Code equals their own UpperCode are skipped so the recursion cannot loop on
            // them. The result is kept in #tableType so the page query and the count query below
            // read the same set.
            string strGetRecordNumber = @"with tableType as (" + string.Format( sbSQL, sbField )+ @"union all
                            select t1.Code,t1.CName,t1.EName,t1.UpperCode,t1.Remark,t1.OrderID from CodeProductType t1
                            inner join tableType t2 on t1.Code = t2.UpperCode
                            where t1.Code != t1.UpperCode and t1.IsValid = '1') select * into #tableType from tableType ";
            string sbOrderBy =@" order by OrderID ";
            // Only rows with an empty or null UpperCode are kept, and DISTINCT merges a root
            // reached from several matching descendants. Row numbers are assigned in OrderID
            // order.
            string SQL = @" select row_number() over (" + sbOrderBy + ") as RowNumber, k.* from(select distinct c.Code,c.CName,c.EName,c.UpperCode,c.Remark,c.OrderID from #tableType c where isnull(c.UpperCode,'')='')k ";
            // The window is half-open on the left. For example, PageNum 2 with PageSize 10 keeps
            // RowNumber 11 through 20, and PageNum 1 keeps 1 through PageSize. A PageNum of 0 or
            // below gives a window that lies wholly at or below zero, so no rows are returned.
            strGetRecordNumber += @" select * from ( " + SQL + @")m where  m.RowNumber > " + ( ( req.PageNum - 1 ) * req.PageSize ).ToString() + @" and m.RowNumber <= " + ( req.PageSize * req.PageNum ).ToString();
            // This count repeats the distinct-root query without the row window, so Total is the
            // number of matching roots across all pages. The SELECT INTO above returns no rows, so
            // this count comes back as the second result set.
            strGetRecordNumber += @"  select  count(1) as Count from(select distinct c.Code,c.CName,c.EName,c.UpperCode,c.Remark,c.OrderID from #tableType c where isnull(c.UpperCode,'')='')k ";
            strGetRecordNumber += @" drop table #tableType ";
            try
            {
                DataSet ds = bll.GetDataSetAll( strGetRecordNumber );
                // Tables[1] is the count and Tables[0] is the page, following the order of the
                // SELECT statements in the batch.
                result.Total = Convert.ToInt32( ds.Tables[1].Rows[0]["Count"] );
                result.List = ds.Tables[0].ToDataList<CodeProductType>( );
                // Fills in two levels below each root, matching the three-level depth limit the
                // Check methods enforce. This costs one extra query per root and one per child.
                foreach (CodeProductType item in result.List)
                {
                    item.children = GetTypeInfoByUpperCode( item.Code ).ToDataList<CodeProductType>( );
                    foreach (CodeProductType item2 in item.children)
                    {
                        item2.children = GetTypeInfoByUpperCode( item2.Code ).ToDataList<CodeProductType>( );
                        // An empty child list is replaced with null, so leaf nodes carry no
                        // children collection rather than an empty one.
                        if (item2.children.Count == 0)
                            item2.children = null;
                    }
                    if (item.children.Count == 0)
                        item.children = null;
                }
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 根据UpperCode获取下级产品分类信息
        /// </summary>
        /// <param name="UpperCode"></param>
        /// <returns></returns>
        public DataTable GetTypeInfoByUpperCode( string UpperCode )
        {
            // Filters only on UpperCode and IsValid. Passing an empty string returns valid rows
            // whose UpperCode is exactly empty, but not rows where it is null.
            string strSql = "select * from CodeProductType where UpperCode='" + EscapeSqlValue( UpperCode ) + "' and isvalid='1'  order by OrderID";
            return UserDbHelperSQL.Query( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), strSql ).Tables[0];
        }

        /// <summary>
        /// 获取产品分类树需要绑定的数据
        /// </summary>
        /// <returns></returns>
        public DataListResponse<ProductTypeTreeSelectNode> GetProductTypeTreeSelectNodeList( )
		{
            DataListResponse<ProductTypeTreeSelectNode> result = new DataListResponse<ProductTypeTreeSelectNode>( );
            // Top-level rows are those with an empty or null UpperCode. The columns are aliased to
            // title and value so ToDataList can fill ProductTypeTreeSelectNode by name.
            string sqlQuery = "select CName as title,Code as value from CodeProductType where (UpperCode='' or UpperCode is null) and isvalid='1'  order by OrderID";
            result.List = UserDbHelperSQL.Query( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), sqlQuery ).Tables[0].ToDataList<ProductTypeTreeSelectNode>( );
            // Only one level of children is loaded here, so the picker shows roots and their
            // direct children and never third-level nodes. A category at the third level cannot be
            // chosen as a parent anyway.
            foreach (ProductTypeTreeSelectNode first in result.List)
            {
                // value is trimmed before the lookup, so trailing spaces in the stored code do not
                // stop the equality match against UpperCode.
                first.children = GetTypeCodeByUpperCode( first.value.Trim( ) ).ToDataList<ProductTypeTreeSelectNode>( );
            }
            return result;
        }

        /// <summary>
        /// 根据UpperCode获取分类信息
        /// </summary>
        /// <param name="UpperCode"></param>
        /// <returns></returns>
        public DataTable GetTypeCodeByUpperCode( string UpperCode )
        {
            string strSql = "select CName as title,Code as value from CodeProductType where UpperCode='" + EscapeSqlValue( UpperCode ) + "' and isvalid='1'  order by OrderID";
            return UserDbHelperSQL.Query( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), strSql ).Tables[0];
        }

        /// <summary>
        /// 根据UpperCode获取分类信息(适用编辑时不能选择自己作为上级分类的情况下循环绑定所有的产品分类)
        /// </summary>
        /// <param name="UpperCode"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public DataTable GetTypeCodeByUpperCode( string UpperCode, string code )
        {
            // This overload takes parameters instead of escaped literals and adds Code != @code,
            // so the category being edited is left out of its parent's child list.
            SqlParameter[] parameters = { new SqlParameter( "@code", code ) ,
                                          new SqlParameter( "@UpperCode", UpperCode ) };
            string strSql = "select CName as title,Code as value from CodeProductType where UpperCode=@UpperCode and Code !=@code and isvalid='1' order by OrderID";
            return UserDbHelperSQL.Query( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), strSql, parameters ).Tables[0];
        }

        /// <summary>
        /// 获取产品分类树需要绑定的数据(适用编辑时不能选择自己作为上级分类的情况下循环绑定所有的产品分类)
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public DataListResponse<ProductTypeTreeSelectNode> GetProductTypeTreeSelectNodeListExceptSelf( string code )
		{
            DataListResponse<ProductTypeTreeSelectNode> result = new DataListResponse<ProductTypeTreeSelectNode>( );
            SqlParameter[] parameters = { new SqlParameter( "@code", code ) };
            // Leaves the edited category out of the roots. Because its children are loaded only
            // under roots that remain, a root being edited takes its whole branch out of the
            // picker.
            string sqlQuery = "select CName as title,Code as value from CodeProductType where (UpperCode='' or UpperCode is null) and isvalid='1' and Code !=@code order by OrderID";
            result.List = UserDbHelperSQL.Query( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), sqlQuery, parameters ).Tables[0].ToDataList<ProductTypeTreeSelectNode>( );
            foreach (ProductTypeTreeSelectNode first in result.List)
            {
                // The same excluded code is passed down, so the edited category is also left out
                // when it sits at the second level.
                first.children = GetTypeCodeByUpperCode( first.value.Trim( ), code ).ToDataList<ProductTypeTreeSelectNode>( );
            }
            return result;
        }

        /// <summary>
        /// 新增产品分类
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ReturnResponse AddProductType( CodeProductType request )
		{
            // The check result becomes the response. On failure its joined messages go back to the
            // caller and nothing is written.
            ReturnResponse result = new ReturnResponse( );
            result = CheckAddProductType( request );
			if( ! result.IsSuccess )
				return result;
            // Audit and status fields are set on the server from the token and the clock. Values
            // the caller sent for them are overwritten, and a new row always starts with OrderID
            // 0.
            request.InputUserID = tokenResponse.UserID;
            request.InputDate = DateTime.Now;
            request.UpdateUserID = tokenResponse.UserID;
            request.UpdateDate = DateTime.Now;
            request.IsValid = "1";
            request.OrderID = 0;

            try
            {
                // The boolean from Add is not examined. Only an exception turns the result into a
                // failure, with the exception message as MessageData.
                Add( request );
                result.IsSuccess = true;
                return result;
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.MessageData = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 检查新增产品分类是否符合要求
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ReturnResponse CheckAddProductType( CodeProductType request )
        {
            ReturnResponse result = new ReturnResponse( );
            // Code and UpperCode are trimmed before binding, so both must be non-null. An empty
            // UpperCode means the new row is top-level. CName is bound untrimmed.
            SqlParameter[] parameters = { new SqlParameter( "@Code", request.Code.Trim() ),
                                           new SqlParameter("@CName",request.CName),
                                          new SqlParameter("@UpperCode",request.UpperCode.Trim())};
            // One batch returns three result sets. The first has rows if the code is already in
            // use. The second has rows if the same name already exists under the same parent. The
            // third gives the depth of the chosen parent. For an empty parent it returns the
            // constant level 1. Otherwise a recursive CTE numbers every node reachable from the
            // valid roots (root = 1, its child = 2, and so on) and returns the parent's row. A
            // parent that does not exist, or that cannot be reached from a valid root, yields no
            // row.
            string strSql = @" select 1 from CodeProductType where Code=@Code and IsValid='1' 
                            select 1 from CodeProductType where CName =@CName and isnull(UpperCode,'')=@UpperCode and IsValid='1' 
                            if @UpperCode=''
                            begin
                               select level=1
                            end
                            else
                            begin 
                                 with tableType as
                                (select level=1,t1.Code from CodeProductType t1 where t1.IsValid='1' and isnull(t1.UpperCode,'')=''
                                 union all
                                 select level=t.level+1,t2.Code from CodeProductType t2
                                 inner join tableType t on t2.UpperCode=t.Code)
                                 select * from tableType where tableType.Code=@UpperCode 
                            end ";
            DataSet ds = UserDbHelperSQL.Query( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), strSql, parameters );
            // 检查产品分类编号是否存在
            List<string> msgList = new List<string>( );
            if( ds.Tables[0].Rows.Count > 0 )
            {
                msgList.Add( "产品分类编号在系统中已存在" );
            }
            if (ds.Tables[1].Rows.Count > 0)
            {
                msgList.Add("产品分类中文名在所选上级分类层级下已存在");
            }
            // No row in the third set means the parent was not found.
            if (ds.Tables[2].Rows.Count == 0)
            {
                msgList.Add("上级分类在系统中不存在");
            }
            else
            {
                int level = int.Parse(ds.Tables[2].Rows[0]["level"].ToString().Trim());

                // The parent's level is the depth the new row hangs from. For example, a parent at
                // level 2 puts the new row at level 3, which is allowed, while a parent at level 3
                // would put it at level 4, which is refused. For a top-level insert the constant
                // level 1 passes.
                if (level >= 3)
                {
                    msgList.Add("上级分类是第三层分类，不能作为上级分类");
                }

            }
            if( msgList.Count > 0 )
            {
                result.IsSuccess = false;
                // All failures found are reported together, joined with <br> for display as HTML.
                result.MessageData = string.Join( "<br>", msgList.ToArray() );
                return result;
            }
            
            result.IsSuccess = true;
            return result;
        }

        /// <summary>
        /// 检查新增时系统是否已存在编号相同的产品分类
        /// </summary>
        /// <param name="Code"></param>
        /// <returns></returns>
        public bool CheckCodeIsExists( string Code )
        {
            // Reports whether a valid row already uses the code. It runs the same query as the
            // first result set in CheckAddProductType, but as a standalone call.
            bool isHave = false;
            SqlParameter[] parameters = { new SqlParameter( "@Code", Code ) };
			string strSql = @" select 1 from CodeProductType where Code=@Code and IsValid='1' ";
            DataTable dr = UserDbHelperSQL.Query( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), strSql, parameters ).Tables[0];
			if( dr.Rows.Count > 0 )
			{
				isHave = true;
			}
            return isHave;
        }

        /// <summary>
        /// 检查新增时系统在选择的层级下是否已存在中文名称相同的产品分类
        /// </summary>
        /// <param name="CName"></param>
        /// <param name="UpperCode"></param>
        /// <returns></returns>
        public bool CheckCNameIsExists(string CName, string UpperCode)
        {
            bool isHave = false;
            SqlParameter[] parameters = {   new SqlParameter("@CName",CName),
                                          new SqlParameter("@UpperCode",UpperCode)};
            // isnull maps a null UpperCode to an empty string, so an empty UpperCode argument
            // matches top-level names whether they are stored as null or as empty.
            string strSql = @" select 1 from CodeProductType where CName =@CName and isnull(UpperCode,'')=@UpperCode and IsValid='1' ";
            DataTable dr = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters).Tables[0];
            if (dr.Rows.Count > 0)
            {
                isHave = true;
            }
            return isHave;
        }

        /// <summary>
        /// 检查在上级分类是否在系统中存在
        /// </summary>
        /// <param name="UpperCode"></param>
        /// <returns></returns>
        public bool CheckUpperCodeIsExists(string UpperCode)
        {
            // A blank parent stands for top level and counts as existing without a query. A null
            // argument throws when Trim is called.
            if (UpperCode.Trim() == "") 
                return true;
            bool isHave = false;
            SqlParameter[] parameters = { new SqlParameter("@UpperCode", UpperCode) };
            string strSql = @" select 1 from CodeProductType where Code=@UpperCode and IsValid='1'  ";
            DataTable dr = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters).Tables[0];
            if (dr.Rows.Count > 0)
            {
                isHave = true;
            }
            return isHave;
        }

        /// <summary>
        /// 新增产品分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Add( CodeProductType model )
		{
            StringBuilder strSql = new StringBuilder( );
			strSql.Append( "insert into CodeProductType(" );
            // The column list and the values list must stay in the same order as the parameters
            // array below, because the values are assigned by index (0 = Code through 10 =
            // OrderID).
            strSql.Append("Code,CName,EName,UpperCode,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,IsValid,OrderID)" );
			strSql.Append( " values (" );
            strSql.Append("@Code,@CName,@EName,@UpperCode,@InputUserID,@InputDate,@UpdateUserID,@UpdateDate,@Remark,@IsValid,@OrderID)" );
            SqlParameter[] parameters = {
					new SqlParameter("@Code", SqlDbType.VarChar,50),
					new SqlParameter("@CName", SqlDbType.NVarChar,100),
					new SqlParameter("@EName", SqlDbType.NVarChar,100),
					new SqlParameter("@UpperCode", SqlDbType.VarChar,50),
					new SqlParameter("@InputUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@InputDate", SqlDbType.DateTime),
					new SqlParameter("@UpdateUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@IsValid", SqlDbType.Char,1),
					new SqlParameter("@OrderID", SqlDbType.SmallInt,2)};
			parameters[0].Value = model.Code;
			parameters[1].Value = model.CName;
			parameters[2].Value = model.EName;
			parameters[3].Value = model.UpperCode;
			parameters[4].Value = model.InputUserID;
			parameters[5].Value = model.InputDate;
			parameters[6].Value = model.UpdateUserID;
			parameters[7].Value = model.UpdateDate;
			parameters[8].Value = model.Remark;
			parameters[9].Value = model.IsValid;
			parameters[10].Value = model.OrderID;
            // Returns true only when the helper reports a positive count from the insert.
            int rows = UserDbHelperSQL.ExecuteSql( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), strSql.ToString(), parameters );
			if( rows > 0 )
			{
				return true;
			}
			else
			{
				return false;
			}
        }

        /// <summary>
        /// 获取产品分类详细信息
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public ReturnResponse GetProductTypeInfoByCode(string code )
        {
            ReturnResponse result = new ReturnResponse( );
            // The self left join adds the parent's name as UpperCName and keeps a row even for
            // top-level categories. The requested code is echoed back as OriCode so an edit can
            // send it back as the original key. There is no IsValid filter, so invalid rows are
            // also returned.
            string strSql = @" select *,uc.CName as UpperCName,c.Code as OriCode from CodeProductType c 
                            left join CodeProductType uc on c.UpperCode=uc.Code
                            where c.Code=@Code ";
            SqlParameter[] parameters = { new SqlParameter( "@Code", code ) };
            DataTable dr = UserDbHelperSQL.Query( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), strSql, parameters ).Tables[0];
            if( dr != null && dr.Rows.Count > 0 )
            {
                // Only the first mapped row is returned, placed in MessageData as a
                // CodeProductType object.
                result.MessageData = QUASATOR.Common.ExtendMethod.ToDataList<CodeProductType>(dr).First( );
                result.IsSuccess = true;
                return result;
            }
            result.IsSuccess = false;
            result.MessageData = "产品分类信息已不存在,请刷新后重试";
            return result;
        }

        /// <summary>
        /// 检查编辑的产品分类是否符合要求
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ReturnResponse CheckEditProductType( CodeProductType request )
        {
            ReturnResponse result = new ReturnResponse( );
            // OriCode is the key before editing. Excluding it from the code and name checks lets a
            // category keep its own code and name without clashing with itself.
            SqlParameter[] parameters = { new SqlParameter( "@Code", request.Code.Trim() ),
                                          new SqlParameter("@CName",request.CName),
                                          new SqlParameter("@UpperCode",request.UpperCode.Trim()),
                                          new SqlParameter("@OriCode",request.OriCode)};
            // The batch returns four result sets. The first two are the code and name checks, the
            // third is the new parent's level as in the add check, and the fourth is the height of
            // the edited category's own subtree (1 for a leaf, 2 if it has children, and so on).
            // For a top-level target both values are constants. The leading semicolon on the
            // second WITH ends the previous statement, which T-SQL requires before a CTE.
            string strSql = @" select 1 from CodeProductType where Code=@Code and Code!=@OriCode and IsValid='1'
                            select 1 from CodeProductType where CName =@CName and isnull(UpperCode,'')=@UpperCode and Code!=@OriCode and IsValid='1' 
                            if @UpperCode=''
                            begin
                               select level=1
                               select maxLevel=1
                            end
                            else
                            begin 
                                 with tableType as
                                (select level=1,t1.Code from CodeProductType t1 where t1.IsValid='1' and isnull(t1.UpperCode,'')=''
                                 union all
                                 select level=t.level+1,t2.Code from CodeProductType t2
                                 inner join tableType t on t2.UpperCode=t.Code)
                                 select * from tableType where tableType.Code=@UpperCode 
                                ;with tableType as
                                (select level=1,t1.Code from CodeProductType t1 where t1.IsValid='1' and t1.Code=@OriCode
                                union all
                                select level=t.level+1,t2.Code from CodeProductType t2
                                inner join tableType t on t2.UpperCode=t.Code)
                                select max(level) as maxLevel from tableType
                            end ";
            DataSet ds = UserDbHelperSQL.Query( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), strSql, parameters );
            // 检查产品分类编号是否存在
            List<string> msgList = new List<string>( );
            if( ds.Tables[0].Rows.Count > 0 )
            {
                msgList.Add( "产品分类编号在系统中已存在" );
            }
            if (ds.Tables[1].Rows.Count > 0)
            {
                msgList.Add("产品分类中文名在所选上级分类层级下已存在");
            }
            if (ds.Tables[2].Rows.Count == 0)
            {
                msgList.Add("上级分类在系统中不存在");
            }
            else
            {
                int level = int.Parse(ds.Tables[2].Rows[0]["level"].ToString().Trim());

                if (level >= 3)
                {
                    msgList.Add("上级分类是第三层分类，不能作为上级分类");
                }
                else
                {
                    // MAX over an empty set returns one row holding NULL, which becomes an empty
                    // string. So an OriCode that is no longer a valid row lands here rather than
                    // failing on Rows[0].
                    if (ds.Tables[3].Rows[0]["maxLevel"].ToString().Trim() == string.Empty)
                    {
                        msgList.Add("产品分类在系统中已不存在");
                    }
                    else
                    {
                        int maxLevel = int.Parse(ds.Tables[3].Rows[0]["maxLevel"].ToString().Trim());

                        // The deepest node after the move sits at parent level + subtree height.
                        // For example, moving a category that has one level of children (maxLevel
                        // 2) under a level-2 parent gives 2 + 2 = 4, which is refused. The same
                        // category under a level-1 parent gives 3, which is allowed.
                        if (maxLevel + level > 3)
                        {
                            msgList.Add("保存后会存在大于第三层的分类");
                        }
                    }
                }
                

            }
            if (msgList.Count > 0)
            {
                result.IsSuccess = false;
                result.MessageData = string.Join("<br>", msgList.ToArray());
                return result;
            }

            result.IsSuccess = true;
            return result;
        }

        /// <summary>
        /// 编辑产品分类
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public bool Update( CodeProductType model )
		{
			StringBuilder strSql=new StringBuilder();
            // OriCode is compared without trimming while Code is trimmed, so trailing spaces on
            // OriCode send the request down the rename branch.
            if (model.Code.Trim() == model.OriCode)
            {
                strSql.Append("update CodeProductType set ");
                strSql.Append("CName=@CName,");
                strSql.Append("EName=@EName,");
                strSql.Append("UpperCode=@UpperCode,");
                strSql.Append("UpdateUserID=@UpdateUserID,");
                strSql.Append("UpdateDate=@UpdateDate,");
                strSql.Append("Remark=@Remark ");
                strSql.Append(" where Code=@Code ");
            }
            else
            {
                // When the code changes, the row is renamed by OriCode. Product items and direct
                // children that pointed at OriCode are then repointed to the new code in the same
                // batch, so references follow the renamed row.
                strSql.Append("update CodeProductType set ");
                strSql.Append("Code=@Code,");
                strSql.Append("CName=@CName,");
                strSql.Append("EName=@EName,");
                strSql.Append("UpperCode=@UpperCode,");
                strSql.Append("UpdateUserID=@UpdateUserID,");
                strSql.Append("UpdateDate=@UpdateDate,");
                strSql.Append("Remark=@Remark ");
                strSql.Append(" where Code=@OriCode ");
                strSql.Append(" update BizProductItem set ProductTypeCode=@Code where ProductTypeCode=@OriCode ");
                strSql.Append(" update CodeProductType set UpperCode=@Code where UpperCode=@OriCode ");
            }
            // The first seven parameters are typed and filled by index below. OriCode is bound
            // directly with an inferred type. The update path that does not rename leaves @OriCode
            // unused.
            SqlParameter[] parameters = {
					new SqlParameter("@CName", SqlDbType.NVarChar,100),
					new SqlParameter("@EName", SqlDbType.NVarChar,100),
					new SqlParameter("@UpperCode", SqlDbType.VarChar,50),
					new SqlParameter("@UpdateUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@Remark", SqlDbType.NVarChar,500),
					new SqlParameter("@Code", SqlDbType.VarChar,50),
                    new SqlParameter("@OriCode", model.OriCode)};
			parameters[0].Value = model.CName;
			parameters[1].Value = model.EName;
			parameters[2].Value = model.UpperCode;
			parameters[3].Value = model.UpdateUserID;
			parameters[4].Value = model.UpdateDate;
			parameters[5].Value = model.Remark;
			// The trimmed code is what gets stored and what the rename batch writes into
			// BizProductItem and into child UpperCode values.
			parameters[6].Value = model.Code.Trim();
            int rows = UserDbHelperSQL.ExecuteSql( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), strSql.ToString(), parameters );
			if( rows > 0 )
		   	{
				return true;
			}
			else
			{
				return false;
			}
        }

        /// <summary>
        /// 编辑产品分类
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ReturnResponse EditProductType( CodeProductType request )
        {
            ReturnResponse result = new ReturnResponse( );
            // Editing uses the same validate-then-write order as adding, so Update runs only after
            // all four checks in CheckEditProductType pass.
            result = CheckEditProductType( request );
            if( ! result.IsSuccess )
                return result;
            // Only the update audit fields are set here. Input fields and IsValid are not part of
            // the update statement and keep their stored values.
            request.UpdateUserID = tokenResponse.UserID;
            request.UpdateDate = DateTime.Now;

            try
            {
                // As with Add, Update's boolean is ignored, and only an exception marks the
                // response as failed.
                Update( request );
                result.IsSuccess = true;
                return result;
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.MessageData = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 批量删除产品分类
        /// </summary>
        /// <param name="ilKeyID"></param>
        /// <returns></returns>
        public ReturnResponse BatchDeleteProductType( List<string> ilKeyID )
		{
            ReturnResponse result = new ReturnResponse( );
            StringBuilder sbSQL = new StringBuilder( );
            // The table variable holds the codes to remove for one requested key at a time. It is
            // declared once and emptied at the end of each key's block.
            sbSQL.Append( "declare @AllProductCode table(Code varchar(50)) " );
            for( int i = 0; i < ilKeyID.Count; i++ )
            {
                // For each key, a recursive CTE collects the key and every descendant by following
                // UpperCode downward. Product items in those categories have ProductTypeCode set
                // to null, and the category rows are then deleted outright rather than marked
                // invalid. The leading semicolon ends the previous statement before WITH.
                string sbCurrentSQL = @";with temp as
                                    (
                                       select Code from CodeProductType where Code='" + EscapeSqlValue( ilKeyID[i] ) + "'";
                sbCurrentSQL +=@"   union all
                                       select a.Code from CodeProductType a inner join temp b on a.UpperCode=b.Code 
                                    )
                                    insert @AllProductCode(Code) select Code from temp
                                    update BizProductItem set ProductTypeCode=null where ProductTypeCode in (select Code from @AllProductCode)
                                    delete from CodeProductType where Code in (select Code from @AllProductCode)
                                    delete from @AllProductCode  ";
                sbSQL.Append( sbCurrentSQL );
            }
            try
            {
                // All keys go to the server as a single batch. An empty list sends only the
                // DECLARE, so nothing is changed and success is returned.
                UserDbHelperSQL.ExecuteSql( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), sbSQL.ToString( ) );
                result.IsSuccess = true;
                return result;
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.MessageData = ex.Message;
                return result;
            }
        }

        /// <summary>
        /// 保存分类排序
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public ReturnResponse SaveProductTypeOrder( SaveOrderRequest request )
        {
            ReturnResponse result = new ReturnResponse( );
            try
            {
                StringBuilder sbSql = new StringBuilder( );
                foreach (ProductTypeOrder item in request.OrderData)
                {
                    // A null OrderID is replaced with an empty string before trimming, so the
                    // string operations that follow do not throw on it.
                    if (item.OrderID == null)
                        item.OrderID = "";
                    // One UPDATE per item, separated by newlines and sent as a single batch.
                    // OrderID is written as a quoted string literal, and UpdateDate comes from the
                    // database server's clock rather than the application's.
                    sbSql.Append( "update CodeProductType set OrderID='" + EscapeSqlValue( item.OrderID.Trim( ) ) + "',UpdateUserID='" + tokenResponse.UserID + "',UpdateDate=getdate() where Code='" + EscapeSqlValue( item.Code ) + "'\n" );
                }
                UserDbHelperSQL.ExecuteSql( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), sbSql.ToString( ) );
                result.IsSuccess = true;
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.MessageData = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// 获取产品分类导出列表
        /// </summary>
        /// <param name="req"></param>
        /// <returns></returns>
        public DataTable ExportProductTypeList( QueryProductTypeListRequest req )
        {
            string sbSQL = @" select {0} from CodeProductType c ";
            string sbField = @" c.Code,c.CName,c.EName,c.UpperCode,c.Remark,c.OrderID ";
            // The search and root-finding logic is the same as in GetProductTypeList, but without
            // the temp table or paging, so every matching root is returned in OrderID order.
            sbSQL += @"  where c.IsValid='1'  ";
            if (StringHelper.IsNotNull(req.Code))
            {
                sbSQL += @" and c.Code like '%" + EscapeSqlValue( req.Code.Trim() ) + @"%' ";
            }
            if (StringHelper.IsNotNull(req.CName))
            {
                sbSQL += @" and c.CName like '%" + EscapeSqlValue( req.CName.Trim() ) + @"%' ";
            }
            if (StringHelper.IsNotNull(req.EName))
            {
                sbSQL += @" and c.EName like '%" + EscapeSqlValue( req.EName.Trim() ) + @"%' ";
            }
            string strGetRecordNumber = @"with tableType as (" + string.Format(sbSQL, sbField) + @"union all
                            select t1.Code,t1.CName,t1.EName,t1.UpperCode,t1.Remark,t1.OrderID from CodeProductType t1
                            inner join tableType t2 on t1.Code = t2.UpperCode
                            where t1.Code != t1.UpperCode and t1.IsValid = '1')";
            strGetRecordNumber += " select distinct c.Code,c.CName,c.EName,c.UpperCode,c.Remark,c.OrderID from tableType c where isnull(c.UpperCode,'')='' order by OrderID ";
            try
            {
                List<CodeProductType> list = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strGetRecordNumber).Tables[0].ToDataList<CodeProductType>();
                DataTable dtResult = new DataTable();
                dtResult.Columns.Add("产品分类编号");
                dtResult.Columns.Add("产品分类中文名");
                dtResult.Columns.Add("产品分类英文名");
                dtResult.Columns.Add("上级分类编号");
                dtResult.Columns.Add("备注");
                // Flattens the tree depth-first into rows. For example, root A with children A1
                // and A2, where A1 has child A1a, produces the rows A, A1, A1a, A2. Three levels
                // are walked, and OrderID is not exported.
                foreach (CodeProductType item in list)
                {
                    DataRow drItem = dtResult.NewRow();
                    drItem["产品分类编号"] = item.Code;
                    drItem["产品分类中文名"] = item.CName;
                    drItem["产品分类英文名"] = item.EName;
                    drItem["上级分类编号"] = item.UpperCode;
                    drItem["备注"] = item.Remark;
                    dtResult.Rows.Add(drItem);
                    // Each node's children are loaded with one extra query per root and per
                    // second-level node, the same per-node lookup GetProductTypeList uses.
                    item.children = GetTypeInfoByUpperCode(item.Code).ToDataList<CodeProductType>();
                    foreach (CodeProductType item2 in item.children)
                    {
                        DataRow drItem2 = dtResult.NewRow();
                        drItem2["产品分类编号"] = item2.Code;
                        drItem2["产品分类中文名"] = item2.CName;
                        drItem2["产品分类英文名"] = item2.EName;
                        drItem2["上级分类编号"] = item2.UpperCode;
                        drItem2["备注"] = item2.Remark;
                        dtResult.Rows.Add(drItem2);
                        item2.children = GetTypeInfoByUpperCode(item2.Code).ToDataList<CodeProductType>();
                        foreach (CodeProductType item3 in item2.children)
                        {
                            DataRow drItem3 = dtResult.NewRow();
                            drItem3["产品分类编号"] = item3.Code;
                            drItem3["产品分类中文名"] = item3.CName;
                            drItem3["产品分类英文名"] = item3.EName;
                            drItem3["上级分类编号"] = item3.UpperCode;
                            drItem3["备注"] = item3.Remark;
                            dtResult.Rows.Add(drItem3);
                        }
                    }
                }
                return dtResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 检查分类是否可以转换为上级分类
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public ReturnResponse CheckProductTypeCanBecomeUpperType(string code)
        {
            ReturnResponse result = new ReturnResponse( );
            SqlParameter[] parameters = { new SqlParameter( "@Code", code ) };
            // Uses the same level-numbering CTE as the add and edit checks, so a category counts
            // as a possible parent only if it can be reached from a valid top-level row.
            string strSql = @"  with tableType as
                            (select level=1,t1.Code from CodeProductType t1 where t1.IsValid='1' and isnull(t1.UpperCode,'')=''
                             union all
                             select level=t.level+1,t2.Code from CodeProductType t2
                             inner join tableType t on t2.UpperCode=t.Code)
                             select * from tableType where tableType.Code=@Code ";
            DataTable dr = UserDbHelperSQL.Query( DefaultFunction.ToDBConneactionDESDecrype( tokenResponse.DBconnstr ), strSql, parameters ).Tables[0];
            if( dr != null && dr.Rows.Count > 0 )
            {
                int level=int.Parse( dr.Rows[0]["level"].ToString().Trim() );

                // Level 3 is the deepest allowed, so a third-level category cannot take children,
                // while levels 1 and 2 can.
                if (level >= 3)
                {
                    result.IsSuccess = false;
                    result.MessageData = "上级分类是第三层分类，不能作为上级分类";
                }
                else
                {
                    result.IsSuccess = true;
                }
            }
            else
            {
                // A code with no row, or one not reachable from a valid root, is reported as a
                // parent that does not exist.
                result.IsSuccess = false;
                result.MessageData = "上级分类在系统中不存在";
            }

            return result;
        }

    }
}
