/*
 * Serves list, export, save, delete and import operations for combo products. A combo is a header
 * row in BizComboProduct that points at its own BizProductItem through PRecordID, plus child rows
 * in BizComboProductDetail that point back through CRecordID and each name one component product
 * and its ProductAmount. Every method builds its own BaseBLL or transaction list from
 * tokenResponse.DBconnstr, passed through DefaultFunction.ToDBConneactionDESDecrype, so the
 * connection the constructor picks is the only state shared between calls. The paged list queries
 * build a T-SQL batch in @ExecSql and @SqlCondition and run it with exec; the page comes back in
 * the first result table and the total row count in the second. Saves and imports queue TrackInfo
 * entries and pass them to UserDbHelperSQL.ExecuteSqlTran as one batch, and BuildOrderBySql checks
 * any caller sort input before a list query appends it.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Text.RegularExpressions;
using QUASATOR.DAL;
using Newtonsoft.Json;

namespace QUASATOR.Business.BaseData
{
    /// <summary>
    /// Derives from BaseBussiness, which supplies the tokenResponse, MainDBConn and
    /// FindDisplayMemberByValueMember members used here, since none of them is declared in this
    /// class.
    /// </summary>
    public class BizComboProductBussiness: BaseBussiness
    {
        /// <summary>
        /// Writes MainDBConn into the inherited tokenResponse, so every later query runs against
        /// that connection string.
        /// </summary>
        public BizComboProductBussiness()
        {
            this.tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Replaces tokenResponse as a whole, so the caller's DBconnstr and CompanyID drive every
        /// later query. GetBizComboProductList and GetDiyCommonProductList pass this same token on
        /// to BizProductItemBussiness.
        /// </summary>
        public BizComboProductBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        #region 普通产品-选择组合产品

        /// <summary>
        /// 获取产品选项里的列表 ，过滤产品Type为组合产品的产品
        /// </summary>
        /// <returns></returns>
        public DataListResponse<BizComboProduct> GetProductItemChooseProductTypeCodeList(BizComboProductReq req)
        {

            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizComboProduct> result = new DataListResponse<BizComboProduct>();
            #region
            // The doubled quotes are needed because this text is embedded inside a T-SQL string
            // literal assigned to @ExecSql; by the time exec runs it, ''1'' has become '1'. {0}
            // takes the optional top clause and {1} the column list, so one template yields the
            // page query, the skipped-ID subquery and the count query. This variant keeps only
            // products whose IsCombo is null or '0'.
            string ContentSql = "select {0} {1} from BizProductItem where IsValid=''1'' and Status = ''0'' and (IsCombo is null or IsCombo=''0'') ";
            // UnitName comes from a correlated subquery on CodeProductUnit and is null when no
            // unit code matches.
            string SecField = " ProductCode,CName,Specs,UnitCode,(select CName from CodeProductUnit where Code=UnitCode)UnitName,SellPrice,ListingTitle,Description,Features,Specification,ConditionWarranty,PackageContents,RecordID,VendorID ";
            // Stays empty unless SortField passes BuildOrderBySql. Without it, neither the page
            // query nor the skipped-ID subquery has an order by, so the rows a page holds follow
            // whatever order the server returns.
            string OrderBySql = "";
            StringBuilder sb = new StringBuilder();
            // nocount keeps row-count messages out of the results, so only the page table and the
            // count table come back to GetDataSetAll.
            sb.Append("set nocount on\n");
            // Both variables are varchar(5000), so the whole generated statement, including every
            // filter, has to fit in 5000 characters.
            sb.Append("declare @ExecSql varchar(5000)\n");
            sb.Append("declare @SqlCondition varchar(5000)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");

            // The default order is passed in, so an unsafe or malformed SortField leaves the empty
            // default in place rather than raising an error.
            if (StringHelper.IsNotNull(req.SortField))
            {
                OrderBySql = BuildOrderBySql(req.SortField, req.SortType, OrderBySql);
            }

            // Trim is called before the null check, so ProductCode and CName must be non-null on
            // the request.
            if (StringHelper.IsNotNull(req.ProductCode.Trim()))
            {
                // Quotes go through two levels of literal. With an input of O'Neil, the C# text
                // carries O''''Neil, the outer batch stores O''Neil in @SqlCondition, and exec
                // finally reads it as the literal O'Neil inside like '%O'Neil%'.
                sb.Append("set @SqlCondition = @SqlCondition + ' and ProductCode like ''%" + req.ProductCode.Trim().Replace("'", "''''") + "%'''\n");
            }

            if (StringHelper.IsNotNull(req.CName.Trim()))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and CName like ''%" + req.CName.Trim().Replace("'", "''''") + "%'''\n");
            }

            // With PageNum 0 no top is added and every matching row is returned. Otherwise the
            // inserted fragment closes the literal, so str(PageSize) is evaluated in the outer
            // batch and concatenated back in. With PageSize 20 the result is "select top 20 ..."
            // (str pads the number with spaces).
            sb.Append("set @ExecSql = '" + string.Format(ContentSql, req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize.ToString() + ") + '", SecField) + "'\n");

            // Pages 0 and 1 skip nothing: page 0 returns all rows and page 1 returns the first
            // PageSize rows.
            if (req.PageNum <= 1)
            {
                sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + OrderBySql + "'\n");
            }
            else
            {
                // Later pages exclude the RecordIDs of every earlier page. With PageNum 3 and
                // PageSize 20, the subquery takes the top (3-1)*20 = 40 IDs, and the outer top 20
                // returns rows 41 to 60. The filter and order are repeated inside and outside so
                // both halves walk the same filtered, ordered set; the subquery may hold an order
                // by only because it has a top.
                sb.Append("set @ExecSql = @ExecSql + ' and  RecordID not in (" + string.Format(ContentSql, "top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '", "RecordID") + "' + @SqlCondition + '" + OrderBySql + ")' + @SqlCondition + '" + OrderBySql + "'\n");
            }
            // The count query is appended after a space inside the same @ExecSql, with the filter
            // but no top or order. exec therefore returns a second result set whose single value
            // is the total of all matching rows, not just the page.
            sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(ContentSql, "", "count(1)") + "' + @SqlCondition \n");
            sb.Append("exec(@ExecSql)\n");
            #endregion

            try
            {
                DataSet ds = bllBase.GetDataSetAll(sb.ToString());
                // count(1) has no alias, so the adapter names the column Column1; the DataTable
                // column lookup is case-insensitive and finds it as column1.
                result.Total = Convert.ToInt32(ds.Tables[1].Rows[0]["column1"]);
                // ToDataList maps the first result table, the page rows, onto BizComboProduct
                // objects.
                result.List = ds.Tables[0].ToDataList<BizComboProduct>();
                return result;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region 普通产品-选择组合产品-选择搜索

        /// <summary>
        /// 获取产品选项里的列表 ，过滤产品Type为组合产品的产品
        /// </summary>
        /// <returns></returns>
        public DataListResponse<BizComboProduct> GetProductComboItemChooseList(BizComboProductReq req)
        {

            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizComboProduct> result = new DataListResponse<BizComboProduct>();
            #region
            // Same batch as GetProductItemChooseProductTypeCodeList; only this template differs,
            // keeping just products flagged IsCombo='1'.
            string ContentSql = "select {0} {1} from BizProductItem where IsValid=''1'' and Status = ''0'' and  IsCombo=''1'' ";
            string SecField = " ProductCode,CName,Specs,UnitCode,(select CName from CodeProductUnit where Code=UnitCode)UnitName,SellPrice,ListingTitle,Description,Features,Specification,ConditionWarranty,PackageContents,RecordID,VendorID ";
            string OrderBySql = "";
            StringBuilder sb = new StringBuilder();
            sb.Append("set nocount on\n");
            sb.Append("declare @ExecSql varchar(5000)\n");
            sb.Append("declare @SqlCondition varchar(5000)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(req.SortField))
            {
                OrderBySql = BuildOrderBySql(req.SortField, req.SortType, OrderBySql);
            }

            if (StringHelper.IsNotNull(req.ProductCode.Trim()))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and ProductCode like ''%" + req.ProductCode.Trim().Replace("'", "''''") + "%'''\n");
            }

            if (StringHelper.IsNotNull(req.CName.Trim()))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and CName like ''%" + req.CName.Trim().Replace("'", "''''") + "%'''\n");
            }

            // Same page-size rule: PageNum 0 returns everything, any other value limits the outer
            // select to PageSize rows.
            sb.Append("set @ExecSql = '" + string.Format(ContentSql, req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize.ToString() + ") + '", SecField) + "'\n");

            if (req.PageNum <= 1)
            {
                sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + OrderBySql + "'\n");
            }
            else
            {
                // Same skipped-ID scheme as the non-combo list, so page n starts after
                // (n-1)*PageSize rows of the filtered, ordered set.
                sb.Append("set @ExecSql = @ExecSql + ' and  RecordID not in (" + string.Format(ContentSql, "top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '", "RecordID") + "' + @SqlCondition + '" + OrderBySql + ")' + @SqlCondition + '" + OrderBySql + "'\n");
            }
            sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(ContentSql, "", "count(1)") + "' + @SqlCondition \n");
            sb.Append("exec(@ExecSql)\n");
            #endregion

            try
            {
                DataSet ds = bllBase.GetDataSetAll(sb.ToString());
                // The second result table holds the total count under the adapter's default column
                // name.
                result.Total = Convert.ToInt32(ds.Tables[1].Rows[0]["column1"]);
                result.List = ds.Tables[0].ToDataList<BizComboProduct>();
                return result;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion

        #region 获取组合管理-组合产品列表
        /// <summary>
        /// 获取组合管理-组合产品列表
        /// </summary>
        /// <returns></returns>
        public DataListResponse<BizComboProduct> GetProductComboItemList(BizComboProductReq req)
        {

            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizComboProduct> result = new DataListResponse<BizComboProduct>();
            #region
            // Inner join with BizProductItem, so a header whose product row no longer exists is
            // never listed. There is no space between {0} and {1} because SecField supplies its
            // own leading space.
            string ContentSql = "select {0}{1} from BizComboProduct a inner join BizProductItem b on a.PRecordID = b.RecordID where a.IsValid=''1'' ";
            // a.RecordID is the combo header's ID, while ProductCode, CName and the image and spec
            // columns come from the combo's own product row b.
            string SecField = " a.RecordID,ProductCode,CName,EName,a.Inputdate,a.PRecordID,b.ImageUrl1,b.Color,b.Specs  ";
            // The default order lists the newest combos first; a valid SortField replaces it.
            string OrderBySql = " order by a.InputDate desc ";

            StringBuilder sb = new StringBuilder();
            sb.Append("set nocount on\n");
            // varchar(max) here, unlike the 5000-character limit in the choose lists, because the
            // child filters below add longer subqueries.
            sb.Append("declare @ExecSql varchar(max)\n");
            sb.Append("declare @SqlCondition varchar(max)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(req.SortField))
            {
                OrderBySql = BuildOrderBySql(req.SortField, req.SortType, OrderBySql);
            }

            if (StringHelper.IsNotNull(req.ProductCode.Trim()))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and b.ProductCode like ''%" + req.ProductCode.Trim().Replace("'", "''''") + "%'''\n");
            }

            if (StringHelper.IsNotNull(req.CName.Trim()))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and b.CName like ''%" + req.CName.Trim().Replace("'", "''''") + "%'''\n");
            }

            if (StringHelper.IsNotNull(req.ProductCodeChild))
            {
                // Keeps a combo only if at least one of its detail rows points at a product whose
                // code contains ProductCodeChild. This value is not trimmed, unlike the header
                // ProductCode filter.
                sb.Append("set @SqlCondition = @SqlCondition + ' and a.RecordID in (select cRecordID from BizComboProductDetail a inner join BizProductItem b on a.PRecordID = b.RecordID WHERE ProductCode like ''%" + req.ProductCodeChild.Replace("'", "''''") + "%'')'\n");
            }

            if (StringHelper.IsNotNull(req.CNameChild))
            {
                // Same subquery, matched on the child product's CName instead of its code.
                sb.Append("set @SqlCondition = @SqlCondition + ' and a.RecordID in (select cRecordID from BizComboProductDetail a inner join BizProductItem b on a.PRecordID = b.RecordID WHERE CName like ''%" + req.CNameChild.Replace("'", "''''") + "%'')'\n");
            }

            // Both conditions must hold: IsShow exactly "1" and IsRegister, trimmed and
            // lowercased, exactly "false". Any other combination leaves the list unrestricted by
            // user.
            if (req.IsShow == "1" && req.IsRegister.Trim().ToLower() == "false")
            {
                // Wraps both the user ID and OpreationUsers in commas so only whole list entries
                // match. With OpreationUsers "12,7", the list is ",12,7,": user 7 finds ",7," and
                // matches, while user 2 looks for ",2," and does not. A null UserID becomes empty
                // text through the "" + concatenation.
                sb.Append("set @SqlCondition = @SqlCondition + ' and  CHARINDEX (''," + ("" + req.UserID).Replace("'", "''''") + ",'','',''+b.OpreationUsers+'','')  >0  '\n");
            }

            sb.Append("set @ExecSql = '" + string.Format(ContentSql, req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize.ToString() + ") + '", SecField) + "'\n");

            if (req.PageNum <= 1)
            {
                sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + OrderBySql + "'\n");
            }
            else
            {
                // The skipped IDs use a.RecordID, since both joined tables have a RecordID column
                // and the page must exclude combo headers, not products.
                sb.Append("set @ExecSql = @ExecSql + ' and  a.RecordID not in (" + string.Format(ContentSql, "top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '", "a.RecordID") + "' + @SqlCondition + '" + OrderBySql + ")' + @SqlCondition + '" + OrderBySql + "'\n");
            }
            // Count of all combos that pass the filters, returned as the second result table for
            // Total.
            sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(ContentSql, "", "count(1)") + "' + @SqlCondition \n");
            sb.Append("exec(@ExecSql)\n");
            #endregion
            try
            {
                DataSet ds = bllBase.GetDataSetAll(sb.ToString());
                result.Total = Convert.ToInt32(ds.Tables[1].Rows[0]["column1"]);
                result.List = ds.Tables[0].ToDataList<BizComboProduct>();
                return result;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region 组合管理-子产品清单及图片
        /// <summary>
        /// 为组合产品列表填充子产品清单和图片
        /// </summary>
        /// <returns></returns>
        public DataListResponse<BizComboProduct> GetBizComboProductList(DataListResponse<BizComboProduct> ComboProductlist)
        {
            // ImageServer is looked up once before the loop and reused for every row.
            string ImageServer = FindDisplayMemberByValueMember("ImageServer");
            foreach (var item in ComboProductlist.List)
            {
                // Runs one detail query per combo through GetDetailProductCodeByRecordID, so the
                // work grows with the page size.
                item.CNameChilds = GetDetailProductCodeByRecordID(item.RecordID);
                // Each call builds a fresh BizProductItemBussiness with this instance's token, so
                // image URLs use the same CompanyID and connection as the list that was passed in.
                item.ImageData = new BizProductItemBussiness(tokenResponse).GenerateProductImageUrl(tokenResponse.CompanyID.ToString(), item.ProductCode, ImageServer, 100, item.ImageUrl1);
            }
            // The same list object comes back, filled in place.
            return ComboProductlist;
        }
        #endregion

        #region 组合管理-导出
        /// <summary>
        /// 组合管理-导出
        /// </summary>
        /// <returns></returns>
        public System.Data.DataTable ExportProductComboItem(BizComboProductReq req)

        {
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizComboProduct> result = new DataListResponse<BizComboProduct>();
            #region
            // Left joins give one row per detail line. A combo with no details still produces one
            // row with null child columns, and the where clause drops combos whose own product row
            // is missing.
            string ContentSql = @"select {0}{1} FROM  dbo.BizComboProduct AS C LEFT OUTER JOIN 
            dbo.BizComboProductDetail AS D ON D.CRecordID = C.RecordID LEFT OUTER JOIN
            dbo.BizProductItem AS P1 ON P1.RecordID = C.PRecordID LEFT OUTER JOIN
            dbo.BizProductItem AS P2 ON P2.RecordID = D.PRecordID
            where(P1.ProductCode is not NULL) and C.IsValid=''1'' ";
            // The quoted aliases become the export's column headers; ISNULL turns a missing
            // detail's amount into 0.
            string SecField = @" P1.ProductCode AS ''产品编号'',P1.CName as ''产品名称'',P1.EName as ''中文名称'',P1.Color as ''颜色'',
            P2.ProductCode AS ''子产品编号'', P2.CName AS ''子产品名称'', ISNULL(D.ProductAmount, 0) AS ''组合数量''";
            // Newest combos first by default; the detail rows within a combo are not ordered.
            string OrderBySql = " order by c.InputDate desc ";

            StringBuilder sb = new StringBuilder();
            sb.Append("set nocount on\n");
            sb.Append("declare @ExecSql varchar(max)\n");
            sb.Append("declare @SqlCondition varchar(max)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(req.SortField))
            {
                OrderBySql = BuildOrderBySql(req.SortField, req.SortType, OrderBySql);
            }

            if (StringHelper.IsNotNull(req.ProductCode.Trim()))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and P1.ProductCode like ''%" + req.ProductCode.Trim().Replace("'", "''''") + "%'''\n");
            }

            if (StringHelper.IsNotNull(req.CName.Trim()))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and P1.CName like ''%" + req.CName.Trim().Replace("'", "''''") + "%'''\n");
            }

            // Same child-product filter as the paged list, matched against C.RecordID because this
            // query aliases the header as C.
            if (StringHelper.IsNotNull(req.ProductCodeChild))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in (select cRecordID from BizComboProductDetail a inner join BizProductItem b on a.PRecordID = b.RecordID WHERE ProductCode like ''%" + req.ProductCodeChild.Replace("'", "''''") + "%'')'\n");
            }

            if (StringHelper.IsNotNull(req.CNameChild))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and C.RecordID in (select cRecordID from BizComboProductDetail a inner join BizProductItem b on a.PRecordID = b.RecordID WHERE CName like ''%" + req.CNameChild.Replace("'", "''''") + "%'')'\n");
            }

            // Same comma-wrapped user check as the paged list, applied to the combo's own product
            // P1.
            if (req.IsShow == "1" && req.IsRegister.Trim().ToLower() == "false")
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and  CHARINDEX (''," + ("" + req.UserID).Replace("'", "''''") + ",'','',''+P1.OpreationUsers+'','')  >0  '\n");
            }

            // No top clause and no count query, so the export always returns every matching row in
            // a single result set.
            sb.Append("set @ExecSql = '" + string.Format(ContentSql, "", SecField) + "'\n");
            sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + OrderBySql + "'\n");


            sb.Append("exec(@ExecSql)\n");
            #endregion
            try
            {
                DataSet ds = bllBase.GetDataSetAll(sb.ToString());

                // Only one select is executed, so the first table holds the entire export.
                return ds.Tables[0];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }


        #endregion

        #region 组合管理-批量导出
        /// <summary>
        /// Exports the combos whose header RecordIDs are in listKey, with the same
        /// one-row-per-detail layout as ExportProductComboItem plus a product type column. There is
        /// no IsValid filter and no order by.
        /// </summary>
        public System.Data.DataTable ExportProductComboByRecordIds(List<string> listKey)
        {
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            System.Text.StringBuilder stb = new StringBuilder();
            // Unlike the dynamic export, this SQL is executed directly, so the aliases need no
            // doubled quotes.
            stb.Append(" SELECT P1.ProductCode AS 产品编号,P1.CName as 产品名称,P1.EName as 中文名称,CP.CName as 产品分类,P1.Color as 颜色, P2.ProductCode AS 子产品编号, P2.CName AS 子产品名称, ISNULL(D.ProductAmount, 0) AS 组合数量  ");
            stb.Append(" FROM  dbo.BizComboProduct AS C LEFT OUTER JOIN ");
            stb.Append(" dbo.BizComboProductDetail AS D ON D.CRecordID = C.RecordID LEFT OUTER JOIN");
            stb.Append(" dbo.BizProductItem AS P1 ON P1.RecordID = C.PRecordID LEFT OUTER JOIN");
            stb.Append(" dbo.BizProductItem AS P2 ON P2.RecordID = D.PRecordID LEFT OUTER JOIN");
            // Left join on CodeProductType, so a product without a matching type code still
            // appears with a null 产品分类.
            stb.Append(" dbo.CodeProductType AS CP ON CP.Code = P1.ProductTypeCode");
            stb.Append(" where (P1.ProductCode is not NULL)  ");
            // Each key is quoted once and its inner quotes doubled, since this is a single-level
            // literal; a null key becomes empty text. For example, ["a1", "b'2"] gives
            // in('a1','b''2').
            stb.Append(" and C.RecordID in('" + string.Join("','", listKey.Select(k => (k ?? "").Replace("'", "''"))) + "') ");

            return bllBase.QueryDataTable(stb.ToString());
        }
        #endregion

        #region 组合产品的删除

        /// <summary>
        /// 组合产品的删除
        /// </summary>
        /// <param name="recordIDS"></param>
        /// <returns></returns>
        public ReturnResponse DelComboProduct(List<string> recordIDS)
        {
            // Any exception is swallowed and reported only as IsSuccess false, with no message.
            ReturnResponse result = new ReturnResponse();
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                StringBuilder sb = new StringBuilder();
                List<SqlSugar.SugarParameter> parameters = new List<SqlSugar.SugarParameter>();
                // Each ID gets its own numbered parameter (@RecordID0, @RecordID1, ...), so a
                // single batch deletes every header and its detail rows in one call.
                for (int i = 0; i < recordIDS.Count; i++)
                {
                    sb.Append("delete from BizComboProduct where RecordID=@RecordID" + i + "\n");
                    // Details are removed by CRecordID, the header key, so all of a combo's
                    // component rows go with the header.
                    sb.Append("delete from BizComboProductDetail where CRecordID=@RecordID" + i + "\n");
                    parameters.Add(new SqlSugar.SugarParameter("@RecordID" + i, recordIDS[i] ?? ""));
                }
                // All deletes are sent as one ExecuteNonQuery batch.
                bllBase.ExecuteNonQuery(sb.ToString(), parameters.ToArray());
                result.IsSuccess = true;
            }
            catch (Exception)
            {
                result.IsSuccess = false;
            }
            return result;

        }

        #endregion

        #region 组合产品-子集

        /// <summary>
        /// 根据RecordID获取详细的子产品清单
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public string GetDetailProductCodeByRecordID(string RecordID)
        {
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string DetailProductCodes = string.Empty;
            // Detail rows join to BizProductItem to turn each PRecordID into the component's
            // ProductCode.
            string sql = "select ProductCode,ProductAmount from BizComboProductDetail a inner join BizProductItem b on a.PRecordID = b.RecordID where CRecordID = @CRecordID";
            SqlSugar.SugarParameter[] parameter = { new SqlSugar.SugarParameter("@CRecordID", RecordID ?? "") };
            DataSet ds = bllBase.GetDataSetAll(sql, parameter);

            // Sorting through a DataView and copying it to a new table orders the lines by product
            // code no matter what order the server returned them in.
            DataView myDataView = ds.Tables[0].DefaultView;
            myDataView.Sort = "ProductCode asc";
            DataTable dt = myDataView.ToTable();

            if (ds != null)
            {
                foreach (DataRow item in dt.Rows)
                {
                    // Builds one line per component as code×amount followed by CRLF. Rows B/2 and
                    // A/1 give "A×1\r\nB×2\r\n"; a combo with no details gives an empty string.
                    DetailProductCodes += item["ProductCode"].ToString().Trim() + "×" + item["ProductAmount"].ToString() + "\r\n";
                }

                // Looks for the full-width comma "，", not the separator used above. It only
                // matches if a product code contains one, and then everything from the last such
                // comma onward is cut off.
                if (DetailProductCodes.Contains("，"))
                {
                    DetailProductCodes = DetailProductCodes.Substring(0, DetailProductCodes.LastIndexOf("，"));
                }
            }

            return DetailProductCodes;
        }

        #endregion

        #region 组合产品的保存  （新增和更新）

        /// <summary>
        /// 组合产品的保存  （新增和更新）
        /// </summary>
        /// <param name="model">组合产品的主表</param>
        /// <param name="DetailList">组合产品的明细</param>
        /// <returns></returns>
        public ReturnResponse SaveComboProduct(SaveComboProduct model, SaveComboProductDetail DetailList)
        {
            ReturnResponse result = new ReturnResponse();
            List<BizComboProductDetail> modelDetailList = new List<BizComboProductDetail>();
            List<TrackInfo> ExecSqlList = new List<TrackInfo>();

            // sourceRows and newRows are merged into one list, and every entry becomes a detail
            // row. A product present in both lists is inserted twice.
            if (DetailList.sourceRows != null && DetailList.sourceRows.Count > 0)
            {
                modelDetailList.AddRange(DetailList.sourceRows);
            }
            if (DetailList.newRows != null && DetailList.newRows.Count > 0)
            {
                modelDetailList.AddRange(DetailList.newRows);
            }

            try
            {
                // A non-empty RecordID means update; null or empty means insert with a new key.
                if (!string.IsNullOrEmpty(model.RecordID))
                {
                    #region 更新

                    // Only PRecordID, Remark and the update stamp change. InputUserID, InputDate
                    // and IsValid keep their stored values.
                    string ExecSqlMaster = @"update BizComboProduct set PRecordID=@PRecordID,UpdateDate=@UpdateDate,UpdateUserID=@UpdateUserID,Remark=@Remark
                               where RecordID=@RecordID";
                    SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", System.Data.SqlDbType.NVarChar){Value=model.RecordID},
                        new SqlParameter("@PRecordID", System.Data.SqlDbType.NVarChar){Value=model.PRecordID},
                        new SqlParameter("@UpdateUserID", System.Data.SqlDbType.NVarChar){Value=model.UpdateUserID},
                        new SqlParameter("@UpdateDate", DateTime.Now),
                        new SqlParameter("@Remark", System.Data.SqlDbType.NVarChar){Value=model.Remark}
                    };
                    ExecSqlList.Add(new TrackInfo { Paramters = parameters, ExcuteSql = ExecSqlMaster });

                    // Existing details are deleted and then recreated from the merged list, so the
                    // saved detail set always equals exactly what the caller sent.
                    string ExecSqlDetail = @"delete BizComboProductDetail where CRecordID=@CRecordID ";

                    SqlParameter[] parametersDetail = {
                        new SqlParameter("@CRecordID", System.Data.SqlDbType.NVarChar){Value=model.RecordID },
                    };

                    ExecSqlList.Add(new TrackInfo { Paramters = parametersDetail, ExcuteSql = ExecSqlDetail });

                    foreach (BizComboProductDetail DetailModel in modelDetailList)
                    {
                        string ExecSqlDetail1 = @"insert into BizComboProductDetail(RecordID,CRecordID,PRecordID,ProductAmount)
                        select @RecordID,@CRecordID,@PRecordID,@ProductAmount";

                        SqlParameter[] parametersDetail1 = {
                        new SqlParameter("@RecordID", System.Data.SqlDbType.NVarChar){Value=Guid.NewGuid().ToString().Replace("-","") },
                        new SqlParameter("@CRecordID", System.Data.SqlDbType.NVarChar){Value=model.RecordID },
                        new SqlParameter("@PRecordID", System.Data.SqlDbType.NVarChar){Value=DetailModel.RecordID },
                        new SqlParameter("@ProductAmount", System.Data.SqlDbType.Decimal){Value=DetailModel.ProductAmount }
                    };

                        ExecSqlList.Add(new TrackInfo { Paramters = parametersDetail1, ExcuteSql = ExecSqlDetail1 });

                    }
                    #endregion
                }
                else
                {
                    #region 新增

                    // The new header key is generated here, because the detail inserts below need
                    // it as CRecordID before anything reaches the database.
                    string RecordID = Guid.NewGuid().ToString().Replace("-", "");

                    string ExecSqlMaster = @"insert into BizComboProduct(RecordID,PRecordID,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,IsValid)
                              select @RecordID,@PRecordID,@InputUserID,@InputDate,@UpdateUserID,@UpdateDate,@Remark,@IsValid";

                    SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", System.Data.SqlDbType.NVarChar){Value=RecordID},
                        new SqlParameter("@PRecordID", System.Data.SqlDbType.NVarChar){Value=model.PRecordID},
                        new SqlParameter("@InputUserID", System.Data.SqlDbType.NVarChar){Value=model.InputUserID},
                        new SqlParameter("@InputDate", DateTime.Now),
                        new SqlParameter("@UpdateUserID", System.Data.SqlDbType.NVarChar){Value=model.UpdateUserID},
                        new SqlParameter("@UpdateDate", DateTime.Now),
                        new SqlParameter("@Remark", System.Data.SqlDbType.NVarChar){Value=model.Remark},
                        new SqlParameter("@IsValid", System.Data.SqlDbType.NVarChar){Value="1"}
                    };
                    ExecSqlList.Add(new TrackInfo { Paramters = parameters, ExcuteSql = ExecSqlMaster });

                    foreach (BizComboProductDetail DetailModel in modelDetailList)
                    {
                        string ExecSqlDetail = @"insert into BizComboProductDetail(RecordID,CRecordID,PRecordID,ProductAmount)
                        select @RecordID,@CRecordID,@PRecordID,@ProductAmount";

                        SqlParameter[] parametersDetail = {
                        new SqlParameter("@RecordID", System.Data.SqlDbType.NVarChar){Value=Guid.NewGuid().ToString().Replace("-","")},
                        new SqlParameter("@CRecordID", System.Data.SqlDbType.NVarChar){Value=RecordID},
                        new SqlParameter("@PRecordID", System.Data.SqlDbType.NVarChar){Value=DetailModel.RecordID },
                        new SqlParameter("@ProductAmount", System.Data.SqlDbType.Decimal){Value=DetailModel.ProductAmount }
                    };

                        ExecSqlList.Add(new TrackInfo { Paramters = parametersDetail, ExcuteSql = ExecSqlDetail });

                    }

                    #endregion

                }

                // All queued statements go to ExecuteSqlTran together. Success is reported only
                // when it returns a value greater than zero, and an exception's message is passed
                // back in MessageData. Unlike ImportComboProduct, this method does not change
                // BizProductItem.IsCombo.
                if (UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), ExecSqlList) > 0)
                {
                    result.IsSuccess = true;
                    result.MessageData = "操作成功！";
                }
                else
                {
                    result.IsSuccess = false;
                    result.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.MessageData = ex.Message;
            }

            return result;
        }

        #endregion

        #region 获取组合管理-唯一性查询

        /// <summary>
        /// 获取组合管理-唯一性查询
        /// </summary>
        /// <returns></returns>
        public string CheckProductComboItemListISOnly(string RecordID, string PRecordID)
        {

            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            string BNUM = string.Empty;
            // Only headers with IsValid '1' are counted, so invalidated combos do not block reuse
            // of a product.
            string ProSql = "select count(*) BNUM from BizComboProduct where IsValid='1' and PRecordID = @PRecordID";  //商品唯一
            List<SqlSugar.SugarParameter> parameters = new List<SqlSugar.SugarParameter> { new SqlSugar.SugarParameter("@PRecordID", PRecordID ?? "") };
            if (!string.IsNullOrEmpty(RecordID))
            {
                // When editing, the combo being saved is excluded so it is not counted against
                // itself. With no RecordID, every valid combo for the product counts.
                ProSql += " and RecordID <> @RecordID"; //修改功能需要做的查询
                parameters.Add(new SqlSugar.SugarParameter("@RecordID", RecordID));
            }
            DataSet ds = bllBase.GetDataSetAll(ProSql, parameters.ToArray());
            if (ds != null)
            {
                // count(*) always returns exactly one row, so reading Rows[0] is safe even when
                // nothing matches.
                BNUM = ds.Tables[0].Rows[0]["BNUM"].ToString();
            }
            return BNUM;
        }

        #endregion

        #region 组合产品信息记载

        /// <summary>
        /// 组合产品信息记载
        /// </summary>
        /// <param name="RecordID"></param>
        /// <returns></returns>
        public BizComboProduct QueryBizComboProductInfo(string RecordID)
        {
            BizComboProduct result = new BizComboProduct();
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // b.RecordID is returned under the name PRecordID so the DTO gets the combo's product
            // key. The inner join yields no row when that product no longer exists.
            string sql = "select a.RecordID,b.RecordID PRecordID,b.CName,b.ProductCode,a.Remark from BizComboProduct a inner join BizProductItem b on a.PRecordID = b.RecordID where a.RecordID = @RecordID";
            SqlSugar.SugarParameter[] parameter = { new SqlSugar.SugarParameter("@RecordID", RecordID ?? "") };
            DataSet ds = bllBase.GetDataSetAll(sql, parameter);

            // ToDataDto maps the query result onto a BizComboProduct; the local result object
            // above is not what gets returned.
            return ds.Tables[0].ToDataDto<BizComboProduct>();

        }

        #endregion

        #region 组合产品的子集的加载

        /// <summary>
        /// Loads a combo's component lines for editing. Total is left unset.
        /// </summary>
        public DataListResponse<BizComboProductDetail> QueryBizComboProductDetail(string RecordID)
        {
            DataListResponse<BizComboProductDetail> result = new DataListResponse<BizComboProductDetail>();
            BaseBLL<BizComboProductDetail> bllBase = new BaseBLL<BizComboProductDetail>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            // Selects b.RecordID, the component product's key, rather than the detail row's own
            // ID. SaveComboProduct writes that value back as PRecordID.
            string sql = "select b.RecordID,a.ProductAmount,b.Specs,b.CName,b.ProductCode from BizComboProductDetail a inner join BizProductItem b on a.PRecordID = b.RecordID where CRecordID = @CRecordID";
            SqlSugar.SugarParameter[] parameter = { new SqlSugar.SugarParameter("@CRecordID", RecordID ?? "") };
            DataSet ds = bllBase.GetDataSetAll(sql, parameter);
            result.List = ds.Tables[0].ToDataList<BizComboProductDetail>();

            return result;
        }
        #endregion

        #region 常用组合-列表查询
        /// <summary>
        /// 获取常用组合-产品列表
        /// </summary>
        /// <returns></returns>
        public DataListResponse<BizComboProduct> GetComboCommonProductList(BizComboProductReq req)
        {

            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            DataListResponse<BizComboProduct> result = new DataListResponse<BizComboProduct>();
            #region
            // 1=1 lets every optional filter start with " and". Frequently used combos live in
            // BizComboCommonProduct and join to the product through PRecordID.
            string ContentSql = "select {0} {1} from BizComboCommonProduct a inner join BizProductItem p on p.RecordID=a.PRecordID where 1=1 ";
            string SecField = " a.RecordID,a.PRecordID,p.ProductCode,p.CName,p.EName,p.ImageUrl1,a.InputUserID,a.InputDate,p.ImageUPdateTime,p.ImageServerUPdateTime ";
            // Most recently added favourites come first unless a valid SortField is given.
            string OrderBySql = "  order by a.InputDate desc ";
            StringBuilder sb = new StringBuilder();
            sb.Append("set nocount on\n");
            // This batch uses the 5000-character variables, so the generated statement must stay
            // within that length.
            sb.Append("declare @ExecSql varchar(5000)\n");
            sb.Append("declare @SqlCondition varchar(5000)\n");
            sb.Append("set @ExecSql = ''  --初始化\n");
            sb.Append("set @SqlCondition = ''  --初始化\n");

            if (StringHelper.IsNotNull(req.SortField))
            {
                OrderBySql = BuildOrderBySql(req.SortField, req.SortType, OrderBySql);
            }

            if (StringHelper.IsNotNull(req.ProductCode.Trim()))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and p.ProductCode like ''%" + req.ProductCode.Trim().Replace("'", "''''") + "%'''\n");
            }

            if (StringHelper.IsNotNull(req.CName.Trim()))
            {
                sb.Append("set @SqlCondition = @SqlCondition + ' and p.CName like ''%" + req.CName.Trim().Replace("'", "''''") + "%'''\n");
            }
            // Same paging rules as the other lists: PageNum 0 returns all rows, and any other
            // value returns at most PageSize rows.
            sb.Append("set @ExecSql = '" + string.Format(ContentSql, req.PageNum == 0 ? "" : "top ' + str(" + req.PageSize.ToString() + ") + '", SecField) + "'\n");

            if (req.PageNum <= 1)
            {
                sb.Append("set @ExecSql = @ExecSql + @SqlCondition + '" + OrderBySql + "'\n");
            }
            else
            {
                // Skips (PageNum-1)*PageSize favourite IDs taken from the same filtered, ordered
                // set.
                sb.Append("set @ExecSql = @ExecSql + ' and  a.RecordID not in (" + string.Format(ContentSql, "top ' + str((" + req.PageNum.ToString() + " - 1) * " + req.PageSize.ToString() + ") + '", "a.RecordID") + "' + @SqlCondition + '" + OrderBySql + ")' + @SqlCondition + '" + OrderBySql + "'\n");
            }
            sb.Append(" set @ExecSql = @ExecSql + ' " + string.Format(ContentSql, "", "count(1)") + "' + @SqlCondition \n");
            sb.Append("exec(@ExecSql)\n");
            #endregion
            try
            {
                DataSet ds = bllBase.GetDataSetAll(sb.ToString());
                // Total comes from the count query appended as the second result set.
                result.Total = Convert.ToInt32(ds.Tables[1].Rows[0]["column1"]);
                result.List = ds.Tables[0].ToDataList<BizComboProduct>();
                return result;
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }
        #endregion

        #region 获取图片
        /// <summary>
        ///获取常用图片
        /// </summary>
        /// <returns></returns>
        public DataListResponse<BizComboProduct> GetDiyCommonProductList(DataListResponse<BizComboProduct> ComboProductlist)
        {
            // Looked up once and shared by every row's URL.
            string ImageServer = FindDisplayMemberByValueMember("ImageServer");
            foreach (var item in ComboProductlist.List)
            {
                item.ImageData = new BizProductItemBussiness(tokenResponse).GenerateProductImageUrl(tokenResponse.CompanyID.ToString(), item.ProductCode, ImageServer,100, item.ImageUrl1);
            }
            return ComboProductlist;
        }

        #endregion

        #region 常用组合-产品的删除

        /// <summary>
        /// 组合产品的删除
        /// </summary>
        /// <param name="recordID"></param>
        /// <returns></returns>
        public ReturnResponse DelComboCommonProduct(string recordID)
        {
            ReturnResponse result = new ReturnResponse();
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                StringBuilder sb = new StringBuilder();

                // Deletes by the favourite entry's own RecordID, not by product ID, and leaves the
                // combo itself untouched.
                sb.Append("delete from BizComboCommonProduct where RecordID=@RecordID\n");
                SqlSugar.SugarParameter[] parameter = { new SqlSugar.SugarParameter("@RecordID", recordID ?? "") };

                bllBase.ExecuteNonQuery(sb.ToString(), parameter);
                result.IsSuccess = true;
            }
            catch (Exception)
            {
                // Failures are reported only through IsSuccess, with no message.
                result.IsSuccess = false;
            }
            return result;

        }
        #endregion

        #region 常用组合-产品的保存
        /// <summary>
        /// 常用组合产品的保存
        /// </summary>
        /// <param name="RecordID">组合产品的RecordID</param>
        /// <returns></returns>
        public ReturnResponse SaveComboCommonProduct(string RecordID, string UserId)
        {
            ReturnResponse result = new ReturnResponse();
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                // The RecordID argument is bound to @PRecordID, so a favourite is stored per
                // product. If that product is already listed, nothing is inserted and the call
                // still reports success. New keys are NEWID lowercased with dashes removed.
                string sql = @"if not exists(select 1 from BizComboCommonProduct where PRecordID=@PRecordID)
                            begin
                            insert into BizComboCommonProduct(RecordID,PRecordID,InputUserID,InputDate)
                            select LOWER(replace(NEWID(),'-','')),@PRecordID,@UserID,GETDATE()
                            end";
                SqlSugar.SugarParameter[] parameter = { new SqlSugar.SugarParameter("@PRecordID", RecordID), new SqlSugar.SugarParameter("@UserID", UserId) };

                bllBase.ExecuteNonQuery(sql.ToString(), parameter);
                result.IsSuccess = true;
            }
            catch (Exception)
            {
                result.IsSuccess = false;
            }
            return result;
        }
        #endregion

        #region 根据产品编号获取产品主键
        /// <summary>
        /// 根据产品编号获取产品主键
        /// </summary>
        /// <param name="productcode"></param>
        /// <returns></returns>
        public string GetProductRecordIDByProductCode(string productcode)
        {
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            var stb = @"select RecordID from BizProductItem where ProductCode=@ProductCode";
            SqlSugar.SugarParameter[] parameter = { new SqlSugar.SugarParameter("@ProductCode", productcode ?? "") };

            // Tables[0] is read straight away; the count check below handles the no-row case.
            var dt = bllBase.GetDataSetAll(stb.ToString(), parameter).Tables[0];

            // With duplicate product codes only the first returned row is used; an unknown code
            // returns an empty string.
            if (dt != null && dt.Rows.Count > 0)
            {
                return dt.Rows[0]["RecordID"].ToString();
            }
            return "";
        }
        #endregion

        #region  根据产品主键判断该产品的组合是否存在
        public bool ExistsByPRecordID(string PRecordID)
        {
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);

            // Only valid combo headers count, so an invalidated combo for the same product returns
            // false.
            var stb = @"select * from BizComboProduct where IsValid='1' and  PRecordID=@PRecordID";
            SqlSugar.SugarParameter[] parameter = { new SqlSugar.SugarParameter("@PRecordID", PRecordID ?? "") };

            var dt = bllBase.GetDataSetAll(stb.ToString(), parameter).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region 导入组合清单
        /// <summary>
        /// Imports a combo whose header and detail keys were all set by the caller. No GUIDs are
        /// generated here, so detail CRecordID must already equal model.RecordID.
        /// </summary>
        public ReturnResponse ImportComboProduct(BizComboProduct model, List<BizComboProductDetail> detailList)
        {
            ReturnResponse result = new ReturnResponse();
            List<TrackInfo> ExecSqlList = new List<TrackInfo>();

            try
            {
                //主表
                string ExecSqlMaster = @"insert into BizComboProduct(RecordID,PRecordID,InputUserID,InputDate,UpdateUserID,UpdateDate,Remark,IsValid)
                              select @RecordID,@PRecordID,@InputUserID,@InputDate,@UpdateUserID,@UpdateDate,@Remark,@IsValid";

                SqlParameter[] parameters = {
                        new SqlParameter("@RecordID", System.Data.SqlDbType.NVarChar){Value=model.RecordID},
                        new SqlParameter("@PRecordID", System.Data.SqlDbType.NVarChar){Value=model.PRecordID},
                        new SqlParameter("@InputUserID", System.Data.SqlDbType.NVarChar){Value=model.InputUserID},
                        new SqlParameter("@InputDate", DateTime.Now),
                        new SqlParameter("@UpdateUserID", System.Data.SqlDbType.NVarChar){Value=model.UpdateUserID},
                        new SqlParameter("@UpdateDate", DateTime.Now),
                        new SqlParameter("@Remark", System.Data.SqlDbType.NVarChar){Value=model.Remark},
                        new SqlParameter("@IsValid", System.Data.SqlDbType.NVarChar){Value="1"}
                    };
                // The header insert is queued first so the detail rows that reference it follow it
                // in the same transaction.
                ExecSqlList.Add(new TrackInfo { Paramters = parameters, ExcuteSql = ExecSqlMaster });

                //明细
                foreach (BizComboProductDetail DetailModel in detailList)
                {
                    string ExecSqlDetail = @"insert into BizComboProductDetail(RecordID,CRecordID,PRecordID,ProductAmount)
                    select @RecordID,@CRecordID,@PRecordID,@ProductAmount";

                    SqlParameter[] parametersDetail = {
                        new SqlParameter("@RecordID", System.Data.SqlDbType.NVarChar){Value=DetailModel.RecordID},
                        new SqlParameter("@CRecordID", System.Data.SqlDbType.NVarChar){Value=DetailModel.CRecordID},
                        new SqlParameter("@PRecordID", System.Data.SqlDbType.NVarChar){Value=DetailModel.PRecordID },
                        new SqlParameter("@ProductAmount", System.Data.SqlDbType.Decimal){Value=DetailModel.ProductAmount }
                    };

                    ExecSqlList.Add(new TrackInfo { Paramters = parametersDetail, ExcuteSql = ExecSqlDetail });
                }


                // Marks the combo's product with IsCombo=1 in the same transaction. That flag
                // moves the product out of GetProductItemChooseProductTypeCodeList and into
                // GetProductComboItemChooseList.
                string ExecSqlUpdate = @"Update BizProductItem set IsCombo=1 where RecordID=@RecordID ";
                SqlParameter[] parametersUpdate = {
                        new SqlParameter("@RecordID", System.Data.SqlDbType.NVarChar){Value=(object)model.PRecordID ?? ""}
                    };
                ExecSqlList.Add(new TrackInfo { Paramters = parametersUpdate, ExcuteSql = ExecSqlUpdate });


                // Header, details and flag update succeed or fail together as one ExecuteSqlTran
                // call.
                if (UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), ExecSqlList) > 0)
                {
                    result.IsSuccess = true;
                    result.MessageData = "操作成功！";
                }
                else
                {
                    result.IsSuccess = false;
                    result.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.MessageData = ex.Message;
            }

            return result;
        }
        #endregion

        #region 导入组合子清单
        /// <summary>
        /// Adds detail lines to combos that already exist. The caller supplies every key and no
        /// header or IsCombo flag is touched.
        /// </summary>
        public ReturnResponse ImportComboSProduct(List<BizComboProductDetail> detailList)
        {
            ReturnResponse result = new ReturnResponse();
            List<TrackInfo> ExecSqlList = new List<TrackInfo>();

            try
            {
                //明细
                foreach (BizComboProductDetail DetailModel in detailList)
                {
                    string ExecSqlDetail = @"insert into BizComboProductDetail(RecordID,CRecordID,PRecordID,ProductAmount)
                    select @RecordID,@CRecordID,@PRecordID,@ProductAmount";

                    SqlParameter[] parametersDetail = {
                        new SqlParameter("@RecordID", System.Data.SqlDbType.NVarChar){Value=DetailModel.RecordID},
                        new SqlParameter("@CRecordID", System.Data.SqlDbType.NVarChar){Value=DetailModel.CRecordID},
                        new SqlParameter("@PRecordID", System.Data.SqlDbType.NVarChar){Value=DetailModel.PRecordID },
                        new SqlParameter("@ProductAmount", System.Data.SqlDbType.Decimal){Value=DetailModel.ProductAmount }
                    };

                    ExecSqlList.Add(new TrackInfo { Paramters = parametersDetail, ExcuteSql = ExecSqlDetail });
                }

                // Success again depends on ExecuteSqlTran returning more than zero; exceptions are
                // turned into a failed response carrying the message.
                if (UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), ExecSqlList) > 0)
                {
                    result.IsSuccess = true;
                    result.MessageData = "操作成功！";
                }
                else
                {
                    result.IsSuccess = false;
                    result.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.MessageData = ex.Message;
            }

            return result;
        }
        #endregion

        #region 判断选择的产品编码是否已经存在了组合清单

        /// <summary>
        /// 判断选择的产品编码是否已经存在了组合清单
        /// </summary>
        /// <param name="productCode">选择的产品编码</param>
        /// <param name="comboRecordID">已经存在组合清单的RecordID</param>
        /// <returns>是否已经存在了组合清单</returns>
        public bool IsProductCodeIsCombo(string productCode, ref string comboRecordID)
        {
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            bool result = false;

            // There is no IsValid filter here, so invalidated combos also count as existing.
            string sql = @"select a.RecordID from BizComboProduct a
                        inner join BizProductItem p on a.PRecordID=p.RecordID
                        where ProductCode=@ProductCode";
            SqlSugar.SugarParameter[] parameter = { new SqlSugar.SugarParameter("@ProductCode", productCode ?? "") };

            var dt = bllBase.GetDataSetAll(sql.ToString(), parameter).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                result = true;
                // Only the first match's header ID is written back. When nothing matches,
                // comboRecordID keeps whatever value the caller passed in.
                comboRecordID = dt.Rows[0]["RecordID"].ToString();
            }

            return result;
        }
        #endregion

        #region 检查选择的子清单的产品编码 是否已经存在于前面组合清单下

        /// <summary>
        /// 检查选择的子清单的产品编码 是否已经存在于前面组合清单下
        /// </summary>
        /// <param name="productCode">子清单的产品编码</param>
        /// <param name="comboProductCode">组合清单的产品编码</param> 
        /// <returns>是否已经在组合清单下了</returns>
        public bool IsProductCodeIsSProductOfCombo(string productCode, string comboProductCode)
        {
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            bool result = false;

            // The outer query matches the child product's code, and the inner query collects every
            // component product of the combo whose own product has comboProductCode. Both codes
            // must match for a row to come back.
            string sql = @"select 1 from BizProductItem d where d.ProductCode=@ProductCode";
            sql += @" and d.RecordID in (select a.PRecordID from BizComboProductDetail a 
                                inner join BizComboProduct b on a.CRecordID=b.RecordID
                                inner join BizProductItem p on b.PRecordID=p.RecordID ";
            sql += @" where p.ProductCode=@ComboProductCode ) ";
            SqlSugar.SugarParameter[] parameter = { new SqlSugar.SugarParameter("@ProductCode", productCode ?? ""), new SqlSugar.SugarParameter("@ComboProductCode", comboProductCode ?? "") };

            var dt = bllBase.GetDataSetAll(sql.ToString(), parameter).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                result = true;
            }

            return result;
        }
        #endregion


        #region 打包数据优化--根据产品关系自动更新重量及单价
        /// <summary>
        /// 根据产品关系自动更新重量及单价
        /// </summary>
        /// <param name="UserID"></param>
        /// <returns></returns>
        public ReturnResponse SaveProductNetWeightandBuyPrice(string UserID,bool isNew)
        {
            // Recalculates each combo product's cost and purchase prices from its components and
            // queues the changes, cost logs and special-dimension flags into one transaction at
            // the end.
            ReturnResponse result = new ReturnResponse();
            List<TrackInfo> ExecSqlList = new List<TrackInfo>();
            BaseBLL<BizComboProduct> bllBase = new BaseBLL<BizComboProduct>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                #region 先获取组合产品的重量和成本并更新至商品资料
                // Groups every combo by its product. Each price sum is ProductAmount times the
                // component price, with null prices counted as 0: two of a component at 5 plus one
                // at 3 gives 13. Table d is the combo's own product, the same row for the whole
                // group, so MAX simply reads its current prices and code.
                string sql = @"select a.PRecordID,sum(b.ProductAmount*c.NetWeight)as SumNetWeight,
                                sum(b.ProductAmount*isnull(c.GrossWeight,0))as SumGrossWeight,
                                sum(b.ProductAmount*isnull(c.BuyPrice,0)) as SumBuyPrice,
                                sum(b.ProductAmount*isnull(c.BuyPriceUSD,0)) as SumBuyPriceUSD,
                                sum(c.Length*c.Width*c.Height*b.ProductAmount) as SumTotalSpecs,
                                sum(b.ProductAmount*isnull(c.PurchasePriceRMB,0)) as SumPurchasePriceRMB,
                                sum(b.ProductAmount*isnull(c.PurchasePriceUSD,0)) as SumPurchasePriceUSD,
                                IsNUll(MAX(d.BuyPrice),0) as OriBuyPrice,
                                IsNUll(MAX(d.BuyPriceUSD),0) as OriBuyPriceUSD,
                                IsNUll(MAX(d.PurchasePriceRMB),0) as OriPurchasePriceRMB,
                                IsNUll(MAX(d.PurchasePriceUSD),0) as OriPurchasePriceUSD,
                                MAX(d.ProductCode) as ComboProductCode 
                                from dbo.BizComboProduct as a 
                                inner join dbo.BizComboProductDetail as b on a.RecordID=b.CRecordID 
                                inner join BizProductItem  as c on b.PRecordID=c.RecordID 
                                inner join BizProductItem d on d.RecordID=a.PRecordID
                                group by a.PRecordID ";
                // The inner joins guarantee at least one detail row per group, and the isnull
                // wraps keep the price sums non-null, so the Convert.ToDecimal calls below do not
                // meet DBNull.
                var RowList = bllBase.GetDataSetAll(sql).Tables[0].Rows; //将数据全部查询出来后循环更新，不要在循环中做查询更新了，查询数据多了以后很耗时，并且影响功能
                foreach (DataRow item in RowList)
                {
                    decimal SumPurchasePriceRMB = Convert.ToDecimal(item["SumPurchasePriceRMB"]);
                    decimal SumPurchasePriceUSD = Convert.ToDecimal(item["SumPurchasePriceUSD"]);
                    decimal SumBuyPrice = Convert.ToDecimal(item["SumBuyPrice"]);
                    decimal SumBuyPriceUSD = Convert.ToDecimal(item["SumBuyPriceUSD"]);
                    // Set when any component has SpecialDimension '1'.
                    bool haveSpecialDimension = false;

                    #region 检查组合下是否有成本为0的
                    string sql2 = @" select IsNUll(b.BuyPrice,0) as BuyPrice,ISNULL(b.BuyPriceUSD,0) as BuyPriceUSD,b.SpecialDimension,b.ProductCode,
                                                 IsNUll(b.PurchasePriceRMB,0) as PurchasePriceRMB,IsNUll(b.PurchasePriceUSD,0) as PurchasePriceUSD  
                                                 from BizComboProductDetail as a 
                                                 inner join bizproductitem as b on a.PRecordID=b.RecordID
                                                 inner join BizComboProduct as c on c.RecordID=a.CRecordID where c.PRecordID=@PRecordID ";
                    // The second query runs once per combo and lists that combo's components with
                    // nulls turned into 0.
                    SqlSugar.SugarParameter[] parameter = { new SqlSugar.SugarParameter("@PRecordID", item["PRecordID"].ToString()) };  
                    var sql2DataTable = bllBase.GetDataSetAll(sql2, parameter).Tables[0];
                    if (sql2DataTable != null && sql2DataTable.Rows.Count > 0)
                    {
                        foreach (var dataRow in sql2DataTable.Rows)
                        {
                            // One unpriced component zeroes the whole combo's cost. With
                            // components at 5 (×2) and 0 (×1), SumBuyPrice drops from 10 to 0.
                            // Each of the four prices is checked separately, so one can be zeroed
                            // while the others keep their sums.
                            if (Convert.ToDecimal((((DataRow)dataRow))["BuyPrice"].ToString()) == 0)
                            {
                                SumBuyPrice = 0;
                            }
                            if (Convert.ToDecimal((((DataRow)dataRow))["PurchasePriceRMB"].ToString()) == 0)
                            {
                                SumPurchasePriceRMB = 0;
                            }
                            if (Convert.ToDecimal((((DataRow)dataRow))["PurchasePriceUSD"].ToString()) == 0)
                            {
                                SumPurchasePriceUSD = 0;
                            }
                            if (Convert.ToDecimal((((DataRow)dataRow))["BuyPriceUSD"].ToString()) == 0)
                            {
                                SumBuyPriceUSD = 0;
                            }


                            // Trim allows padded values such as "1 " to still count.
                            if ((((DataRow)dataRow))["SpecialDimension"].ToString().Trim() == "1")
                            {
                                haveSpecialDimension = true;
                            }
                        } 
                    }
                    #endregion


                    decimal OriPurchasePriceRMB = Convert.ToDecimal(item["OriPurchasePriceRMB"]);//备份
                    decimal OriPurchasePriceUSD = Convert.ToDecimal(item["OriPurchasePriceUSD"]);
                    decimal OriBuyPrice = Convert.ToDecimal(item["OriBuyPrice"]);
                    decimal OriBuyPriceUSD = Convert.ToDecimal(item["OriBuyPriceUSD"]);

                    // Only BuyPrice and the two purchase prices are compared, so a change in
                    // BuyPriceUSD alone queues no update.
                    if (SumBuyPrice != OriBuyPrice || OriPurchasePriceRMB != SumPurchasePriceRMB || OriPurchasePriceUSD != SumPurchasePriceUSD)//更新子产品
                    {

                        // A cost change rewrites all four prices and the cost stamps and logs old
                        // and new BuyPrice. When only purchase prices differ, the else branch
                        // updates those two and BuyPrice stays as it is.
                        if (SumBuyPrice != OriBuyPrice)    //成本更改
                        {
                            string UpdateComboItem = "update BizProductItem set BuyPrice=@BuyPrice,BuyPriceUSD=@BuyPriceUSD,UpdateDate=GETDATE(),CostLastUpdate=GETDATE(),UpdateUserID=@UserID,CostLastUpdateUserID=@UserID,PurchasePriceRMB=@PurchasePriceRMB,PurchasePriceUSD=@PurchasePriceUSD where RecordID=@RecordID ";
                            SqlParameter[] parameter1 = { new SqlParameter("@RecordID", item["PRecordID"].ToString().Trim()), new SqlParameter("@BuyPrice", SumBuyPrice), new SqlParameter("@BuyPriceUSD", SumBuyPriceUSD), new SqlParameter("@PurchasePriceRMB", SumPurchasePriceRMB), new SqlParameter("@PurchasePriceUSD", SumPurchasePriceUSD), new SqlParameter("@UserID", UserID) };
                             
                            ExecSqlList.Add(new TrackInfo { Paramters = parameter1, ExcuteSql = UpdateComboItem });

                            #region 添加成本修改历史记录

                            // The log is keyed by the combo's product code, and the before and
                            // after values come from OriBuyPrice and SumBuyPrice.
                            string InsertComboItemLog = @"insert into BizProductItemCostModifyLog(RecordID,ProductCode,BeginCost,EndCost,ModifyUserID,ModifyDate,Remark)
                            select @RecordID,@ProductCode,@BeginCost,@EndCost,@ModifyUserID,GetDate(),@Remark";
                            SqlParameter[] parameter2 = {
                                new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                                new SqlParameter("@ProductCode", item["ComboProductCode"].ToString()),
                                new SqlParameter("@BeginCost", OriBuyPrice),
                                new SqlParameter("@EndCost", SumBuyPrice),
                                new SqlParameter("@ModifyUserID", UserID),
                                new SqlParameter("@Remark","更新Combo成本时修改")
                            };

                            ExecSqlList.Add(new TrackInfo { Paramters = parameter2, ExcuteSql = InsertComboItemLog });
                            #endregion
                        }
                        else
                        {
                            // This update leaves BuyPrice, BuyPriceUSD and CostLastUpdate
                            // unchanged.
                            string UpdateComboItem = "update BizProductItem set UpdateDate=GETDATE(),UpdateUserID=@UserID,PurchasePriceRMB=@PurchasePriceRMB,PurchasePriceUSD=@PurchasePriceUSD where RecordID=@RecordID ";
                            SqlParameter[] parameter1 = { new SqlParameter("@RecordID", item["PRecordID"].ToString().Trim()),  new SqlParameter("@PurchasePriceRMB", SumPurchasePriceRMB), new SqlParameter("@PurchasePriceUSD", SumPurchasePriceUSD), new SqlParameter("@UserID", UserID) };
                             
                            ExecSqlList.Add(new TrackInfo { Paramters = parameter1, ExcuteSql = UpdateComboItem });


                            // Only an RMB purchase price change is logged. A change only in
                            // PurchasePriceUSD is saved without a log row.
                            if (OriPurchasePriceRMB != SumPurchasePriceRMB)//更新修改日志
                            {

                                string InsertComboItemLog = @"insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                select @RecordID,@PRecordID,@Field,@BeginValue,@EndValue,@OperateUserID,GetDate(),@Remark";
                                SqlParameter[] parameter2 = {
                                    new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                                    new SqlParameter("@PRecordID", item["PRecordID"].ToString()),
                                    new SqlParameter("@Field","PurchasePriceRMB"),
                                    new SqlParameter("@BeginValue",OriPurchasePriceRMB.ToString("0.0000")),
                                    new SqlParameter("@EndValue",SumPurchasePriceRMB.ToString("0.0000")),
                                    new SqlParameter("@OperateUserID", UserID),
                                    new SqlParameter("@Remark","更新Combo成本时修改")
                                };

                                ExecSqlList.Add(new TrackInfo { Paramters = parameter2, ExcuteSql = InsertComboItemLog });
                            }
                        }
                    }
                    // This only ever sets the flag to '1'; a combo whose components lost the flag
                    // keeps its current value.
                    if (haveSpecialDimension)
                    {
                        #region 变更特殊尺寸
                        string UpdateComboItem2 = "update BizProductItem set SpecialDimension='1' where RecordID=@RecordID";

                        SqlParameter[] parameter1 = { new SqlParameter("@RecordID", item["PRecordID"].ToString()) };
                         
                        ExecSqlList.Add(new TrackInfo { Paramters = parameter1, ExcuteSql = UpdateComboItem2 });
                        #endregion
                    }
                }

                // With nothing to change, no transaction runs and the call reports success without
                // a message.
                if (ExecSqlList.Count > 0)
                {
                    // Every queued update, log and flag change commits or fails together.
                    if (UserDbHelperSQL.ExecuteSqlTran(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), ExecSqlList) > 0)
                    {
                        result.IsSuccess = true;
                        result.MessageData = "操作成功！";
                    }
                    else
                    {
                        result.IsSuccess = false;
                        result.MessageData = "操作失败！";
                    }
                }
                else
                {
                    result.IsSuccess = true;
                }

                #endregion
            }
            catch (Exception ex)
            {
                result.IsSuccess = false;
                result.MessageData = ex.Message;
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Builds an order by clause from caller input, falling back to defaultOrderBy whenever the
        /// field is not made only of word characters and dots.
        /// </summary>
        private static string BuildOrderBySql(string sortField, string sortType, string defaultOrderBy)
        {
            string field = sortField.Trim();
            // The pattern allows names such as a.InputDate or ProductCode. Anything with spaces,
            // commas, quotes or brackets, such as "Name desc", fails and the caller's default is
            // kept.
            if (!Regex.IsMatch(field, @"^[\w\.]+$"))
            {
                return defaultOrderBy;
            }
            string direction = (sortType ?? "").Trim();
            // Only asc or desc, in any case, is kept; anything else becomes empty, which leaves
            // the server's ascending default. The caller's original casing is what gets emitted.
            if (!direction.Equals("asc", StringComparison.OrdinalIgnoreCase) && !direction.Equals("desc", StringComparison.OrdinalIgnoreCase))
            {
                direction = "";
            }
            // Leading and trailing spaces let the clause be appended straight after a where
            // condition or inside the skipped-ID subquery. For example, ("a.InputDate", "DESC")
            // gives " order by a.InputDate DESC ".
            return " order by " + field + " " + direction + " ";
        }

    }
}
