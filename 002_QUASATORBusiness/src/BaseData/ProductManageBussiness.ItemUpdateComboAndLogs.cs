/*
 * Saves edits to a product and its related child tables, and answers the product lookups and paged
 * lists around that work. The save methods read each DataTable's pending row changes (deleted,
 * added, modified) and turn each changed row into an ExcuteData statement through builder methods.
 * They append log statements, then pass the whole list to ExcuteData.ExecuteSqlTrans in one call,
 * reporting a failure through ReturnResponse instead of throwing. Every database call builds its
 * connection string from tokenResponse.DBconnstr through
 * DefaultFunction.ToDBConneactionDESDecrype. The two list methods each run a ROW_NUMBER page query
 * and a count query over the same filtered core in one batch.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.Remoting.Messaging;
using System.Web;
using QUASATOR.DAL;
using QUASATOR.Common;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.Response;
using System.Data.SqlClient;
using QUASATOR.Model;
using SqlSugar;

namespace QUASATOR.Business.BaseData
{
    /// <summary>
    /// 产品管理
    /// </summary>
    public partial class ProductManageBussiness : BaseBussiness
    {
        #region // 产品介绍（产品修改）
        /// <summary>
        /// 产品录入修改
        /// </summary>
        /// <returns>结果集</returns>
        /// <param> ds - 前台传过来的数据</param>
        /// <param> listLogSql - 前台传过来的日志信息</param>
        public ReturnResponse ProductItemUpdate(DataSet ds, List<ExcuteData> listLogSql, string log)
        {
            // Every statement for the save is collected in listSql, and nothing is written until
            // the single ExecuteSqlTrans call at the end. Each table named below must exist in ds.
            // A missing table makes the lookup return null, and GetChanges then throws outside the
            // try block, so the exception escapes instead of becoming a failed response.
            ReturnResponse response = new ReturnResponse();
            List<ExcuteData> listSql = new List<ExcuteData>();
            // Only the first BizProductItem row is read, and its update statement is queued first,
            // ahead of all child-table statements.
            ProductItem model = DataRowToModel(ds.Tables["BizProductItem"].Rows[0]);
            listSql.Add(this.ReturnUpdateData(model));
            // GetChanges returns null when no row is in the requested state, which is why each
            // block checks for null before looping. Within each table, deletes are queued before
            // adds, and adds before edits.
            var deleData = ds.Tables["BizProductCandidateVendor"].GetChanges(DataRowState.Deleted);
            if (deleData != null && deleData.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData.Rows)
                {
                    // The current values of a deleted row can no longer be read, so the key comes
                    // from DataRowVersion.Original; reading dr["RecordID"] without it would throw.
                    listSql.Add(this.ReturnDeleteCandidateVendor(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }
            var addData = ds.Tables["BizProductCandidateVendor"].GetChanges(DataRowState.Added);
            if (addData != null && addData.Rows.Count > 0)
            {
                foreach (DataRow dr in addData.Rows)
                {
                    // Added and modified rows are passed whole, so the builder methods read their
                    // current values.
                    listSql.Add(this.ReturnAddCandidateVendor(dr));
                }
            }
            var editData = ds.Tables["BizProductCandidateVendor"].GetChanges(DataRowState.Modified);
            if (editData != null && editData.Rows.Count > 0)
            {
                foreach (DataRow dr in editData.Rows)
                {
                    listSql.Add(this.ReturnUpdateCandidateVendor(dr));
                }
            }
            // DeclaredCharges and ClearanceCharges follow the same delete, add and edit pattern,
            // with deletions keyed by the original RecordID.
            var deleData1 = ds.Tables["DeclaredCharges"].GetChanges(DataRowState.Deleted);
            if (deleData1 != null && deleData1.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData1.Rows)
                {
                    listSql.Add(this.ReturnDeleteDeclaredCharge(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }
            var addData1 = ds.Tables["DeclaredCharges"].GetChanges(DataRowState.Added);
            if (addData1 != null && addData1.Rows.Count > 0)
            {
                foreach (DataRow dr in addData1.Rows)
                {
                    listSql.Add(this.ReturnAddDeclaredCharge(dr));
                }
            }
            var editData1 = ds.Tables["DeclaredCharges"].GetChanges(DataRowState.Modified);
            if (editData1 != null && editData1.Rows.Count > 0)
            {
                foreach (DataRow dr in editData1.Rows)
                {
                    listSql.Add(this.ReturnUpdateDeclaredCharge(dr));
                }
            }
            var deleData2 = ds.Tables["ClearanceCharges"].GetChanges(DataRowState.Deleted);
            if (deleData2 != null && deleData2.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData2.Rows)
                {
                    listSql.Add(this.ReturnDeleteClearanceCharge(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }
            var addData2 = ds.Tables["ClearanceCharges"].GetChanges(DataRowState.Added);
            if (addData2 != null && addData2.Rows.Count > 0)
            {
                foreach (DataRow dr in addData2.Rows)
                {
                    listSql.Add(this.ReturnAddClearanceCharge(dr));
                }
            }
            var editData2 = ds.Tables["ClearanceCharges"].GetChanges(DataRowState.Modified);
            if (editData2 != null && editData2.Rows.Count > 0)
            {
                foreach (DataRow dr in editData2.Rows)
                {
                    listSql.Add(this.ReturnUpdateClearanceCharge(dr));
                }
            }
            // The combo header table BizComboProduct is queued before BizComboProductDetail, so in
            // the batch every header statement runs before any detail statement.
            var deleData3 = ds.Tables["BizComboProduct"].GetChanges(DataRowState.Deleted);
            if (deleData3 != null && deleData3.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData3.Rows)
                {
                    listSql.Add(this.ReturnDeleteBizComboProduct(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }
            var addData3 = ds.Tables["BizComboProduct"].GetChanges(DataRowState.Added);
            if (addData3 != null && addData3.Rows.Count > 0)
            {
                foreach (DataRow dr in addData3.Rows)
                {
                    listSql.Add(this.ReturnAddBizComboProduct(dr));
                }
            }
            var editData3 = ds.Tables["BizComboProduct"].GetChanges(DataRowState.Modified);
            if (editData3 != null && editData3.Rows.Count > 0)
            {
                foreach (DataRow dr in editData3.Rows)
                {
                    listSql.Add(this.ReturnUpdateBizComboProduct(dr));
                }
            }
            var deleData4 = ds.Tables["BizComboProductDetail"].GetChanges(DataRowState.Deleted);
            if (deleData4 != null && deleData4.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData4.Rows)
                {
                    listSql.Add(this.ReturnDeleteBizComboProductDetail(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }
            var addData4 = ds.Tables["BizComboProductDetail"].GetChanges(DataRowState.Added);
            if (addData4 != null && addData4.Rows.Count > 0)
            {
                foreach (DataRow dr in addData4.Rows)
                {
                    listSql.Add(this.ReturnAddBizComboProductDetail(dr));
                }
            }
            var editData4 = ds.Tables["BizComboProductDetail"].GetChanges(DataRowState.Modified);
            if (editData4 != null && editData4.Rows.Count > 0)
            {
                foreach (DataRow dr in editData4.Rows)
                {
                    listSql.Add(this.ReturnUpdateBizComboProductDetail(dr));
                }
            }
            var deleData5 = ds.Tables["BizProductIPRInfo"].GetChanges(DataRowState.Deleted);
            if (deleData5 != null && deleData5.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData5.Rows)
                {
                    listSql.Add(this.ReturnDeleteBizProductIPRInfo(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }
            var addData5 = ds.Tables["BizProductIPRInfo"].GetChanges(DataRowState.Added);
            if (addData5 != null && addData5.Rows.Count > 0)
            {
                foreach (DataRow dr in addData5.Rows)
                {
                    listSql.Add(this.ReturnAddBizProductIPRInfo(dr));
                }
            }
            var editData5 = ds.Tables["BizProductIPRInfo"].GetChanges(DataRowState.Modified);
            if (editData5 != null && editData5.Rows.Count > 0)
            {
                foreach (DataRow dr in editData5.Rows)
                {
                    listSql.Add(this.ReturnUpdateBizProductIPRInfo(dr));
                }
            }
            // For BizProductIPRAppendix, only deleted and added rows produce statements; modified
            // rows in this table are not turned into any statement here.
            var deleData6 = ds.Tables["BizProductIPRAppendix"].GetChanges(DataRowState.Deleted);
            if (deleData6 != null && deleData6.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData6.Rows)
                {
                    listSql.Add(this.ReturnDeleteBizProductIPRAppendix(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }
            var addData6 = ds.Tables["BizProductIPRAppendix"].GetChanges(DataRowState.Added);
            if (addData6 != null && addData6.Rows.Count > 0)
            {
                foreach (DataRow dr in addData6.Rows)
                {
                    listSql.Add(this.ReturnAddBizProductIPRAppendix(dr));
                }
            }
            // Description rows are deleted by the pair of original ProductCode and Language values
            // rather than by RecordID.
            var deleData7 = ds.Tables["BizProductItemDescription"].GetChanges(DataRowState.Deleted);
            if (deleData7 != null && deleData7.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData7.Rows)
                {
                    listSql.Add(this.ReturnDeleteBizProductItemDescription(dr["ProductCode", DataRowVersion.Original].ToString(), dr["Language", DataRowVersion.Original].ToString()));
                }
            }
            var addData7 = ds.Tables["BizProductItemDescription"].GetChanges(DataRowState.Added);
            if (addData7 != null && addData7.Rows.Count > 0)
            {
                foreach (DataRow dr in addData7.Rows)
                {
                    listSql.Add(this.ReturnAddBizProductItemDescription(dr));
                }
            }
            var editData7 = ds.Tables["BizProductItemDescription"].GetChanges(DataRowState.Modified);
            if (editData7 != null && editData7.Rows.Count > 0)
            {
                foreach (DataRow dr in editData7.Rows)
                {
                    listSql.Add(this.ReturnUpdateBizProductItemDescription(dr));
                }
            }
            var deleData8 = ds.Tables["BizProductItem_ListingTitle"].GetChanges(DataRowState.Deleted);
            if (deleData8 != null && deleData8.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData8.Rows)
                {
                    listSql.Add(this.ReturnDeleteBizProductItem_ListingTitle(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }
            var addData8 = ds.Tables["BizProductItem_ListingTitle"].GetChanges(DataRowState.Added);
            if (addData8 != null && addData8.Rows.Count > 0)
            {
                foreach (DataRow dr in addData8.Rows)
                {
                    listSql.Add(this.ReturnAddBizProductItem_ListingTitle(dr));
                }
            }
            var editData8 = ds.Tables["BizProductItem_ListingTitle"].GetChanges(DataRowState.Modified);
            if (editData8 != null && editData8.Rows.Count > 0)
            {
                foreach (DataRow dr in editData8.Rows)
                {
                    listSql.Add(this.ReturnUpdateBizProductItem_ListingTitle(dr));
                }
            }
            var deleData9 = ds.Tables["BizProductItem_Keywords"].GetChanges(DataRowState.Deleted);
            if (deleData9 != null && deleData9.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData9.Rows)
                {
                    listSql.Add(this.ReturnDeleteBizProductItem_Keywords(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }
            var addData9 = ds.Tables["BizProductItem_Keywords"].GetChanges(DataRowState.Added);
            if (addData9 != null && addData9.Rows.Count > 0)
            {
                foreach (DataRow dr in addData9.Rows)
                {
                    listSql.Add(this.ReturnAddBizProductItem_Keywords(dr));
                }
            }
            var editData9 = ds.Tables["BizProductItem_Keywords"].GetChanges(DataRowState.Modified);
            if (editData9 != null && editData9.Rows.Count > 0)
            {
                foreach (DataRow dr in editData9.Rows)
                {
                    listSql.Add(this.ReturnUpdateBizProductItem_Keywords(dr));
                }
            }
            // For BizProductItem_LowestSalePrice, only deleted and modified rows produce
            // statements; added rows in this table are not queued here.
            var deleDatba91 = ds.Tables["BizProductItem_LowestSalePrice"].GetChanges(DataRowState.Deleted);
            if (deleDatba91 != null && deleDatba91.Rows.Count > 0)
            {
                foreach (DataRow dr in deleDatba91.Rows)
                {
                    listSql.Add(this.ReturnDeleteBizProductItem_LowestSalePrice(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }

            var edittDatba91 = ds.Tables["BizProductItem_LowestSalePrice"].GetChanges(DataRowState.Modified);
            if (edittDatba91 != null && edittDatba91.Rows.Count > 0)
            {
                foreach (DataRow dr in edittDatba91.Rows)
                {
                    listSql.Add(this.ReturnUpdateBizProductItem_LowestSalePrice(dr));
                }
            }
           
                // A variation deletion passes the variation's original RecordID and ProductCode,
                // together with the main product's current ProductCode, to ReturnDeleteData.
                // Modified variation rows produce no statement.
                var deleData10 = ds.Tables["VariationProductInfo"].GetChanges(DataRowState.Deleted);
            if (deleData10 != null && deleData10.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData10.Rows)
                {
                    listSql.Add(this.ReturnDeleteData(dr["RecordID", DataRowVersion.Original].ToString(), dr["ProductCode", DataRowVersion.Original].ToString(), ds.Tables["BizProductItem"].Rows[0]["ProductCode"].ToString()));
                }
            }
            var addData10 = ds.Tables["VariationProductInfo"].GetChanges(DataRowState.Added);
            if (addData10 != null && addData10.Rows.Count > 0)
            {
                foreach (DataRow dr in addData10.Rows)
                {
                    // The main product table is copied again for each added variation. Each new
                    // product therefore starts from the unchanged main row and does not carry over
                    // values written for the previous variation.
                    DataTable BizProductItem = ds.Tables["BizProductItem"].Copy();
                    DataRow product = BizProductItem.Rows[0];
                    // Each column of the variation table overwrites the same-named column of the
                    // copied product row, and every other field keeps the main product's value.
                    // Each variation column name must also exist in BizProductItem, or the indexer
                    // throws. For example, a variation row with RecordID, ProductCode and Specs
                    // gives a product identical to the main one except for those three values.
                    for (int i = 0; i < addData10.Columns.Count; i++)
                    {
                        var colName = addData10.Columns[i].ColumnName.ToString().Trim();
                        product[colName] = dr[colName];
                    }
                    // The merged row is converted with the same DataRowToModel used for the main
                    // product and queued as an insert through ReturnAddData.
                    ProductItem productModel = DataRowToModel(product);
                    listSql.Add(this.ReturnAddData(productModel));

                }
            }
            // Log statements supplied by the caller run after all data statements. One more log
            // entry follows, built from the current user, the log text and the main ProductCode.
            listSql.AddRange(listLogSql);
            // The client address comes from HttpContext.Current, so this line needs an active HTTP
            // request; without one it throws before the try block.
            listSql.Add(this.WriteLogNewWithBusinessNum(this.tokenResponse.UserID, HttpContext.Current.Request.UserHostAddress, "", log, "1010", ds.Tables["BizProductItem"].Rows[0]["ProductCode"].ToString().Trim()));
            try
            {
                // Any exception from running the batch is caught and returned as IsSuccess false
                // with the exception message. On success, MessageData is left unset.
                ExcuteData.ExecuteSqlTrans(listSql, DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr));
                response.IsSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;

            }
        }
        #endregion

        #region // 用产品RecordID查询产品关键字列表

        /// <summary>
        /// 用产品RecordID查询产品关键字列表
        /// </summary>
        /// <returns>结果集</returns>
        /// <param> recordID - PID</param>
        public DataTable GetKeywordTableByRecordID(string recordID)
        {
            // Returns every column of the keyword rows whose PrecordID equals the given value,
            // although the parameter is named @RecordID.
            SqlParameter[] param = {
                                    new SqlParameter("@RecordID", recordID)
                                     };

            string sQLString = "select * from BizProductItem_Keywords where PrecordID=@RecordID ";
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sQLString, param).Tables[0];

        }

        /// <summary>
        /// 保存关键字
        /// </summary>
        /// <returns>结果集</returns>
        /// <param> dtKeyword -在前台操作的关键词表</param>
        public ReturnResponse SaveKeyword(DataTable dtKeyword)
        {
            // Uses the same delete, add and edit handling as the keyword block of
            // ProductItemUpdate, but for a standalone table and with no log statement. When
            // dtKeyword has no pending changes, the list stays empty and is still passed to
            // ExecuteSqlTrans.
            ReturnResponse _return = new ReturnResponse();
            List<ExcuteData> listSql = new List<ExcuteData>();
            var deleData8 = dtKeyword.GetChanges(DataRowState.Deleted);
            if (deleData8 != null && deleData8.Rows.Count > 0)
            {
                foreach (DataRow dr in deleData8.Rows)
                {
                    // Deleted rows are read through the Original version because their current
                    // values are no longer accessible.
                    listSql.Add(this.ReturnDeleteBizProductItem_Keywords(dr["RecordID", DataRowVersion.Original].ToString()));
                }
            }
            var addData8 = dtKeyword.GetChanges(DataRowState.Added);
            if (addData8 != null && addData8.Rows.Count > 0)
            {
                foreach (DataRow dr in addData8.Rows)
                {
                    listSql.Add(this.ReturnAddBizProductItem_Keywords(dr));
                }
            }
            var editData8 = dtKeyword.GetChanges(DataRowState.Modified);
            if (editData8 != null && editData8.Rows.Count > 0)
            {
                foreach (DataRow dr in editData8.Rows)
                {
                    listSql.Add(this.ReturnUpdateBizProductItem_Keywords(dr));
                }
            }
            try
            {
                // An exception is not thrown to the caller; it is returned as IsSuccess false with
                // its message.
                ExcuteData.ExecuteSqlTrans(listSql, DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr));
                _return.IsSuccess = true;
                return _return;
            }
            catch (Exception ex)
            {
                _return.IsSuccess = false;
                _return.MessageData = ex.Message;
                return _return;

            }


        }
        #endregion

        #region //  用供应商ID查询供应商币种
        /// <summary>
        /// 用供应商ID查询供应商币种
        /// </summary>
        /// <returns>供应商币种</returns>
        /// <param> vendorId - 供应商ID</param>
        public string GetCurrecyCodeByVendorID(string vendorId)
        {
            // Returns the first column of the first matching vendor row, or an empty string when
            // no vendor matches. A NULL CurrencyCode also gives an empty string, because DBNull
            // converts to empty text.
            string result = string.Empty;
            SqlParameter[] paramters = { new SqlParameter("@VendorID", vendorId) };
            string sql = " select CurrencyCode from BizVendor where VendorID=@VendorID ";

            var dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql, paramters).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                result = dt.Rows[0][0].ToString();
            }
            return result;


        }
        #endregion

        #region // 插入产品更改日志
        /// <summary>
        /// 插入产品更改日志
        /// </summary>
        /// <returns>结果集</returns>
        /// <param> beginCost - 修改前的价格</param>
        /// <param> endCost - 修改后的价格</param>
        public ExcuteData InsertProductCostModifyLog(string userId, string beginCost, string endCost, string productCode, string remark)
        {
            // Builds the insert but does not run it, so the caller can add it to a batch with
            // other statements. ModifyDate comes from the database server's GetDate(), not from
            // the web server's clock.
            string sql = @"insert into BizProductItemCostModifyLog(RecordID,ProductCode,BeginCost,EndCost,ModifyUserID,ModifyDate,Remark)
                           select @RecordID,@ProductCode,@BeginCost,@EndCost,@ModifyUserID,GetDate(),@Remark";

            // RecordID is a new value from DefaultFunction.GetGuid. The two cost strings are sent
            // as given, with no numeric check here.
            SqlParameter[] parameters = { new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                                        new SqlParameter("@ProductCode",productCode),
                                        new SqlParameter("@BeginCost",beginCost),
                                        new SqlParameter("@EndCost",endCost),
                                        new SqlParameter("@ModifyUserID",userId),
                                        new SqlParameter("@Remark",remark)};
            return new ExcuteData(sql, parameters);
        }
        #endregion

        #region // 查询组合产品列表
        /// <summary>
        /// 查询组合产品列表
        /// </summary>
        /// <returns>结果集DataListResponse </returns>
        /// <param> request - 前台传过来的参数</param>
        public DataListResponse<ComboProductDetail> GetComboDetailList(QueryComboDetailRequest request)
        {
            // Lists the products that can be offered as combo components, one page at a time,
            // together with the total number of matches.
            BaseBLL<ComboProductDetail> bll = new BaseBLL<ComboProductDetail>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);
            DataListResponse<ComboProductDetail> result = new DataListResponse<ComboProductDetail>();

            // In this template, {0} is the filtered core query and {1} the ORDER BY clause. The
            // clause goes inside ROW_NUMBER(), so numbering follows the requested sort, and only
            // rows numbered from @lower to @upper are kept.
            string sqlFormat = @"select * 
                                from(select ROW_NUMBER() over({1}) as num,temp1.* from ({0}) temp1) temp2
                                where num between @lower and @upper;";

            // Only rows with IsValid '1', Status '0' and IsCombo NULL or '0' qualify, so combo
            // products themselves never appear. The unit name comes through a left join, so a
            // product with no matching unit code still appears, with a NULL Unit.
            string sqlCoreFormat = @"select p.RecordID,p.ProductCode,p.CName,p.EName,p.Specs,p.SellPrice,cpu.CName as Unit from BizProductItem p
                            left join CodeProductUnit cpu on p.UnitCode=cpu.Code
                            where p.IsValid='1' and p.Status='0' and isnull(p.IsCombo,'0')='0' {0}  ";

            string sqlOrder = " order by ProductCode asc ";
            // The sort column cannot be sent as a parameter, so it is concatenated into the SQL
            // text only when it contains nothing but letters, digits, underscores and dots.
            // Otherwise the ProductCode ascending default stays. Any SortType other than "desc",
            // in any letter case, sorts ascending.
            if (StringHelper.IsNotNull(request.SortField) && Regex.IsMatch(request.SortField.Trim(), @"^[A-Za-z0-9_\.]+$"))
            {
                string sortType = Convert.ToString(request.SortType).Trim();
                sqlOrder = " order by " + request.SortField.Trim() + " " + (sortType.Equals("desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc") + " ";
            }
            //构建sql条件语句                 
            string whereSqlForDetail = "";
            List<SugarParameter> paramters = new List<SugarParameter>();
            try
            {
                //生成单品产品明细sql
                if (StringHelper.IsNotNull(request.ProductCode))
                {
                    // The product code is matched as a substring, so "A1" finds "XA12" as well as
                    // "A1".
                    whereSqlForDetail += " and p.ProductCode like @ProductCode ";
                    paramters.Add(new SugarParameter("@ProductCode", "%" + request.ProductCode.Trim() + "%"));
                }
                if (StringHelper.IsNotNull(request.CName))
                {
                    // The name is split on spaces, and each word gets its own numbered parameter
                    // joined with AND, so every word must occur somewhere in CName. For example,
                    // "red cup" adds @CName0 = '%red%' and @CName1 = '%cup%'.
                    string[] cNames = request.CName.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int k = 0; k < cNames.Length; k++)
                    {
                        whereSqlForDetail += " and p.CName like @CName" + k + " ";
                        paramters.Add(new SugarParameter("@CName" + k, "%" + cNames[k] + "%"));
                    }
                }
                if (StringHelper.IsNotNull(request.ProductRecordID))
                {
                    // Leaves the product with the given RecordID out of the results.
                    whereSqlForDetail += " and p.RecordID <> @ProductRecordID ";
                    paramters.Add(new SugarParameter("@ProductRecordID", request.ProductRecordID.Trim()));
                }

                //分页条件
                int pageNumber = request.PageNum;//当前页数
                int pageSize = request.PageSize;//每页显示数量
                // Pages are 1-based, and values below 1 are treated as page 1. The bounds are
                // inclusive: PageNum 3 with PageSize 20 gives pageNumber 2, lower 41 and upper 60.
                // A PageSize of 0 gives lower 1 and upper 0, which matches no rows while Total
                // still counts every match.
                if (pageNumber < 1) pageNumber = 1;
                pageNumber--;
                int lower = pageNumber * pageSize + 1;
                int upper = pageNumber * pageSize + pageSize;
                paramters.Add(new SugarParameter("@lower", lower));
                paramters.Add(new SugarParameter("@upper", upper));

                //构建sql语句并执行

                StringBuilder sql = new StringBuilder();
                //1、查询结果集sql
                sql.Append(string.Format(sqlFormat, string.Format(sqlCoreFormat, whereSqlForDetail), sqlOrder));
                //2、总记录sql
                sql.Append(string.Format("select count(1) as Count from ({0}) e", string.Format(sqlCoreFormat, whereSqlForDetail)));

                // Both statements run in one batch with the same parameter list. Tables[0] holds
                // the requested page, and Tables[1] holds a single count row over the same
                // filters, unaffected by paging.
                DataSet ds = bll.GetDataSetAll(sql.ToString(), paramters);

                // SQL Server returns count(1) as an int, which matches the direct cast.
                result.Total = (int)ds.Tables[1].Rows[0]["Count"];
                result.List = ds.Tables[0].ToDataList<ComboProductDetail>();



                return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region // 查询产品Recordid
        /// <summary>
        /// 用产品编码查询产品id
        /// </summary>
        /// <returns>结果集</returns>
        /// <param> productCode - 品编码</param>
        public string GetRecordIDByProductCode(string productCode)
        {
            // Returns the RecordID of the first product with exactly this code, or an empty string
            // when none exists.
            string result = string.Empty;
            #region SQL脚本
            string sql = "select RecordID from BizProductItem where ProductCode=@ProductCode";
            #endregion
            SqlParameter[] paramters = { new SqlParameter("@ProductCode", productCode) };

            var dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql, paramters).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                result = dt.Rows[0]["RecordID"].ToString();
            }
            return result;
        }
        #endregion

        #region // 组合产品判断

        /// <summary>
        /// 用产品查询编码是否组合产品
        ///<param name="productCode">产品编码</param>
        /// </summary>
        /// <returns>boolean</returns>
        public bool GetProductIsCombo(string productCode)
        {
            // True when at least one BizComboProduct row points through PRecordID to the product
            // with this code. This check looks up by ProductCode, while GetProductIsComboSon takes
            // a RecordID.
            bool result = false;
            //已确认过SQL里的主表是组合表，不是产品明细表，是BizComboProduct
            string sql = @" select 1 from BizComboProduct a 
                            inner join BizProductItem p on a.PRecordID=p.RecordID
                            where p.ProductCode=@ProductCode ";
            SqlParameter[] paramters = { new SqlParameter("@ProductCode", productCode) };
            var dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql, paramters).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// 用产品查询编码是否组合产品的子产品
        /// <param name="recordId">产品RecordiD</param>
        /// </summary>
        /// <returns>boolean</returns>
        public bool GetProductIsComboSon(string recordId)
        {
            // True when the RecordID appears as PRecordID in any combo detail row. The inner joins
            // count a detail row only if its combo header (through CRecordID) and that header's
            // parent product both exist.
            bool result = false;
            string sql = @" select * from BizComboProductDetail cpd
                            inner join BizComboProduct cp on cpd.CRecordID=cp.RecordID
                            inner join BizProductItem p on cp.PRecordID=p.RecordID
                            where cpd.PRecordID=@RecordID ";
            SqlParameter[] paramters = { new SqlParameter("@RecordID", recordId) };
            var dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql, paramters).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                result = true;
            }

            return result;
        }

        #endregion

        #region //  其他
        /// <summary>
        /// 获取更多产品信息
        /// </summary>
        /// <returns>更多产品信息字符串</returns>
        public string GetMoreProductInfoStr()
        {
            // Reads the system parameter row with ParaID 'MoreProductInfo' and returns its value
            // trimmed, or an empty string when that row does not exist.
            string result = string.Empty;
            string sql = "select ParaValue from SystemParameter where ParaID='MoreProductInfo' ";
            var dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql).Tables[0];
            if (dt != null && dt.Rows.Count > 0)
            {
                result = dt.Rows[0][0].ToString().Trim();
            }
            return result;
        }

        /// <summary>
        /// 更新更多产品信息字典里面的值
        /// </summary>
        /// <returns>结果集</returns>
        public ReturnResponse UpdateMoreProductInfoStr(string value)
        {
            ReturnResponse _return = new ReturnResponse();
            // One batch performs the upsert. An existing MoreProductInfo row gets the new value,
            // update time and user. Otherwise a row is inserted under group 'BaseData' with IsShow
            // '0', and its RecordID is NEWID() with the dashes removed and lower-cased, which
            // gives 32 hex characters.
            string sql = @"if exists(select 1 from SystemParameter where ParaID='MoreProductInfo')
                                begin
                                update SystemParameter set ParaValue=@value,UpdateTime=GETDATE(),UpdateUserID=@userId where ParaID='MoreProductInfo'
                                end
                                else
                                begin
                                insert into SystemParameter(RecordID,GropID,ParaID,ParaName,ParaValue,Remark,IsShow,UpdateTime,UpdateUserID,DataType,Scope,InputDate,InputUserID,ControlType)
                                select LOWER(replace(NEWID(),'-','')),'BaseData','MoreProductInfo','更多产品信息',@value,'','0',GETDATE(),@userId,null,null,GETDATE(),@userId,'input'
                                end ";
            SqlParameter[] paramters = { new SqlParameter("@value", value),
                                        new SqlParameter("@userId",this.tokenResponse.UserID)};
            try
            {
                // The statement runs through Query and the returned data set is not read, so
                // success means only that no exception was thrown.
                var dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql, paramters);
                _return.IsSuccess = true;
                return _return;
            }
            catch (Exception ex)
            {
                _return.IsSuccess = false;
                _return.MessageData = ex.Message;
                return _return;

            }


        }


        /// <summary>
        /// 查询产品变更日志列表
        /// <param name="request">查询条件</param>
        /// </summary>
        /// <returns>产品变更日志列表</returns>
        public DataListResponse<BizProductItemModifyLog> GetModifyLogList(QueryModifyLogRequest request)
        {
            // Builds the paged change-log query the same way as GetComboDetailList, with the
            // newest OperateDate first by default.
            BaseBLL<BizProductItemModifyLog> bll = new BaseBLL<BizProductItemModifyLog>(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), false);
            DataListResponse<BizProductItemModifyLog> result = new DataListResponse<BizProductItemModifyLog>();

            string sqlFormat = @"select * 
                                from(select ROW_NUMBER() over({1}) as num,temp1.* from ({0}) temp1) temp2
                                where num between @lower and @upper;";

            string sqlCoreFormat = @" select a.* from BizProductItemModifyLog a where 1=1 {0} ";

            string sqlOrder = " order by OperateDate desc ";
            if (StringHelper.IsNotNull(request.SortField) && Regex.IsMatch(request.SortField.Trim(), @"^[A-Za-z0-9_\.]+$"))
            {
                string sortType = Convert.ToString(request.SortType).Trim();
                sqlOrder = " order by " + request.SortField.Trim() + " " + (sortType.Equals("desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc") + " ";
            }
            //构建sql条件语句                 
            string whereSql = "";
            List<SugarParameter> paramters = new List<SugarParameter>();
            try
            {
                if (StringHelper.IsNotNull(request.ProductRecordID))
                {
                    // PRecordID and Field are matched exactly. The two OperateDate bounds are
                    // inclusive and are passed as trimmed strings for the database to convert.
                    whereSql += " and a.PRecordID = @ProductRecordID ";
                    paramters.Add(new SugarParameter("@ProductRecordID", request.ProductRecordID));
                }
                if (StringHelper.IsNotNull(request.Field))
                {
                    whereSql += " and a.Field = @Field ";
                    paramters.Add(new SugarParameter("@Field", request.Field.Trim()));
                }
                if (StringHelper.IsNotNull(request.OperateDateFrom))
                {
                    whereSql += " and a.OperateDate >= @OperateDateFrom ";
                    paramters.Add(new SugarParameter("@OperateDateFrom", request.OperateDateFrom.Trim()));
                }
                if (StringHelper.IsNotNull(request.OperateDateTo))
                {
                    whereSql += " and a.OperateDate <= @OperateDateTo ";
                    paramters.Add(new SugarParameter("@OperateDateTo", request.OperateDateTo.Trim()));
                }
                //机密信息处理
                if (tokenResponse.authPrivilege.Contains("101005") == false)
                {
                    // Without privilege 101005, log rows for the PurchasePriceRMB field are
                    // excluded, and without 101006, rows for VendorID and VendorSKU are excluded.
                    // These conditions go into the shared core query, so Total counts only the
                    // rows this user can see.
                    whereSql += " and a.Field != 'PurchasePriceRMB' ";
                }
                if (tokenResponse.authPrivilege.Contains("101006") == false)
                {
                    whereSql += " and a.Field != 'VendorID' and  a.Field != 'VendorSKU' ";
                }

                //分页条件
                int pageNumber = request.PageNum;//当前页数
                int pageSize = request.PageSize;//每页显示数量
                // Uses the same 1-based, inclusive paging as GetComboDetailList: page 2 with size
                // 50 covers rows 51 to 100.
                if (pageNumber < 1) pageNumber = 1;
                pageNumber--;
                int lower = pageNumber * pageSize + 1;
                int upper = pageNumber * pageSize + pageSize;
                paramters.Add(new SugarParameter("@lower", lower));
                paramters.Add(new SugarParameter("@upper", upper));

                //构建sql语句并执行

                StringBuilder sql = new StringBuilder();
                //1、查询结果集sql
                sql.Append(string.Format(sqlFormat, string.Format(sqlCoreFormat, whereSql), sqlOrder));
                //2、总记录sql
                sql.Append(string.Format("select count(1) as Count from ({0}) e", string.Format(sqlCoreFormat, whereSql)));

                // Tables[0] is the requested page, and Tables[1] is the count over the same
                // filters, including the privilege exclusions.
                DataSet ds = bll.GetDataSetAll(sql.ToString(), paramters);

                result.Total = (int)ds.Tables[1].Rows[0]["Count"];
                result.List = ds.Tables[0].ToDataList<BizProductItemModifyLog>();



                return result;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 用供应商ID查询供应商名称
        /// </summary>
        /// <returns>结果集</returns>
        /// <param> vendorId - 供应商ID</param>
        public string GetVendorNameByVendorID(string vendorId)
        {
            // Returns the trimmed Name of the first vendor with this VendorID, or an empty string
            // when none matches.
            string result = string.Empty;

            #region SQL脚本
            string sql = "select Name from BizVendor where VendorID =@VendorID ";
            #endregion
            SqlParameter[] paramters = { new SqlParameter("@VendorID", vendorId) };

            var dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(this.tokenResponse.DBconnstr), sql, paramters).Tables[0];

            if (dt != null && dt.Rows.Count > 0)
            {
                result = dt.Rows[0][0].ToString().Trim();
            }
            return result;
        }

        #endregion
    }
}
