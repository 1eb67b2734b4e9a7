/*
 * Reads and writes K3Cloud integration data in the database named by tokenResponse.DBconnstr: the
 * K3Setting configuration row, synced sales orders with their relation lines, and
 * customer-material mapping records. Each method opens its own BaseBLL client on the decrypted
 * connection string, builds parameterized SQL text and runs it through GetDataSetAll. The paged
 * queries share one pattern. A row_number() window over an inner select is filtered by BETWEEN
 * @lower AND @upper, and a count(*) statement with the same where text runs in the same batch, so
 * table 0 holds the page and table 1 the total. Caller-supplied sort text is spliced into the
 * ORDER BY only after IsSafeSort accepts it.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.K3Cloud.Request;
using QUASATOR.Model.K3Cloud.Response;
using QUASATOR.Model.ListingMonitor.Request;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.K3Cloud
{
    /// <summary>
    /// K3Cloud设置相关
    /// </summary>
    public class K3CloudBussiness : BaseBussiness
    {
        #region  构造
        /// <summary>
        /// Points the inherited token at the main database connection string. Every query below
        /// decrypts tokenResponse.DBconnstr again on each call.
        /// </summary>
        public K3CloudBussiness() {
            this.tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        /// <summary>
        /// Keeps the caller's token as it is, so queries run against whatever connection string it
        /// carries in DBconnstr.
        /// </summary>
        public K3CloudBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }
        #endregion 

        /// <summary>
        /// Accepts only word characters, whitespace, dots, commas and square brackets. So
        /// "CreateTime desc" or "a.[ID] asc" pass, while text with a semicolon, quote, dash or
        /// parenthesis fails. Null is rejected, but an empty string matches because the pattern
        /// allows zero characters.
        /// </summary>
        private static bool IsSafeSort(string sort)
        {
            return sort != null && System.Text.RegularExpressions.Regex.IsMatch(sort, @"^[\w\s\.,\[\]]*$");
        }

        #region 获取k3对接设置
        /// <summary>
        /// 获取k3对接设置
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<K3SettingResponse> GetK3SettingPage(K3SettingRequest request)
        {
            // A new client on a freshly decrypted connection string is made for each call; no
            // client is shared between methods.
            var client = new BaseBLL<DataListResponse<K3SettingResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var result = new DataListResponse<K3SettingResponse>();
            string tableName = $@" K3Setting  a ";
            string columns = " a.* ";
            string dataSort = " ID desc ";
            // The field and direction are checked together as one string, so a forbidden character
            // in either keeps the default " ID desc ". A null SortType concatenates to a trailing
            // space and still passes.
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField + " " + request.SortType))
            {
                dataSort = string.Format(" {0} {1}",request.SortField,request.SortType);
            }
            #region 查询条件
            StringBuilder strWhere = new StringBuilder();
            // The where clause is an always-true " 1=1 " with no filters added, so both the page
            // and the count cover every K3Setting row.
            strWhere.Append(" 1=1 ");
           
            #endregion

            #region 分页
            int pageIndex = request.PageNum;
            int pageSize = request.PageSize;
            // Page numbers below 1 become page 1, and the index is then made zero-based. For
            // example, PageNum 3 with PageSize 20 gives lower 41 and upper 60. A PageSize of 0
            // gives lower 1 and upper 0: an empty page, while the total is still counted.
            if (pageIndex < 1) pageIndex = 1;
            pageIndex--;
            var lower = pageIndex * pageSize + 1;
            var upper = pageIndex * pageSize + pageSize;
            //查询无符号转移字符
            string strSql = string.Format( @"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 where temp2.num between @lower and @upper;
",dataSort, $@"select {columns} from {tableName} where {strWhere} ");
            //查询总记录数
            strSql += $@"
 select count(*) from {tableName} where {strWhere} ";
            #endregion

            #region 参数化
            // Only the window bounds are bound as parameters. The sort is the only other
            // caller-supplied text in this query, and it was checked above.
            List<SugarParameter> paras = new List<SugarParameter>()
            {
             new SugarParameter("@lower",lower)
            ,new SugarParameter("@upper",upper)
            };
            #endregion
            try
            {
                var ds = client.GetDataSetAll(strSql.ToString(), paras.ToArray());
                // count(*) comes back as an int, so the direct cast holds. The page rows also
                // carry the num column added by row_number.
                result.Total = (int)ds.Tables[1].Rows[0][0];
                result.List = ds.Tables[0].ToDataList<K3SettingResponse>();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 获取K3设置实体
        /// <summary>
        /// 获取K3设置实体
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public K3Setting GetK3SettingModel(long ID)
        {
            var client = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            StringBuilder strSql =new StringBuilder();
            // Fixed column list, at most one row, matched by ID. The sync flags from IsSynProducts
            // to IsTranSfeOut are read here but are not written by AddK3Setting.
            strSql.Append(@"select  top 1 ID,K3Url,K3DbId,K3UserName,K3Password,K3LcId,DefaultCustId,SaleOrgId,CreateTime,UpdateTime,IsEnable,SaleOrderRuleId,SaleOutStockRuleId,DataSourceType,SaleOrdersAsPriceOrTotalStatic,SynStartDate,IsSynProducts,IsSynBOM,IsFBAreplenishment,IsSaleOrder,IsSaleOut,IsSaleReturnStock,IsRefundBill,IsFeePaymentBill,IsSALCustMatMapping,IsTranSfeOut from K3Setting ");
            strSql.Append(" where ID=@ID");
            SqlSugar.SugarParameter[] parameters = {
					    new SqlSugar.SugarParameter("@ID",ID)			};

            var ds = client.GetDataSetAll(strSql.ToString(),parameters);
            // Returns null when no row has this ID, so callers must check the result before using
            // it.
            if (ds.Tables[0].Rows.Count<=0) return null;
            return ds.Tables[0].ToDataList<K3Setting>().First();
        }
        #endregion

        #region 添加对接信息
        /// <summary>
        /// 添加对接信息
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public long AddK3Setting(K3Setting model)
        {

            var client = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            StringBuilder strSql=new StringBuilder();
            // Upsert: an existing ID is updated in place, otherwise a new row is inserted. ID is
            // bound in the parameter array built below.
            strSql.Append(@"if exists(select * from K3Setting where ID=@ID )
                            begin ");
            strSql.Append("update K3Setting set ");
            strSql.Append("K3Url=@K3Url,");
            strSql.Append("K3DbId=@K3DbId,");
            strSql.Append("K3UserName=@K3UserName,");
            strSql.Append("K3Password=@K3Password,");
            strSql.Append("K3LcId=@K3LcId,");
            strSql.Append("DefaultCustId=@DefaultCustId,");
            strSql.Append("SaleOrgId=@SaleOrgId,");
            // UpdateTime is written only on the update path, from the application-side
            // @UpdateTime. The insert path leaves it unset and stamps CreateTime with the
            // database's getdate() instead.
            strSql.Append("UpdateTime=@UpdateTime,");
            strSql.Append("IsEnable=@IsEnable,");
            strSql.Append("SaleOrderRuleId=@SaleOrderRuleId,");
            strSql.Append("SaleOutStockRuleId=@SaleOutStockRuleId,");
            strSql.Append("DataSourceType=@DataSourceType,");
            strSql.Append("SaleOrdersAsPriceOrTotalStatic=@SaleOrdersAsPriceOrTotalStatic,");
            strSql.Append("SynStartDate=@SynStartDate");
            strSql.Append(" where ID=@ID");
            strSql.Append(";select @ID");
            strSql.Append(@" end
                            else
                            begin ");
            // The insert omits ID, so the table generates it. Any model.ID with no matching row
            // lands here. For example, ID 0 inserts a row and returns its new identity, while ID 7
            // with an existing row updates that row and returns 7.
            strSql.Append("insert into K3Setting(");
            strSql.Append("K3Url,K3DbId,K3UserName,K3Password,K3LcId,DefaultCustId,SaleOrgId,CreateTime,IsEnable,SaleOrderRuleId,SaleOutStockRuleId,DataSourceType,SaleOrdersAsPriceOrTotalStatic,SynStartDate)");
            strSql.Append(" values (");
            strSql.Append("@K3Url,@K3DbId,@K3UserName,@K3Password,@K3LcId,@DefaultCustId,@SaleOrgId,getdate(),@IsEnable,@SaleOrderRuleId,@SaleOutStockRuleId,@DataSourceType,@SaleOrdersAsPriceOrTotalStatic,@SynStartDate)");
            // The insert path selects the new identity and the update path selects the existing
            // ID; that value is returned below.
            strSql.Append(";select @@IDENTITY");
            strSql.Append(" end ");
            SqlSugar.SugarParameter[] parameters = {
					new SqlSugar.SugarParameter("@ID",model.ID),
					new SqlSugar.SugarParameter("@UpdateTime",DateTime.Now),
					new SqlSugar.SugarParameter("@K3Url",model.K3Url),
					new SqlSugar.SugarParameter("@K3DbId",model.K3DbId),
					new SqlSugar.SugarParameter("@K3UserName",model.K3UserName),
                    new SqlSugar.SugarParameter("@K3Password",model.K3Password),
					new SqlSugar.SugarParameter("@K3LcId",model.K3LcId),
					new SqlSugar.SugarParameter("@DefaultCustId",model.DefaultCustId),
					new SqlSugar.SugarParameter("@SaleOrgId",model.SaleOrgId),
                    new SqlSugar.SugarParameter("@IsEnable",model.IsEnable),
                    new SqlSugar.SugarParameter("@SaleOrderRuleId",model.SaleOrderRuleId),
                    new SqlSugar.SugarParameter("@SaleOutStockRuleId",model.SaleOutStockRuleId),
                    new SqlSugar.SugarParameter("@DataSourceType",model.DataSourceType),
                    new SqlSugar.SugarParameter("@SaleOrdersAsPriceOrTotalStatic",model.SaleOrdersAsPriceOrTotalStatic),
                    new SqlSugar.SugarParameter("@SynStartDate",model.SynStartDate)};

            var ds = client.GetDataSetAll(strSql.ToString(), parameters);
            // Reads the first cell of the first result table. No table, no row, or a DBNull value
            // all map to 0, which is how callers see that no ID came back.
            object res = (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) ? ds.Tables[0].Rows[0][0] : null;
            if (res == null || res == DBNull.Value) return 0;
            return Convert.ToInt64(res);

        }
        #endregion

        #region 获取销售订单列表
        /// <summary>
        /// 获取销售订单列表
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<K3SalesOrderResponse> GetK3SalesOrderPage(IDictionary<string,object> transferParams)
        {
            // The left join keeps orders whose seller has no K3SellerMapping row; for those orders
            // K3CustId comes back null.
            var client = new BaseBLL<DataListResponse<K3SalesOrderResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var result = new DataListResponse<K3SalesOrderResponse>();
            string tableName = $@" K3SalesOrder  a left join K3SellerMapping b on a.SellerID=b.SellerID ";
            string columns = @" a.ID,a.RecordID,a.SellerID,a.Currency,a.OrderDate,a.IsGenOutBill,a.Status,a.ErrorMsg,a.OrderID,a.OrderNumber,a.SellerUserID
                                      ,a.CreateTime,a.UpdateTime,a.IfIncludingTax,a.DelTime,a.DelUser,a.IsDel,a.F_ora_Decimal,a.stype,a.FulfillmentChannel
                                      ,b.K3CustId ";
            // DataSort, PageIndex, PageSize and SellerID are read without ContainsKey, so the
            // dictionary must contain them. A sort that fails IsSafeSort silently falls back to "
            // ID desc ", which resolves to a.ID, the only ID column in the inner select.
            string dataSort = transferParams["DataSort"].ToString();
            if (!IsSafeSort(dataSort)) dataSort = " ID desc ";
            // These casts unbox, so PageIndex and PageSize must be stored as int; a long or a
            // string throws InvalidCastException. The bounds then follow the same rule as
            // GetK3SettingPage.
            int pageIndex =(int)transferParams["PageIndex"];
            int pageSize = (int)transferParams["PageSize"];
            if (pageIndex < 1) pageIndex = 1;
            pageIndex--;
            var lower = pageIndex * pageSize + 1;
            var upper = pageIndex * pageSize + pageSize;
            List<SugarParameter> paras = new List<SugarParameter>()
            {
             new SugarParameter("@lower",lower)
            ,new SugarParameter("@upper",upper)
            };
            #region 查询条件
            StringBuilder strWhere = new StringBuilder();
            // Soft-deleted orders are always excluded. The optional filters below are appended
            // only when their key exists and its trimmed value is non-empty.
            strWhere.Append(" IsNULL(IsDel,0)=0 ");
            // Each comma-separated seller becomes its own parameter: "A1,B2" binds @SellerID0 and
            // @SellerID1 and yields "a.SellerID in(@SellerID0,@SellerID1)". The pieces are not
            // trimmed, so a space after a comma stays in the value.
            var arr = transferParams["SellerID"].ToString().Split(',');
            List<string> paraList = new List<string>();
            for(int i = 0; i < arr.Length; i++)
            {
                paraList.Add("@SellerID" + i);
                paras.Add(new SugarParameter("@SellerID" + i, arr[i]));
            }
            // A blank SellerID still binds one parameter in the loop above, but no IN clause is
            // added, so orders for all sellers are returned.
            if(transferParams["SellerID"].ToString().Trim()!="")
                strWhere.AppendFormat(" and a.SellerID in({0}) ", string.Join(",", paraList.ToArray())); // 账号
            if (transferParams.ContainsKey("OrderNumber") && !string.IsNullOrEmpty(transferParams["OrderNumber"].ToString().Trim()))
            {
                strWhere.Append(" and a.OrderNumber=@OrderNumber");
                paras.Add(new SugarParameter("@OrderNumber", transferParams["OrderNumber"].ToString().Trim()));
            }
            if (transferParams.ContainsKey("ReportDateStart") && !string.IsNullOrEmpty(transferParams["ReportDateStart"].ToString().Trim()))
            {
                strWhere.Append(" and a.OrderDate>=@StartDate");
                // The start date is parsed and cut to yyyy-MM-dd, which drops any time part. An
                // unparseable string makes DateTime.Parse throw FormatException.
                paras.Add(new SugarParameter("@StartDate", DateTime.Parse(transferParams["ReportDateStart"].ToString().Trim()).ToString("yyyy-MM-dd")));
            }
            if (transferParams.ContainsKey("ReportDateEnd") && !string.IsNullOrEmpty(transferParams["ReportDateEnd"].ToString().Trim()))
            {
                strWhere.Append(" and a.OrderDate<@EndDate");
                // One day is added to the end date and compared with <, so the whole end day is
                // included: an end day D keeps orders dated before the start of D+1.
                paras.Add(new SugarParameter("@EndDate", DateTime.Parse(transferParams["ReportDateEnd"].ToString().Trim()).AddDays(1).ToString("yyyy-MM-dd")));
            }
            if (transferParams.ContainsKey("IsGenOutBill") && !string.IsNullOrEmpty(transferParams["IsGenOutBill"].ToString().Trim()))
            {
                strWhere.Append(" and a.IsGenOutBill=@IsGenOutBill");
                paras.Add(new SugarParameter("@IsGenOutBill", transferParams["IsGenOutBill"].ToString().Trim()));
            }
            if (transferParams.ContainsKey("Status") && !string.IsNullOrEmpty(transferParams["Status"].ToString().Trim()))
            {
                strWhere.Append(" and a.Status=@Status");
                paras.Add(new SugarParameter("@Status", transferParams["Status"].ToString().Trim()));
            }
            if (transferParams.ContainsKey("AmazonOrderId") && !string.IsNullOrEmpty(transferParams["AmazonOrderId"].ToString().Trim()))
            {
                // Matches through K3SalesOrderRelation, keeping any order that has at least one
                // relation row for this marketplace order ID.
                strWhere.Append(" and a.RecordID in (select PRecordID from K3SalesOrderRelation where AmazonOrderId=@AmazonOrderId)");
                paras.Add(new SugarParameter("@AmazonOrderId", transferParams["AmazonOrderId"].ToString().Trim()));
            }
            if(transferParams.ContainsKey("ProductCode") && !string.IsNullOrEmpty(transferParams["ProductCode"].ToString().Trim()))
            {
                // Resolves the product code to SKUs through ListingSkuRelational for the same
                // seller and site 'amazon', then keeps orders whose detail lines use one of those
                // SKUs.
                strWhere.Append(" and a.RecordID in (select PRecordID from K3SalesOrder_Detail where SellerSku in(select sku from ListingSkuRelational where SellerID=a.SellerID and ProductCode=@ProductCode and site='amazon'))");
                paras.Add(new SugarParameter("@ProductCode", transferParams["ProductCode"].ToString().Trim()));
            }
            if(transferParams.ContainsKey("ProductSKU") && !string.IsNullOrEmpty(transferParams["ProductSKU"].ToString().Trim()))
            {
                // The ProductSKU key is bound as @SellerSKU and matched exactly against the
                // relation table's SellerSKU.
                strWhere.Append(" and a.RecordID in (select PRecordID from K3SalesOrderRelation where SellerSKU=@SellerSKU)");
                paras.Add(new SugarParameter("@SellerSKU", transferParams["ProductSKU"].ToString().Trim()));
            }
            if (transferParams.ContainsKey("stype") && !string.IsNullOrEmpty(transferParams["stype"].ToString().Trim()))
            {
                strWhere.Append(" and a.stype=@stype");
                paras.Add(new SugarParameter("@stype", transferParams["stype"].ToString().Trim()));
            }
            if(transferParams.ContainsKey("FulfillmentChannel") && !string.IsNullOrEmpty(transferParams["FulfillmentChannel"].ToString().Trim()))
            {
                strWhere.AppendFormat(" and a.FulfillmentChannel=@FulfillmentChannel");
                paras.Add(new SugarParameter("@FulfillmentChannel", transferParams["FulfillmentChannel"].ToString().Trim()));
            }

            #endregion

            #region 分页
           
            //查询无符号转移字符
            string strSql = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 where temp2.num between @lower and @upper;
", dataSort, $@"select {columns} from {tableName} where {strWhere} ");
            //查询总记录数
            strSql += $@"
 select count(*) from {tableName} where {strWhere} ";
            #endregion
            try
            {
                var ds = client.GetDataSetAll(strSql.ToString(), paras.ToArray());
                // As in GetK3SettingPage, table 1 holds the count from the second statement and
                // table 0 holds the requested page.
                result.Total = (int)ds.Tables[1].Rows[0][0];
                result.List = ds.Tables[0].ToDataList<K3SalesOrderResponse>();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 获取销售订单明细列表
        /// <summary>
        /// 获取销售订单明细列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<K3SalesOrderRelationResponse> GetK3SalesOrderDetailByRecordId(QuarySubDetailInfoRequest request)
        {
            // Returns every relation line for one RecordID without paging. The query has no
            // BETWEEN and no count, so Total keeps its default.
            var client = new BaseBLL<DataListResponse<K3SalesOrderRelationResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var result = new DataListResponse<K3SalesOrderRelationResponse>();
            // Relation rows must match both RecordID and SellerID. The left join to
            // ListingSkuRelational supplies ProductCode, and a SKU mapped more than once for the
            // seller yields one output row per mapping.
            string tableName = $@" K3SalesOrder a inner join K3SalesOrderRelation b on a.RecordID=b.PRecordID and a.SellerID=b.SellerID
                          left join ListingSkuRelational c on c.SellerID=a.SellerID and b.SellerSku=c.SKU ";
            string columns = @" b.ID,b.SellerID,b.OrderId,b.OrderNumber,b.AmazonOrderId,b.SellerSKU,b.CreateTime, b.quantity,c.ProductCode, b.Price, 
                b.PRecordID, b.IsFree, b.TaxAmount, b.Amount ";
            // b.ID is the only column selected under the name ID, so this fixed sort orders lines
            // by relation ID.
            string dataSort = $@" ID asc";
            #region 查询条件  
            StringBuilder strWhere = new StringBuilder();
            List<SugarParameter> paras = new List<SugarParameter>();
            strWhere.Append(" a.RecordID=@RecordID ");
            paras.Add(new SugarParameter("@RecordID", request.RecordID));
            // Each optional filter is added only when its value, passed through
            // StringHelper.NullToString, is non-empty. A ProductCode filter on c also drops lines
            // with no SKU mapping, because their c.ProductCode is null.
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.ProductCode)))
            {
                strWhere.Append(" and c.ProductCode=@ProductCode ");
                paras.Add(new SugarParameter("@ProductCode", StringHelper.NullToString(request.ProductCode)));
            }
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.SellerSKU)))
            {
                strWhere.Append(" and b.SellerSKU=@SellerSKU ");
                paras.Add(new SugarParameter("@SellerSKU", StringHelper.NullToString(request.SellerSKU)));
            }
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.AmazonOrderId)))
            {
                strWhere.Append(" and b.AmazonOrderId=@AmazonOrderId ");
                paras.Add(new SugarParameter("@AmazonOrderId", StringHelper.NullToString(request.AmazonOrderId)));
            }
            #endregion

            #region 分页
           
            //查询无符号转移字符
            string strSql = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 
", dataSort, $@"select {columns} from {tableName} where {strWhere} ");
            #endregion
            try
            {
                var ds = client.GetDataSetAll(strSql.ToString(), paras.ToArray());
                // Only List is filled from table 0; no total is queried or set.
                result.List = ds.Tables[0].ToDataList<K3SalesOrderRelationResponse>();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 获取物料匹配明细列表
        /// <summary>
        /// 获取物料匹配明细列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<K3SALCustMatMappingResponse> GetK3SALCustMatMappingPage(QueryK3SALCustMatMappingRequest request)
        {
            // Produces one row per detail line. BizProductItem joins only when IsValid is '1' or
            // null; otherwise c.ProductCode comes back null.
            var client = new BaseBLL<DataListResponse<K3SALCustMatMappingResponse>>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var result = new DataListResponse<K3SALCustMatMappingResponse>();
            string tableName = $@"K3SALCustMatMapping a inner join K3SALCustMatMapping_Detail b on a.RecordID=b.PRecordID  left join BizProductItem c on c.ProductCode=b.ProductCode and ISNULL(c.IsValid,'1')='1'";
            string columns = @"b.RecordID,b.PRecordID,b.Site,b.SellerID,b.SKU,b.Qty,b.Remark,b.CName,b.Flagged,b.fnsku,b.F_ZDY_MULBASE1,b.F_ZDY_MULBASE2
                                     , b.F_ZDY_MULBASE3,b.F_ZDY_MULBASE4,b.F_ZDY_DZ,b.F_ZDY_DZ_Unit,b.F_RZUM_Text,b.F_RZUM_Text1,b.F_RZUM_Text2,c.ProductCode
                                     ,a.OrderNumber,a.OrderID,a.Status,a.ErrorMsg,a.CreateTime";
            // The default sort uses the header's CreateTime. A caller sort replaces it only when
            // IsSafeSort accepts the field and direction together.
            string dataSort = "  CreateTime DESC";
            if (!string.IsNullOrEmpty(request.SortField) && IsSafeSort(request.SortField + " " + request.SortType))
            {
                dataSort = string.Format(" {0} {1}", request.SortField, request.SortType);
            }
            int pageIndex = request.PageNum;
            int pageSize = request.PageSize;
            // Same paging rule as the other pages. PageNum 2 with PageSize 50 keeps rows 51 to
            // 100, and PageNum 0 is treated as page 1.
            if (pageIndex < 1) pageIndex = 1;
            pageIndex--;
            var lower = pageIndex * pageSize + 1;
            var upper = pageIndex * pageSize + pageSize;
            List<SugarParameter> paras = new List<SugarParameter>()
            {
             new SugarParameter("@lower",lower)
            ,new SugarParameter("@upper",upper)
            };
            #region 查询条件  
            StringBuilder strWhere = new StringBuilder();
            // Soft-deleted header records are always excluded, whatever other filters apply.
            strWhere.Append(" IsNULL(a.IsDel,0)=0 ");
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.Status)))
            {
                strWhere.Append(" and a.Status=@Status ");
                paras.Add(new SugarParameter("@Status", request.Status));
            }
            // An IN clause is built only for a non-empty list. Each entry is trimmed and bound as
            // @SellerID0, @SellerID1 and so on.
            if(request.SellerIDList!=null && request.SellerIDList.Count > 0)
            {
                var SellerIDList = new List<string>();
                for (int i = 0; i < request.SellerIDList.Count; i++)
                {
                    SellerIDList.Add("@SellerID" + i);
                    paras.Add(new SugarParameter("@SellerID" + i, request.SellerIDList[i].Trim()));
                }
                strWhere.Append($" and a.SellerID in({string.Join(",", SellerIDList.ToArray())})");                
            }
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.OrderNumber)))
            {
                strWhere.Append(" and a.OrderNumber=@OrderNumber ");
                paras.Add(new SugarParameter("@OrderNumber", request.OrderNumber));
            }           
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.ProductSKU)))
            {
                // Prefix match: "AB" binds "AB%", so any SKU starting with AB matches. A % or _
                // typed by the caller still acts as a LIKE wildcard.
                strWhere.AppendFormat(" and b.SKU like @ProductSKU ");
                paras.Add(new SugarParameter("@ProductSKU", request.ProductSKU+"%"));
            }
            if (!string.IsNullOrEmpty(StringHelper.NullToString(request.ProductCode)))
            {
                // Filters on the detail's b.ProductCode, while the column returned is
                // c.ProductCode from BizProductItem, which is null when no valid product row
                // matched.
                strWhere.AppendFormat(" and b.ProductCode like @ProductCode ");
                paras.Add(new SugarParameter("@ProductCode", request.ProductCode + "%"));
            }
            #endregion

            #region 分页
            
            //查询无符号转移字符
            string strSql = string.Format(@"select * from (
            select row_number() over( order by {0}) as num,temp1.* from (
{1}
) as temp1) as temp2 where temp2.num between @lower and @upper;
", dataSort, $@"select {columns} from {tableName} where {strWhere} ");
            //查询总记录数
            strSql += $@"
 select count(*) from {tableName} where {strWhere} ";
            #endregion

            try
            {
                var ds = client.GetDataSetAll(strSql.ToString(), paras.ToArray());
                // Total comes from the count statement in table 1 and covers all filtered rows,
                // not just this page.
                result.Total = (int)ds.Tables[1].Rows[0][0];
                result.List = ds.Tables[0].ToDataList<K3SALCustMatMappingResponse>();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
