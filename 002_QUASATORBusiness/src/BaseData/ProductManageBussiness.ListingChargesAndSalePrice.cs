/*
 * Reads and writes a per-tenant SQL Server database through the connection string in the
 * tokenResponse member, which each call decrypts with DefaultFunction.ToDBConneactionDESDecrype.
 * It builds Amazon listing searches limited to the seller accounts the current user may see, and
 * maps marketplace names to currency codes. It bulk-copies listing-derived products into
 * BizProductItem, copies listing images onto products, and upserts customs, clearance and
 * candidate-vendor rows. It also reads and writes per-channel, per-site sale prices.
 * GetAmazonListingData calls GetAllSellerID when no seller is given, and GetSalePriceModel maps
 * its row through DataRowToSalePriceModel.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness : BaseBussiness
    {
        #region 亚马逊listing(刊登)
        /// <summary>
        /// 获取亚马逊listing数据
        /// </summary>
        public DataTable GetAmazonListingData(DateTime? StartTime, DateTime? EndTime, string Title,
            string SKU, string SellerID, string SellingStatus, string FulfillmentChannel)
        {
            // Builds one SELECT that joins each listing to its account to get the marketplace
            // name. Every later filter is appended as an "and" clause, so the branches below must
            // first leave a where clause in place.
            StringBuilder strSql = new StringBuilder();

            strSql.Append("  select a.SellerID,a.ItemName,a.SellerSKU,a.Price,a.Currency,a.OpenDate,a.Asin1,a.Status,a.SmallImageUrl   \n");
            strSql.Append("  ,a.pLength,a.pWidth,a.pHeight,a.pHeightUnit,a.pWeight,a.pWeightUnit  \n");
            strSql.Append("  ,a.iLength,a.iWidth,a.iHeight,a.iHeightUnit,a.iWeight,a.iWeightUnit  \n");
            strSql.Append("  ,b.MarketplaceName  \n");
            strSql.Append("  from Amazon_Listing a inner join Amazon_Account b on a.SellerID=b.SellerID   \n");

            if (StringHelper.IsNotNull(SellingStatus))
            {
                // "0" keeps both active and inactive listings, "1" only active and "2" only
                // inactive.
                if (SellingStatus == "0") //全部
                {
                    strSql.Append("   where a.Status in ('active','inactive')  \n");
                }
                else if (SellingStatus == "1")//正在销售
                {
                    strSql.Append("   where a.Status='active'  \n");
                }
                else if (SellingStatus == "2")//未在销售
                {
                    strSql.Append("   where a.Status='inactive'  \n");
                }
            }
            else
            {
                // "where 1=1" only gives the later "and" clauses something to attach to. An empty
                // status therefore applies no status filter at all, which differs from "0".
                strSql.Append("   where 1=1  \n");
            }

            if (StartTime.HasValue)
            {
                // StartTime is inclusive and EndTime is exclusive. An end value at midnight of the
                // following day therefore covers the whole last day and nothing after it.
                strSql.Append(" and  OpenDate>=@StartTime ");
            }

            if (EndTime.HasValue)
            {
                strSql.Append(" and  OpenDate<@EndTime ");
            }
            if (StringHelper.IsNotNull(Title))
            {
                // Title and SKU are substring matches, because their parameters below are wrapped
                // in % on both sides.
                strSql.Append(" and ItemName like @Title ");
            }
            if (StringHelper.IsNotNull(SKU))
            {
                strSql.Append(" and SellerSKU like @SKU  ");
            }

            // Holds one parameter per visible seller account, so the IN list below is built from
            // parameter names and never from account values pasted into the SQL.
            List<SqlParameter> sellerParameters = new List<SqlParameter>();
            if (StringHelper.IsNotNull(SellerID))
            {
                strSql.Append(" and a.SellerID = @SellerID  ");
            }
            else
            {
                // With no SellerID, the search is limited to the accounts GetAllSellerID returns
                // for the current token. Names come from the running count, so three accounts
                // produce "in (@AccountSellerID0,@AccountSellerID1,@AccountSellerID2)".
                DataTable dt = GetAllSellerID(tokenResponse);
                List<string> accountlist = new List<string>();
                foreach (DataRow item in dt.Rows)
                {
                    string parameterName = "@AccountSellerID" + sellerParameters.Count;
                    accountlist.Add(parameterName);
                    sellerParameters.Add(new SqlParameter(parameterName, item["SellerID"].ToString()));
                }

                if (accountlist.Count > 0)
                {
                    strSql.Append(" and a.SellerID in (" + string.Join(",", accountlist.ToArray()) + ")");
                }
                else
                {
                    // When the user can see no accounts, "1=0" makes the query return zero rows
                    // instead of emitting an empty "in ()".
                    strSql.Append(" and 1=0 ");
                }

            }

            if (StringHelper.IsNotNull(FulfillmentChannel))
            {
                strSql.Append(" and a.FulfillmentChannel like @FulfillmentChannel ");
            }

            strSql.Append("    \n");
            // All six fixed parameters are always sent, even when their clause was not appended.
            // Only those named in the built text take part in the filter.
            SqlParameter[] parameters = {
                                        new SqlParameter("@StartTime",StartTime),
                                        new SqlParameter("@EndTime",EndTime),
                                        new SqlParameter("@Title", "%"+Title+"%"),
                                         new SqlParameter("@SKU", "%"+SKU+"%"),
                                         new SqlParameter("@SellerID", SellerID),
                                         new SqlParameter("@FulfillmentChannel", "%"+FulfillmentChannel+"%")   };
            // The fixed parameters and the per-account parameters are merged into one array. Only
            // the first result table is returned.
            DataTable dt2 = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters.Concat(sellerParameters).ToArray()).Tables[0];
            return dt2;
        }

        public DataTable GetAllSellerID(TokenResponse tokenResponse)
        {
            // The user id is wrapped in commas and percent signs, so LIKE only matches it as a
            // whole comma-delimited entry. For UserID 7, the stored text ",3,7,12," matches but
            // ",17," does not.
            SqlParameter[] parameters = {
                                        new SqlParameter("@UserID", "%,"+tokenResponse.UserID+",%")};
            string strSql = string.Empty;
            // Registered tokens see every account whose isvalid is '1' or '5'. For other users,
            // the SQL itself checks SystemParameter IsSetAccountsPer: when it is '1', only
            // accounts listing the user in OpreationUser are returned, otherwise all valid
            // accounts are. Both paths sort by SortNo, then Inputdate.
            if (tokenResponse.IsRegister)
            {
                strSql = " select SellerID from Amazon_Account where isvalid in('1','5') order by  SortNo, Inputdate";
            }
            else
            {
                strSql = " if(select ParaValue from SystemParameter where ParaID='IsSetAccountsPer') ='1'  ";
                strSql += " begin select SellerID from Amazon_Account where isvalid in('1','5') and OpreationUser like @UserID order by SortNo,Inputdate end ";
                strSql += " else begin select SellerID from Amazon_Account where isvalid in('1','5') order by  SortNo,Inputdate end ";
            }
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, parameters).Tables[0];
        }

        /// <summary>
        /// 获取汇率
        /// </summary>
        public DataTable GetCodeCurrency()
        {
            // Returns the name and rate of every currency row whose IsValid is '1'.
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), "select EName,Rate from CodeCurrency where IsValid='1'").Tables[0];
        }

        /// <summary>
        /// 获取币种
        /// </summary>
        public string GetCurencyByMarketPalceName(string marketPalceName)
        {

            string Curency = string.Empty;
            // The name is trimmed and lower-cased first, so " Amazon.DE " matches "amazon.de". A
            // null name throws at Trim. Several European sites share EUR, and the China and Japan
            // sites each accept two domain spellings.
            switch (marketPalceName.Trim().ToLower())
            {
                case "amazon.com":
                    Curency = "USD";
                    break;
                case "amazon.ca":
                    Curency = "CAD";
                    break;
                case "amazon.co.uk":
                    Curency = "GBP";
                    break;
                case "amazon.cn":
                case "amazon.com.cn":
                    Curency = "RMB";
                    break;
                case "amazon.jp":
                case "amazon.co.jp":
                    Curency = "JPY";
                    break;
                case "amazon.de":
                    Curency = "EUR";
                    break;
                case "amazon.es":
                    Curency = "EUR";
                    break;
                case "amazon.fr":
                    Curency = "EUR";
                    break;
                case "amazon.it":
                    Curency = "EUR";
                    break;
                case "amazon.in":
                    Curency = "INR";
                    break;
                case "amazon.com.mx":
                    Curency = "MXN";
                    break;
                case "amazon.com.au":
                    Curency = "AUD";
                    break;
                case "amazon.nl":
                    Curency = "EUR";
                    break;
                case "amazon.sg":
                    Curency = "SGD";
                    break;
                case "amazon.ae":
                    Curency = "AED";
                    break;
                case "amazon.se":
                    Curency = "SEK";
                    break;
                case "amazon.sa":
                    Curency = "SAR";
                    break;
                case "amazon.pl":
                    Curency = "PLN";
                    break;
                case "amazon.com.br":
                    Curency = "BRL";
                    break;
                case "amazon.com.tr":
                    Curency = "TRY";
                    break;
                case "amazon.eg":
                    Curency = "EGP";
                    break;
                case "amazon.com.be":
                    Curency = "EUR";
                    break;
                default:
                    // Any name not listed throws, so callers that pass marketplace names from data
                    // must be ready to catch this.
                    throw new Exception("未知站点错误!");
            }
            return Curency;
        }
        #endregion

        #region 导入Listing,批量产品
        /// <summary>
        /// db中含有的产品，只拷贝不包含的产品数据
        /// </summary>
        public int BatchAddProductByListing(List<BizProductItemInsert> listItems)
        {
            // A null or empty list returns 0 without opening a connection.
            if (listItems != null && listItems.Count > 0)
            {
                //dt数据
                DataTable dtListItems = DataTableEntityConvert<BizProductItemInsert>.FillDataTable(listItems);
                //产品sql表
                DataTable dtProduct = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), " select * from BizProductItem where 1=2 ").Tables[0];
                // Drops every item column that has no same-named column in BizProductItem; the
                // "1=2" query above supplies only that schema, with no rows. The i-- is needed
                // because a removal shifts later columns left. With columns [A,X,B] and X missing
                // at i=1, X is removed, i returns to 0, and the loop then checks B at 1.
                for (int i = 0; i < dtListItems.Columns.Count; i++)
                {
                    if (dtProduct.Columns[dtListItems.Columns[i].ColumnName] == null)
                    {
                        dtListItems.Columns.Remove(dtListItems.Columns[i].ColumnName);
                        i--;
                    }
                }

                // SELECT INTO with a false condition creates an empty #AllProductData that has
                // BizProductItem's columns. The insert script below reads from that same temp
                // table name.
                string sqlTable = " select * into #AllProductData from BizProductItem where 1=2 ";
                StringBuilder sbSQl = new StringBuilder();

                //1.插入缺少的产品数据(对比BizProduct,但又不属于BizProduct数据)
                sbSQl.Append(" insert into BizProductItem(  \n");
                sbSQl.Append(" ProductCode,CName,ImageUrl1,Status,IsValid,NetWeight,WeightUnitCode,PurchasePriceRMB,PurchasePriceUSD,BuyPrice,BuyPriceUSD,LengthUnitCode,Length,Width,Height,PackageLength,PackageWidth,PackageHeight,GrossWeight \n");
                sbSQl.Append(" ,RecordID,InputUserID,InputDate,UpdateUserID,UpdateDate,Volume,OpreationUsers,BoxVolume,UnitCode \n");
                sbSQl.Append("  ) \n");
                sbSQl.Append(" select a.ProductCode,a.CName,a.ImageUrl1,a.Status,a.IsValid,a.NetWeight,a.WeightUnitCode,a.PurchasePriceRMB,a.PurchasePriceUSD,a.BuyPrice,a.BuyPriceUSD,a.LengthUnitCode,a.Length,a.Width,a.Height,a.PackageLength,a.PackageWidth,a.PackageHeight,a.GrossWeight    \n");
                sbSQl.Append(" ,a.RecordID,a.InputUserID,a.InputDate,a.UpdateUserID,a.UpdateDate,a.Volume,a.OpreationUsers,a.BoxVolume,a.UnitCode \n");
                sbSQl.Append(" from #AllProductData a left join BizProductItem b on a.ProductCode=b.ProductCode   \n");
                sbSQl.Append(" where b.RecordID is null  \n");

                // The helper gets the trimmed data table, the temp table name, its creation script
                // and the insert script. Those names must stay in step with both SQL strings. The
                // count the helper returns is passed back unchanged.
                return UserDbHelperSQL.ExecuteTransactionScopeInsertReturnCount(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), dtListItems, "#AllProductData", sqlTable, sbSQl.ToString(), 500);
            }
            return 0;

        }
        #endregion

        #region 修改产品对应的listing图片图片

        /// <summary>
        /// 更新BizProductItem 对应的listing图片
        /// </summary>
        public ReturnResponse BatchUpdateProductImg1ByListing()
        {
            //处理逻辑:
            //1，db中含有的产品编码没有对应的图片，就把listing中的一个SKU赋值给他(注：可能被其他同类但更小图片覆盖)
            ReturnResponse model = new ReturnResponse();
            // @UserID is referenced only by the log insert in the second SQL branch.
            SqlParameter[] parameters = { new SqlParameter("@UserID",tokenResponse.UserID) };
            var sql = string.Empty;
            // Every company other than 19699 takes the fill-missing-image branch. Company 19699
            // takes the timed refresh branch.
            if (tokenResponse.CompanyID != 19699)
            {
                // Targets products whose image is null, empty or contains 'no-img-sm.', linked
                // through relation type '1' or '3' to an active listing with a real image. SKUs
                // are compared with a case-sensitive collation. row_number ordered by the
                // partition key itself keeps an arbitrary single listing per product (rk=1). The
                // URL's '._SL75_.' token is rewritten to '._SS500_.'.
                sql = @"
                          update f set f.ImageUrl1=REPLACE(c.SmallImageUrl,'._SL75_.','._SS500_.'),ImageUPdateTime=GETDATE()   from (
                         select  row_number() over (partition by a.ProductCode order by a.ProductCode ) as rk,a.ProductCode,b.SKU,d.SmallImageUrl from BizProductItem a 
                         inner join ListingSkuRelational b on a.ProductCode=b.ProductCode
                         inner join Amazon_Listing d on b.SellerID=d.SellerID and b.SKU COLLATE Chinese_PRC_CS_AS=d.SellerSKU
                         where b.RelationalType in('1','3') and (a.ImageUrl1 is null or a.ImageUrl1='' or CHARINDEX('no-img-sm.',a.ImageUrl1)>0)
                         and d.SmallImageUrl!='' and CHARINDEX('no-img-sm.',d.SmallImageUrl)<=0
                         and d.Status='active'
                         ) c  inner join BizProductItem f on c.ProductCode=f.ProductCode
                         where rk=1 and (f.ImageUrl1 is null or f.ImageUrl1='' or CHARINDEX('no-img-sm.',f.ImageUrl1)>0)
                        ";
            }
            else
            {
                // Runs in one transaction with XACT_ABORT on, so a runtime error rolls back both
                // the log inserts and the updates. Any #tb1 left in the session is dropped first.
                // Listings qualify when they are active, their image time is between 24 and 3
                // hours ago and older than their last update, the product image lacks 'pridavio',
                // and the rewritten URL differs from the current one. Each change is logged to
                // SystemLog before BizProductItem is updated.
                sql = @"    Set NOCOUNT ON; 
                            Set XACT_ABORT on; --这句话非常重要
                            Begin  Tran   --开始事务
        
		                            if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#tb1'))
		                            begin
		                            drop table  #tb1 
		                            end

	                            ---存入临时表
                                select a.SellerID,a.SmallImageUrl,b.SKU,b.ProductCode,c.ImageUrl1 into #tb1
	                            from Amazon_Listing a 
	                            inner join ListingSkuRelational b on a.SellerID=b.SellerID and  a.SellerSKU COLLATE Chinese_PRC_CS_AS=b.SKU
	                            left join BizProductItem c on b.ProductCode=c.ProductCode
	                            where a.Status='active'
		                        and DATEADD(hour,-3,getdate())>a.UpdateSmallImageUrlTime
		                        and a.UpdateSmallImageUrlTime>DATEADD(day,-1,getdate())
		                        and (CHARINDEX('pridavio',ISNULL(c.ImageUrl1,''))=0)
		                        and Replace(ISNULL(a.SmallImageUrl,''),'_SL75_','_SS500_')<>ISNULL(c.ImageUrl1,'')
                                and a.UpdateTime>a.UpdateSmallImageUrlTime

	                            -----添加修改图片日志
	                            insert into SystemLog(RecordID,OperDate,UserID,IP,Description)
	                            select LOWER(replace(NEWID(),'-','')),GETDATE(),@UserID,'','用户“'+@UserID+'”将产品编号：'+a.ProductCode+'的图片:'+isnull(a.ImageUrl1,'')+'修改为 店铺：'+a.SellerID+',SKU:'+a.SKU +'对应的图片:'+Replace(ISNULL(a.SmallImageUrl,''),'_SL75_','_SS500_')
	                            from #tb1 a

	                            ----修改产品信息图片
	                            --select a.SmallImageUrl,b.ImageUrl1
	                            update b set b.ImageUrl1=Replace(ISNULL(a.SmallImageUrl,''),'_SL75_','_SS500_')
	                            from #tb1 a inner join BizProductItem b on a.ProductCode=b.ProductCode
		
	                            drop table  #tb1 
	                            --select DATEADD(hour,-2,getdate())
                            Commit Tran   ";
            }


            // Errors are not rethrown. They come back as IsSuccess false with the exception
            // message, so callers must check the flag.
            try
            {
                UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql, parameters);
                model.IsSuccess = true;
                return model;
            }
            catch (Exception ex)
            {
                model.IsSuccess = false;
                model.MessageData = ex.Message;
                return model;
            }
        }

        #endregion

        #region 导出关税信息下载模板


        public DataTable GetDeclaredCountryList()
        {
            // Returns code and name of valid declared countries in ascending Sort order.
            string sql = "select Code,CName from CodeDeclaredCountry where IsValid='1' order by Sort asc ";
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql).Tables[0];
        }
        #endregion
        #region 导入关税数据
         public void ImportDeclaredCharge(string productCode,string countryCode, string hsCode, string declaredValue)
        {
            object declaredValue_ = DBNull.Value;
            // An empty declared value is sent as DBNull, so a new row stores NULL rather than an
            // empty string.
            if (declaredValue != string.Empty) declaredValue_ = declaredValue;

            // Upsert keyed on ProductCode plus Country. On an existing row, only the non-empty
            // inputs overwrite HSCODE or DeclaredValue, so blank cells never erase stored data,
            // and a row with both blank changes nothing. A new row is inserted with both input and
            // update audit fields set to the current user.
            string strSql_ = @"if  exists(select 1 from DeclaredCharges where ProductCode=@ProductCode and Country=@Country)
	                            begin
                                    if isnull(@DeclaredValue,'')!='' and isnull(@HSCODE,'')!='' 
                                    begin
		                               update DeclaredCharges set HSCODE=@HSCODE,DeclaredValue=@DeclaredValue,UpdateUserID=@UserID,UpdateDate=GETDATE() where ProductCode=@ProductCode and Country=@Country
                                    end
                                    else if isnull(@DeclaredValue,'')='' and isnull(@HSCODE,'')!=''
                                    begin
		                               update DeclaredCharges set HSCODE=@HSCODE,UpdateUserID=@UserID,UpdateDate=GETDATE() where ProductCode=@ProductCode and Country=@Country
                                    end
                                    else if isnull(@DeclaredValue,'')!='' and isnull(@HSCODE,'')=''
                                    begin
		                               update DeclaredCharges set DeclaredValue=@DeclaredValue,UpdateUserID=@UserID,UpdateDate=GETDATE() where ProductCode=@ProductCode and Country=@Country
                                    end
	                            end
                          else
	                            begin
		                            insert DeclaredCharges(RecordID,ProductCode,Country,HSCODE,DeclaredValue,InputUserID,InputDate,UpdateUserID,UpdateDate)
		                            select @RecordID,@ProductCode,@Country,@HSCODE,@DeclaredValue,@UserID,GETDATE(),@UserID,GETDATE()
	                            end
                            ";

            // A fresh GUID is generated on each call but is only used when the insert branch runs.
            SqlParameter[] parameters = {
                                            new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                                            new SqlParameter("@ProductCode", productCode),
                                            new SqlParameter("@Country", countryCode),
                                            new SqlParameter("@HSCODE", hsCode),
                                            new SqlParameter("@DeclaredValue", declaredValue_),
                                            new SqlParameter("@UserID", tokenResponse.UserID)};
            // Run through Query although it returns no rows; the result is discarded.
            UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql_, parameters);
        }
        #endregion

        #region 导入清关费用数据
        public void ImportClearanceCharge(string productCode, string countryCode, string clearanceCode, string clearanceValue)
        {
            // Same pattern as ImportDeclaredCharge: an empty clearance value becomes DBNull.
            object clearanceValue_ = DBNull.Value;
            if (clearanceValue != string.Empty) clearanceValue_ = clearanceValue;

            // Upsert keyed on ProductCode plus Country. Only non-empty ClearanceCode or
            // ClearanceValue inputs overwrite stored values, and both blank leaves the row
            // untouched.
            string strSql_ = @"if  exists(select 1 from ClearanceCharges where ProductCode=@ProductCode and Country=@Country)
	                            begin
                                    if isnull(@ClearanceValue,'')!='' and isnull(@ClearanceCode,'')!='' 
                                    begin
		                               update ClearanceCharges set ClearanceCode=@ClearanceCode,ClearanceValue=@ClearanceValue,UpdateUserID=@UserID,UpdateDate=GETDATE() where ProductCode=@ProductCode and Country=@Country
                                    end
                                    else if isnull(@ClearanceValue,'')='' and isnull(@ClearanceCode,'')!=''
                                    begin
		                               update ClearanceCharges set ClearanceCode=@ClearanceCode,UpdateUserID=@UserID,UpdateDate=GETDATE() where ProductCode=@ProductCode and Country=@Country
                                    end
                                    else if isnull(@ClearanceValue,'')!='' and isnull(@ClearanceCode,'')=''
                                    begin
		                               update ClearanceCharges set ClearanceValue=@ClearanceValue,UpdateUserID=@UserID,UpdateDate=GETDATE() where ProductCode=@ProductCode and Country=@Country
                                    end
	                            end
                          else
	                            begin
		                            insert ClearanceCharges(RecordID,ProductCode,Country,ClearanceCode,ClearanceValue,InputUserID,InputDate,UpdateUserID,UpdateDate)
		                            select @RecordID,@ProductCode,@Country,@ClearanceCode,@ClearanceValue,@UserID,GETDATE(),@UserID,GETDATE()
	                            end
                            ";

            SqlParameter[] parameters = {
                                            new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                                            new SqlParameter("@ProductCode", productCode),
                                            new SqlParameter("@Country", countryCode),
                                            new SqlParameter("@ClearanceCode", clearanceCode),
                                            new SqlParameter("@ClearanceValue", clearanceValue_),
                                            new SqlParameter("@UserID", tokenResponse.UserID)};
            UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql_, parameters);
        }
        #endregion

        #region 采购: 候选供应商的导入，添加
        public void ImportCandidateVendor(DataRow row)
        {
            // Upsert keyed on VendorID plus PRecordID. Unlike the charge imports, an existing row
            // always has PurchaseRMB, PurchaseUSD and DeliveryPeriod overwritten with the row's
            // values, blank or not.
            string strSql_ = @"if  exists(select 1 from BizProductCandidateVendor where VendorID=@VendorID and PRecordID=@PRecordID)
	                            begin
		                           update BizProductCandidateVendor set PurchaseRMB=@PurchaseRMB, DeliveryPeriod=@DeliveryPeriod, PurchaseUSD=@PurchaseUSD,UpdateUserID=@UserID,UpdateTime=GETDATE() where VendorID=@VendorID and PRecordID=@PRecordID                                 
	                            end
                          else
	                            begin
		                            insert into BizProductCandidateVendor(RecordID,PRecordID,VendorID,PurchaseRMB,DeliveryPeriod,InputDate,InputUserID,UpdateTime,UpdateUserID,PurchaseUSD)
                                    values (@RecordID,@PRecordID,@VendorID,@PurchaseRMB,@DeliveryPeriod,GETDATE(),@UserID,GETDATE(),@UserID,@PurchaseUSD)
	                            end
                            ";

            // The row must contain PRecordID, VendorID, PurchaseRMB, DeliveryPeriod and
            // PurchaseUSD columns; the DataRow indexer throws when a named column is missing.
            SqlParameter[] parameters = {
                                            new SqlParameter("@RecordID", DefaultFunction.GetGuid()),
                                            new SqlParameter("@PRecordID", row["PRecordID"]),
                                            new SqlParameter("@VendorID", row["VendorID"]),
                                            new SqlParameter("@PurchaseRMB", row["PurchaseRMB"]),
                                            new SqlParameter("@DeliveryPeriod", row["DeliveryPeriod"]),
                                            new SqlParameter("@PurchaseUSD", row["PurchaseUSD"]),

                                            new SqlParameter("@UserID", tokenResponse.UserID)};
            UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql_, parameters);
        }
        #endregion

        #region  产品 - 编辑产品售价
        /// <summary>
        /// 获取所有渠道以及站点
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllPlatform()
        {
            StringBuilder strSql = new StringBuilder();
            // Returns every column of every valid channel-site row.
            strSql.Append("select * from dbo.ThirdPlatformSite where isvalid='1' ");
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString()).Tables[0];
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public BizProductItem_LowestSalePrice DataRowToSalePriceModel(DataRow row)
        {
            // A null row yields an empty model. The null checks do not guard against missing
            // columns, because the DataRow indexer throws for those. Database nulls come back as
            // DBNull, whose ToString is "", so text fields become "". ID, SalePrice and the two
            // dates are parsed only when non-empty, and an unparsable value throws.
            BizProductItem_LowestSalePrice model = new BizProductItem_LowestSalePrice();
            if (row != null)
            {
                if (row["ID"] != null && row["ID"].ToString() != "")
                {
                    model.ID = int.Parse(row["ID"].ToString());
                }
                if (row["RecordID"] != null)
                {
                    model.RecordID = row["RecordID"].ToString();
                }
                if (row["ProductCode"] != null)
                {
                    model.ProductCode = row["ProductCode"].ToString();
                }
                if (row["PRecordID"] != null)
                {
                    model.PRecordID = row["PRecordID"].ToString();
                }
                if (row["Channel"] != null)
                {
                    model.Channel = row["Channel"].ToString();
                }
                if (row["Site"] != null)
                {
                    model.Site = row["Site"].ToString();
                }
                if (row["SalePrice"] != null && row["SalePrice"].ToString() != "")
                {
                    model.SalePrice = decimal.Parse(row["SalePrice"].ToString());
                }
                if (row["Currency"] != null)
                {
                    model.Currency = row["Currency"].ToString();
                }
                if (row["InputDate"] != null && row["InputDate"].ToString() != "")
                {
                    model.InputDate = DateTime.Parse(row["InputDate"].ToString());
                }
                if (row["InputUserID"] != null)
                {
                    model.InputUserID = row["InputUserID"].ToString();
                }
                if (row["UpdateDate"] != null && row["UpdateDate"].ToString() != "")
                {
                    model.UpdateDate = DateTime.Parse(row["UpdateDate"].ToString());
                }
                if (row["UpdateUserID"] != null)
                {
                    model.UpdateUserID = row["UpdateUserID"].ToString();
                }
                if (row["IsValid"] != null)
                {
                    model.IsValid = row["IsValid"].ToString();
                }
            }
            return model;
        }

        /// <summary>
        /// 查询产品对应渠道对应站点的售价
        /// </summary>
        public BizProductItem_LowestSalePrice GetSalePriceModel(string ProductCode, string Channel, string Site)
        {
            StringBuilder strSql = new StringBuilder();
            // If several rows share ProductCode, Channel and Site, "top 1" without an order
            // returns any one of them.
            strSql.Append("select  top 1 * from BizProductItem_LowestSalePrice ");
            strSql.Append(" where ProductCode=@ProductCode and Channel=@Channel and Site=@Site ");
            SqlParameter[] parameters = {
					new SqlParameter("@ProductCode", ProductCode),
                    new SqlParameter("@Channel", Channel),
					new SqlParameter("@Site", Site)
			};
            BizProductItem_LowestSalePrice model = new BizProductItem_LowestSalePrice();
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
            // Returns null when nothing matches, unlike DataRowToSalePriceModel, which returns an
            // empty model for a null row.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToSalePriceModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 增加一条售价数据
        /// </summary>
        public int AddSalePrice(BizProductItem_LowestSalePrice model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizProductItem_LowestSalePrice(");
            strSql.Append("RecordID,ProductCode,PRecordID,Channel,Site,SalePrice,Currency,InputDate,InputUserID,UpdateDate,UpdateUserID,IsValid)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@ProductCode,@PRecordID,@Channel,@Site,@SalePrice,@Currency,@InputDate,@InputUserID,@UpdateDate,@UpdateUserID,@IsValid)");
            // The trailing "select @@IDENTITY" makes GetSingle return the new row's identity.
            // @@IDENTITY is the last identity generated in the session, which includes any raised
            // by triggers.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@RecordID", SqlDbType.Char,32),
					new SqlParameter("@ProductCode", SqlDbType.NVarChar,100),
					new SqlParameter("@PRecordID", SqlDbType.Char,32),
					new SqlParameter("@Channel", SqlDbType.NVarChar,50),
					new SqlParameter("@Site", SqlDbType.NVarChar,50),
					new SqlParameter("@SalePrice", SqlDbType.Decimal,9),
					new SqlParameter("@Currency", SqlDbType.VarChar,10),
					new SqlParameter("@InputDate", SqlDbType.DateTime),
					new SqlParameter("@InputUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@UpdateUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@IsValid", SqlDbType.Char,1)};
            // Values are assigned by array position, so this order must match the parameter array
            // above. Reordering either one binds values to the wrong columns.
            parameters[0].Value = model.RecordID;
            parameters[1].Value = model.ProductCode;
            parameters[2].Value = model.PRecordID;
            parameters[3].Value = model.Channel;
            parameters[4].Value = model.Site;
            parameters[5].Value = model.SalePrice;
            parameters[6].Value = model.Currency;
            parameters[7].Value = model.InputDate;
            parameters[8].Value = model.InputUserID;
            parameters[9].Value = model.UpdateDate;
            parameters[10].Value = model.UpdateUserID;
            parameters[11].Value = model.IsValid;

            // Returns the new identity as an int, or 0 when the scalar comes back null.
            object obj = UserDbHelperSQL.GetSingle(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }

        /// <summary>
        /// 更新售价数据
        /// </summary>
        public bool UpdateSalePrice(BizProductItem_LowestSalePrice model)
        {
            StringBuilder strSql = new StringBuilder();
            // Every column is overwritten, InputDate and InputUserID included. The model should
            // therefore carry the stored values for fields that are not meant to change, for
            // example one loaded through GetSalePriceModel.
            strSql.Append("update BizProductItem_LowestSalePrice set ");
            strSql.Append("ProductCode=@ProductCode,");
            strSql.Append("PRecordID=@PRecordID,");
            strSql.Append("Channel=@Channel,");
            strSql.Append("Site=@Site,");
            strSql.Append("SalePrice=@SalePrice,");
            strSql.Append("Currency=@Currency,");
            strSql.Append("InputDate=@InputDate,");
            strSql.Append("InputUserID=@InputUserID,");
            strSql.Append("UpdateDate=@UpdateDate,");
            strSql.Append("UpdateUserID=@UpdateUserID,");
            strSql.Append("IsValid=@IsValid");
            strSql.Append(" where ID=@ID");
            SqlParameter[] parameters = {
					new SqlParameter("@ProductCode", SqlDbType.NVarChar,100),
					new SqlParameter("@PRecordID", SqlDbType.Char,32),
					new SqlParameter("@Channel", SqlDbType.NVarChar,50),
					new SqlParameter("@Site", SqlDbType.NVarChar,50),
					new SqlParameter("@SalePrice", SqlDbType.Decimal,9),
					new SqlParameter("@Currency", SqlDbType.VarChar,10),
					new SqlParameter("@InputDate", SqlDbType.DateTime),
					new SqlParameter("@InputUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@UpdateDate", SqlDbType.DateTime),
					new SqlParameter("@UpdateUserID", SqlDbType.NVarChar,50),
					new SqlParameter("@IsValid", SqlDbType.Char,1),
					new SqlParameter("@ID", SqlDbType.Int,4),
					new SqlParameter("@RecordID", SqlDbType.Char,32)};
            // Positional assignment again: index 11 is @ID, which the where clause uses to pick
            // the row.
            parameters[0].Value = model.ProductCode;
            parameters[1].Value = model.PRecordID;
            parameters[2].Value = model.Channel;
            parameters[3].Value = model.Site;
            parameters[4].Value = model.SalePrice;
            parameters[5].Value = model.Currency;
            parameters[6].Value = model.InputDate;
            parameters[7].Value = model.InputUserID;
            parameters[8].Value = model.UpdateDate;
            parameters[9].Value = model.UpdateUserID;
            parameters[10].Value = model.IsValid;
            parameters[11].Value = model.ID;
            parameters[12].Value = model.RecordID;
            int rows = UserDbHelperSQL.ExecuteSql(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
            // True when at least one row was updated. False when no row has that ID, for example
            // when the model was never saved and ID is still 0.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public DataTable GetTypeCodeByUpperCode(string UpperCode)
        {
            // Renames CName and Code to title and value and sorts by OrderID. A null UpperCode is
            // sent as DBNull, and "UpperCode = NULL" is not true under default null handling, so
            // top-level codes are not found this way.
            string sql_ = "select CName as title,Code as value from CodeProductType where UpperCode=@UpperCode and isvalid='1'  order by OrderID";
            SqlParameter[] parameters = { new SqlParameter("@UpperCode", (object)UpperCode ?? DBNull.Value) };
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sql_, parameters).Tables[0];
        }
        #endregion


    }
}
