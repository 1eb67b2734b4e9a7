/*
 * Reads out-of-stock purchase data and turns selected lines into emergency purchase orders. Each
 * query method builds a BaseBLL over tokenResponse.DBconnstr, passed through
 * ToDBConneactionDESDecrype, and returns a DataTable or a mapped list. The two constructors decide
 * whether that connection string comes from MainDBConn or from a supplied token. The two
 * order-creating methods look up vendors, products and pending sales lines through the query
 * methods. They then queue one BizOrder insert per vendor, followed by its BizOrderDetail inserts,
 * as TrackInfo entries and run them all in one UserDbHelperSQL.ExecuteSqlTran call. PO numbers for
 * a batch start from the highest saved number and are then counted up in memory, so the order in
 * which vendors are processed decides which vendor gets which number.
 */
using System.Collections.Generic;
using System.Data;
using System;
using System.Data.SqlClient;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.Response;
using QUASATOR.Model;
using QUASATOR.Model.BaseData;
using SqlSugar;
using QUASATOR.Model.PurchaseManage.Request;
using QUASATOR.Model.PurchaseManage;
using System.Linq;

namespace QUASATOR.Business.Purchase
{
    /// <summary>
    /// Every method reads the connection string from the inherited tokenResponse at call time, so
    /// an instance must be built through one of the two constructors below before any query runs.
    /// </summary>
    public class EmergencyPurchaseBussiness : BaseBussiness
    {
        /// <summary>
        /// Keeps the inherited tokenResponse object and only sets its connection string, which
        /// assumes tokenResponse is already non-null at this point; otherwise the assignment
        /// throws.
        /// </summary>
        public EmergencyPurchaseBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }

        /// <summary>
        /// Replaces tokenResponse with the caller's token, so its DBconnstr, UserID and IsRegister
        /// drive every later query and account choice.
        /// </summary>
        public EmergencyPurchaseBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// Runs pro_GetPurchaseOutOfStockNew and returns all of its rows at once, with Total set to
        /// the full row count rather than a page size.
        /// </summary>
        public DataListResponse<EmergencyPurchase> GetEmergencyPurchaselist(QueryEmergencyPurchase req)
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<EmergencyPurchase> response = new DataListResponse<EmergencyPurchase>();
            // The procedure takes the flag as text: IsSafeStock true sends "1" and false sends
            // "0".
            string isSafeStock = "1";
            if (!req.IsSafeStock)
            {
                isSafeStock = "0";
            }
            // Vendor filters go to the procedure as one comma-joined string, for example [V01,
            // V02] becomes "V01,V02"; an empty list sends "".
            var vendorName = req.VendorName.Count > 0 ? string.Join(",", req.VendorName.ToArray()) : "";
            string sql = "exec pro_GetPurchaseOutOfStockNew @StoreID,@IsSafeStock,@UserID,@VendorName";
            // StoreID and UserID are turned into strings by concatenating them with "", so a null
            // value becomes "" rather than a null parameter.
            SugarParameter[] parameters = { new SugarParameter("@StoreID", "" + req.StoreID), new SugarParameter("@IsSafeStock", isSafeStock), new SugarParameter("@UserID", "" + req.UserID), new SugarParameter("@VendorName", vendorName) };
            DataSet ds = baseBLL.GetDataSetAll(sql, parameters);
            response.Total = ds.Tables[0].Rows.Count;
            response.List = ds.Tables[0].ToDataList<EmergencyPurchase>();
            return response;
        }

        /// <summary>
        /// Makes the same procedure call as GetEmergencyPurchaselist but returns the raw first
        /// table for export, optionally narrowed in memory to a single purchaser.
        /// </summary>
        public DataTable ExportEmergencyPurchase(QueryEmergencyPurchase req)
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataListResponse<EmergencyPurchase> response = new DataListResponse<EmergencyPurchase>();
            string isSafeStock = "1";
            if (!req.IsSafeStock)
            {
                isSafeStock = "0";
            }
            var vendorName = req.VendorName.Count > 0 ? string.Join(",", req.VendorName.ToArray()) : "";
            string sql = "exec pro_GetPurchaseOutOfStockNew @StoreID,@IsSafeStock,@UserID,@VendorName";
            SugarParameter[] parameters = { new SugarParameter("@StoreID", "" + req.StoreID), new SugarParameter("@IsSafeStock", isSafeStock), new SugarParameter("@UserID", "" + req.UserID), new SugarParameter("@VendorName", vendorName) };
            DataTable dt = baseBLL.GetDataSetAll(sql, parameters).Tables[0];
            if (!string.IsNullOrEmpty(req.Purchaser))
            {
                // Single quotes in the name are doubled so the value stays one literal inside the
                // DataTable filter expression, for example A'B becomes 'A''B'.
                var rows = dt.Select("Purchaser='" + req.Purchaser.Replace("'", "''") + "'");
                if (rows.Length > 0)
                {
                    // CopyToDataTable is reached only when at least one row matched, since it
                    // throws on an empty row set.
                    return rows.CopyToDataTable();
                }
            }
            return dt;
        }

        /// <summary>
        /// Returns the id, code, first image and RMB purchase price for one product; a null code is
        /// sent as "" and is compared as that empty string.
        /// </summary>
        public DataTable GetProductItemRecordId(string ProductCode)
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var sql = "select RecordID,ProductCode,ImageUrl1,PurchasePriceRMB from BizProductItem where ProductCode=@ProductCode";
            SugarParameter[] parameters = { new SugarParameter("@ProductCode", ProductCode ?? "") };
            DataTable dt = baseBLL.GetDataSetAll(sql, parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// OperationtBatchTurnPurchase treats an empty result as a missing vendor and reads
        /// SourceWay, PaymentCode and CurrencyCode from the first row.
        /// </summary>
        public DataTable GetVenderRecordId(string VendorID)
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var sql = "select * from BizVendor where VendorID=@VendorID";
            SugarParameter[] parameters = { new SugarParameter("@VendorID", VendorID ?? "") };
            DataTable dt = baseBLL.GetDataSetAll(sql, parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// Returns every product column, unlike GetProductItemRecordId, so the batch order can read
        /// PurchasePriceUSD as well as PurchasePriceRMB.
        /// </summary>
        public DataTable GetProductItemInfoByCode(string ProductCode)
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var sql = "select * from BizProductItem where ProductCode=@ProductCode";
            SugarParameter[] parameters = { new SugarParameter("@ProductCode", ProductCode ?? "") };
            DataTable dt = baseBLL.GetDataSetAll(sql, parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// Lists a store's open sales lines for one product, that is valid orders in status
        /// Unshipped or Pending Ship, that no valid purchase order line has claimed yet.
        /// </summary>
        public DataListResponse<Sa_OrderDtl> ShowSaleOrderDetail(string ProductCode, string StoreID)
        {
            DataListResponse<Sa_OrderDtl> res = new DataListResponse<Sa_OrderDtl>();
            BaseBLL<Sa_OrderDtl> baseBLL = new BaseBLL<Sa_OrderDtl>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            string sql = @"select Order_ID,Order_Date,Order_Status,Order_Type,Quantity,a.Notes from Sa_OrderDtl as D inner join Sa_Order as A on D.DtlID=A.order_id 
                             where d.ProductCode=@ProductCode and A.IsValid='1' and A.StoreID=@StoreID and (A.order_Status='Unshipped' or A.order_Status='Pending Ship') 
                             and  not exists (select * from BizOrderDetail pd inner join BizOrder o on o.RecordID =pd.PRecordID where o.IsValid ='1'and pd.ProductCode =D.Productcode 
            and pd.SoNo like '%;'+rtrim(D.DtlID)+';%') ";
            SugarParameter[] parameters = { new SugarParameter("@ProductCode", ProductCode), new SugarParameter("@StoreID", StoreID) };
            DataSet ds = baseBLL.GetDataSetAll(sql, parameters);
            res.List = ds.Tables[0].ToDataList<Sa_OrderDtl>();
            return res;
        }

        /// <summary>
        /// Returns the purchase order lines for a product that are still open in one store; the
        /// StoreID argument is compared with BizOrder.StoreCode.
        /// </summary>
        public DataListResponse<BizOrderDetail> GetPurchaseOrderDetail(string ProductCode, string StoreID)
        {
            DataListResponse<BizOrderDetail> res = new DataListResponse<BizOrderDetail>();
            BaseBLL<BizOrderDetail> baseBLL = new BaseBLL<BizOrderDetail>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // POQty is the ordered amount minus the released amount, with nulls read as 0, and
            // only positive results are kept. For example, OrderAmount 10 with ReleaseAmount 4
            // gives POQty 6, while 10 and 10 drop the row.
            string sql = @"select r.PONumber,r.TrackingNumber,r.VendorID,InputUserID,InputDate,OrderAmount,ReleaseAmount,D.ProductCode,
                isNull(D.OrderAmount,0)-isNull(D.ReleaseAmount,0) as POQty	from BizOrderDetail as D inner join BizOrder as R on D.PRecordID=R.RecordID 
                where R.IsValid='1' and D.ProductCode=@ProductCode and R.StoreCode=@StoreID and isNull(D.OrderAmount,0)-isNull(D.ReleaseAmount,0)>0";
            SugarParameter[] parameters = { new SugarParameter("@ProductCode", ProductCode), new SugarParameter("@StoreID", StoreID) };
            DataSet ds = baseBLL.GetDataSetAll(sql, parameters);
            res.List = ds.Tables[0].ToDataList<BizOrderDetail>();
            return res;
        }

        /// <summary>
        /// Builds the SoNo text stored on a new purchase detail: the ids of all open, unclaimed
        /// sales lines for the product in the store.
        /// </summary>
        public string GetSoNoByStoreIDAndProductCode(string storeID, string productCode)
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var sql = @"select (select ';' + rtrim(sd.DtlID)  from Sa_OrderDtl sd inner join Sa_Order as sa on sd.DtlID=sa.order_id where sa.IsValid='1' and sa.StoreID=@storeID and (sa.order_Status='Unshipped' or sa.order_Status='Pending Ship' ) and sd.Productcode =@productCode and  not exists (select * from BizOrderDetail where ProductCode =sd.Productcode and SoNo like '%;'+rtrim(sd.DtlID)+';%')  for xml path(''))+';' as SoNo ";
            SugarParameter[] parameters = { new SugarParameter("@storeID", storeID), new SugarParameter("@productCode", productCode) };
            // With no matching lines the subquery is NULL and NULL+';' stays NULL, so the cell is
            // DBNull and ToString gives "", leaving such products with an empty SoNo.
            var val = baseBLL.GetDataSetAll(sql, parameters).Tables[0].Rows[0][0].ToString();
            return val;
        }

        /// <summary>
        /// Derives the next PO number from the highest numeric part among the saved numbers that
        /// start with PO.
        /// </summary>
        public string GetNewPONumber()
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // REPLACE strips 'PO' and the remainder is converted to int, so each stored number
            // matching PO% must have a purely numeric remainder or the query fails.
            var maxSeed = baseBLL.QueryDataObject("select MAX(Convert(int,REPLACE(PONumber,'PO','')))  from BizOrder where PONumber like 'PO%'");
            string result = string.Empty;
            // A DBNull result, meaning no PO numbers yet, starts the sequence at PO10001;
            // otherwise the maximum plus one is used, for example a maximum of 10025 gives
            // PO10026.
            if (maxSeed != DBNull.Value)
            {
                result = "PO" + Convert.ToInt32((Convert.ToInt32(maxSeed.ToString()) + 1)).ToString();
            }
            else
            {
                result = "PO10001";
            }
            return result;
        }

        /// <summary>
        /// Gives the next number within a batch. With no previous number it falls back to the
        /// database maximum; otherwise it drops the two-character prefix and adds one, so PO10026
        /// gives PO10027.
        /// </summary>
        private string NextPONumber(string lastPONumber)
        {
            if (string.IsNullOrEmpty(lastPONumber))
            {
                return GetNewPONumber();
            }
            return "PO" + (Convert.ToInt32(lastPONumber.Substring(2)) + 1).ToString();
        }

        /// <summary>
        /// Turns the selected out-of-stock rows into one emergency purchase order per vendor, with
        /// one detail per product, all written in a single transaction. It returns the new PO
        /// numbers in the success message, or the first error found.
        /// </summary>
        public ReturnResponse OperationtBatchTurnPurchase(List<EmergencyPurchase> SelectedRows, string UserID)
        {
            List<TrackInfo> TrackInfoList = new List<TrackInfo>();
            ReturnResponse result = new ReturnResponse();
            try
            {
                // purList collects the detail drafts, and list1 keeps the distinct vendor ids in
                // first-seen order, which is also the order in which PO numbers are handed out.
                List<PurDetail> purList = new List<PurDetail>();
                List<string> list1 = new List<string>();
                string storeID = string.Empty;
                foreach (EmergencyPurchase item in SelectedRows)
                {
                    // Rows without a product code are skipped without a message; if every row is
                    // skipped, the method ends with the select-rows message below.
                    if (!string.IsNullOrEmpty(item.ProductCode))
                    {
                        var VendorID = item.VendorID;
                        if (string.IsNullOrEmpty(VendorID))
                        {
                            VendorID = "P9999";//供应商为空则默认为P9999
                        }
                        if (!list1.Contains(VendorID))
                        {
                            list1.Add(VendorID);
                        }
                        // The vendor is checked for each row, so the first unknown vendor returns
                        // before anything is queued or written.
                        DataTable dtV = GetVenderRecordId(VendorID);
                        if (dtV == null || dtV.Rows.Count == 0)
                        {
                            if ("P9999".Equals(VendorID))
                            {
                                result.IsSuccess = false;
                                result.MessageData = "数据加载失败！不存在通用供应商P9999，请前往供应商界面添加通用供应商，编号：P9999 ，名称:通用供应商(勿删)！";
                            }
                            else
                            {
                                result.IsSuccess = false;
                                result.MessageData = "数据加载失败！不存在供应商" + VendorID + "，请前往供应商界面添加！";
                            }
                            return result;
                        }
                        PurDetail turnDetail = new PurDetail();
                        turnDetail.VendorID = VendorID;
                        turnDetail.Productcode = item.ProductCode;
                        turnDetail.Quantity = item.OutOfStockQty;
                        // Remark holds the vendor name with the vendor SKU in brackets, for
                        // example "VendorA(SKU-1)".
                        turnDetail.Remark = item.VendorName + "(" + item.VendorSKU + ")";
                        // SoNo records which sales lines this purchase covers; the lookup uses
                        // each row's own store.
                        turnDetail.SoNo = GetSoNoByStoreIDAndProductCode(item.StoreID, item.ProductCode);
                        purList.Add(turnDetail);
                         // storeID ends up holding the store of the last row that has a product
                         // code, and every order header below uses it for DeliveryAddress and
                         // StoreCode.
                         storeID = item.StoreID;
                    }
                }

                if (purList.Count == 0)
                {
                    result.IsSuccess = false;
                    result.MessageData = "请勾选需要操作的明细！";
                    return result;
                }

                List<string> genNumber = new List<string>();

                
                foreach (string myVendorID in list1)
                {
                    // Looked up again for each vendor; the first pass already returned if this
                    // table was empty, so Rows[0] exists when the parameters read it.
                    DataTable dtV = GetVenderRecordId(myVendorID);

                    string RecordID = DefaultFunction.GetGuid();
                    // The first number comes from what is already saved in BizOrder; later ones
                    // follow the previous number, since orders queued in this loop are not written
                    // until ExecuteSqlTran runs.
                    string PONumber = NextPONumber(genNumber.Count > 0 ? genNumber[genNumber.Count - 1] : null);

                    // Header values: TrackingNumber is empty, the three dates take the server's
                    // current time, Remark is the fixed emergency-purchase text, IsValid and
                    // UrgencyOrder are 1, and ExpectDate is NULL.
                    string sql = @"insert into BizOrder (RecordID,PONumber,TrackingNumber,InputUserID,InputDate,VendorID,DeliveryDate,DeliveryAddress,UpdateDate,
                    UpdateUserID,Remark,IsValid,StoreCode,ExpectDate,UrgencyOrder,SourceWay,PaymentModeCode)values 
                   (@RecordID,@PLNumber,'',@InputUserID,GetDate(),@VendorID,GetDate(),@DeliveryAddress,GetDate(),@UpdateUserID,'紧急采购',1,@StoreCode,@ExpectDate,1,@SourceWay,@PaymentModeCode)";
                    SqlParameter[] Pameters = {
					   new SqlParameter("@RecordID",RecordID),
					   new SqlParameter("@PLNumber",PONumber),
					   new SqlParameter("@VendorID",myVendorID),
					   new SqlParameter("@InputUserID",UserID),
					   new SqlParameter("@DeliveryAddress",storeID),
					   new SqlParameter("@UpdateUserID",UserID),
					   new SqlParameter("@StoreCode",storeID),
					   new SqlParameter("@ExpectDate",DBNull.Value),
                    new SqlParameter("@SourceWay",dtV.Rows[0]["SourceWay"].ToString()),
                                  new SqlParameter("@PaymentModeCode",dtV.Rows[0]["PaymentCode"].ToString()),
                               };

                    // The insert is only queued here; ExecuteSqlTran runs TrackInfoList in list
                    // order, so each header is queued before its details.
                    TrackInfoList.Add(new TrackInfo()
                    {
                        Paramters = Pameters,
                        ExcuteSql = sql
                    });

                    genNumber.Add(PONumber);

                    // Details are matched on the vendor id after the P9999 substitution, so rows
                    // without a vendor end up under the P9999 order.
                    foreach (PurDetail item in purList.Where(a => a.VendorID == myVendorID).ToList())
                    {
                        string rp = string.Empty;
                        string currencyCode = "";//由于维护供应商明线采购单价需已供应商采购价为准，且是根据供应商的币种进行取价格。
                        // The price follows the vendor's currency: code "003" takes
                        // PurchasePriceRMB and "004" takes PurchasePriceUSD. Any other code leaves
                        // rp as "", while CurrencyCode still stores the vendor's code.
                        DataTable dtItem = GetProductItemInfoByCode(item.Productcode);
                        if (dtItem != null && dtItem.Rows.Count > 0)
                        {
                            if (dtV != null && dtV.Rows.Count > 0)
                            {
                                currencyCode = dtV.Rows[0]["CurrencyCode"].ToString().Trim();//由于维护供应商明线采购单价需已供应商采购价为准，且是根据供应商的币种进行取价格。
                            }

                            DataRow dr = dtItem.Rows[0];
                            if (currencyCode.Trim().ToLower().Equals("003"))
                            {
                                rp = dr["PurchasePriceRMB"].ToString();
                            }
                            else if (currencyCode.Trim().ToLower().Equals("004"))
                            {
                                rp = dr["PurchasePriceUSD"].ToString();
                            }
                        }
                        else
                        {
                            // When the product row is missing, price "0" is stored together with
                            // the vendor's currency code.
                            if (dtV != null && dtV.Rows.Count > 0)
                            {
                                currencyCode = dtV.Rows[0]["CurrencyCode"].ToString().Trim();//由于维护供应商明线采购单价需已供应商采购价为准，且是根据供应商的币种进行取价格。
                            }
                            rp = "0";
                        }

                        var sqlD = @"insert into BizOrderDetail(RecordID,PRecordID,ProductCode,PPNumber,OrderAmount,Remark,SoNo,Price,CurrencyCode)values 
                        (@RecordID,@PRecordID,@ProductCode,@PPNumber,@OrderAmount,@Remark,@SoNo,@Price,@CurrencyCode)";

                        // Detail ids are GUIDs without dashes; PRecordID ties each detail to the
                        // header's RecordID, and PPNumber repeats the header's PO number.
                        var _RecordID = System.Guid.NewGuid().ToString().Replace("-", "");

                        SqlParameter[] PameterDs = {
                            new SqlParameter("@RecordID",_RecordID),
                            new SqlParameter("@PRecordID",RecordID),
                            new SqlParameter("@ProductCode",item.Productcode),
                            new SqlParameter("@PPNumber",PONumber),
                            new SqlParameter("@OrderAmount",item.Quantity),
                            new SqlParameter("@Remark",item.Remark),
                            new SqlParameter("@SoNo",item.SoNo),
                            new SqlParameter("@Price",rp),
                            new SqlParameter("@CurrencyCode",currencyCode),
				       };

                        TrackInfoList.Add(new TrackInfo()
                        {
                            Paramters = PameterDs,
                            ExcuteSql = sqlD
                        });
                    }
                }
                // All headers and details run in one ExecuteSqlTran call. A result above 0 is read
                // as success, and the message then lists the PO numbers joined by " , ".
                var res = UserDbHelperSQL.ExecuteSqlTran(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), TrackInfoList);
                if (res > 0)
                {
                    result.IsSuccess = true;
                    result.MessageData = "操作成功！" + string.Join(" , ", genNumber.ToArray());
                }
                else
                {
                    result.IsSuccess = false;
                    result.MessageData = "操作失败！";
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from a lookup, the int conversion in NextPONumber or the
                // transaction, is returned as its message instead of being thrown.
                result.IsSuccess = false;
                result.MessageData = ex.Message;
            }
            return result;
        }

        public List<Ali1688_Account> Get688Account()
        {
            // Both branches return only accounts with Isvalid='1'; the non-registered branch also
            // needs a link row in Ali1688_Account_User for tokenResponse.UserID.
            BaseBLL<PurchasePlanType> ent = new BaseBLL<PurchasePlanType>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            DataTable dt = new DataTable();
            //注册用户默认可选择订阅信息为启用的账号，其他人员只能查看自己账号下的数据
            if (tokenResponse.IsRegister)
            {
                dt = GetAli1688AccountList(" Isvalid='1' ");
            }
            else
            {
                dt = GetListByUserID(tokenResponse.UserID);
            }
            return dt.ToDataList<Ali1688_Account>();
        }

        /// <summary>
        /// Turns each saved address of one seller into its id plus a single display string; a null
        /// SellerID is sent as "".
        /// </summary>
        public List<Ali1688_AccountAddress> GetAli1688AccountAddress(string SellerID)
        {
            BaseBLL<PurchasePlanType> ent = new BaseBLL<PurchasePlanType>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            List<Ali1688_AccountAddress> list = new List<Ali1688_AccountAddress>();
            string sql = "select * from Ali1688Address where SellerID=@SellerID";
            SugarParameter[] parameters = { new SugarParameter("@SellerID", SellerID ?? "") };
            DataSet ds = ent.GetDataSetAll(sql, parameters);
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                Ali1688_AccountAddress ent_account = new Ali1688_AccountAddress();
                var drs = ds.Tables[0].Rows[i];
                // The display text is "(" + fullName + "收)" followed by phone, region text,
                // trimmed town and street with no separators, so fullName X with phone 123 gives
                // "(X收)123" and then the address parts.
                ent_account.SellerAddress = "(" + drs["fullName"].ToString() + "收)" + drs["mobilePhone"].ToString() + drs["addressCodeText"].ToString() + drs["townName"].ToString().Trim() + drs["address"].ToString();
                ent_account.ID = drs["id"].ToString();
                list.Add(ent_account);
            }
            return list;
        }

        /// <summary>
        /// Returns the valid 1688 accounts linked to the user through Ali1688_Account_User.
        /// </summary>
        public DataTable GetListByUserID(string userId)
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var sql = "select a.* from Ali1688_Account a inner join Ali1688_Account_User b on a.sellerId=b.sellerId where b.userId=@userId and a.Isvalid='1'";
            SugarParameter[] parameters = { new SugarParameter("@userId", userId) };
            DataTable dt = baseBLL.GetDataSetAll(sql, parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// strWhere is appended after where unchanged and sent without parameters, so it must be a
        /// complete SQL condition; Get688Account passes " Isvalid='1' ".
        /// </summary>
        public DataTable GetAli1688AccountList(string strWhere)
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var sql = "select * FROM Ali1688_Account where " + strWhere;
            DataTable dt = baseBLL.GetDataSetAll(sql).Tables[0];
            return dt;
        }

        /// <summary>
        /// The left join keeps the vendor row even without a BizVendor_1688 link. loginId, Domin
        /// and companyName are then NULL, which Turn1688OrderOfEP reads as an empty loginId and
        /// reports as a vendor that is not linked.
        /// </summary>
        public DataTable GetVendorByVendorID1688(string vendorID)
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            var sql = @"select a.*,b.loginId,b.Domin,b.companyName from BizVendor a
                            left join BizVendor_1688 b on b.VendorID=a.VendorID
                            where a.VendorID=@vendorID ";
            SugarParameter[] parameters = { new SugarParameter("@vendorID", vendorID) };
            var dt = baseBLL.GetDataSetAll(sql, parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// Because of the left join, an unmapped product still returns one row with an empty
        /// productID, while an unknown product code returns no rows; Turn1688OrderOfEP reports
        /// these two cases differently.
        /// </summary>
        public DataTable GetProductByCodeAndLoginId1688(string productCode, string loginId)
        {
            BaseBLL<EmergencyPurchase> baseBLL = new BaseBLL<EmergencyPurchase>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // skuImageUrl falls back to the main image when the SKU image is NULL or empty.
            var sql = @"select a.*,e.productID,e.specId,e.subject,case when ISNULL(e.skuImageUrl,'')='' then e.image else e.skuImageUrl end as skuImageUrl,e.attributeDisplayName,e.attributeValue,e.productUrl  from BizProductItem a 
                            left join BizProductItem_1688 e on a.ProductCode=e.productCode and e.Vendor1688ID=@loginId
                            where a.ProductCode=@productCode  ";
            SugarParameter[] parameters = { new SugarParameter("@productCode", productCode), new SugarParameter("@loginId", loginId) };
            var dt = baseBLL.GetDataSetAll(sql, parameters).Tables[0];
            return dt;
        }

        /// <summary>
        /// Creates 1688 purchase orders from caller rows that carry VendorID, Productcode, StoreID,
        /// Quantity, Remark and SoNo. Every vendor and product is validated first, and nothing is
        /// written unless all of them pass.
        /// </summary>
        public ReturnResponse Turn1688OrderOfEP(DataTable dtDetail, string SellerID, string AddressID, string deliverAddress, string UserID)
        {
            List<TrackInfo> TrackInfoList = new List<TrackInfo>();
            List<string> errorList = new List<string>();

            ReturnResponse result = new ReturnResponse();//返回

            if (dtDetail != null && dtDetail.Rows.Count > 0)
            {
                // Columns are added to the caller's own table, so a table that already has any of
                // these names makes Columns.Add throw, and the added values remain on the table
                // after the call.
                dtDetail.Columns.Add("SourceWay");
                dtDetail.Columns.Add("PaymentModeCode");
                dtDetail.Columns.Add("VendorLoginId1688");
                dtDetail.Columns.Add("VendorCompanyName1688");
                dtDetail.Columns.Add("VendorUrl1688");
                dtDetail.Columns.Add("CurrencyCode");
                dtDetail.Columns.Add("productID1688");
                dtDetail.Columns.Add("specId1688");
                dtDetail.Columns.Add("subject1688");
                dtDetail.Columns.Add("skuImageUrl1688");
                dtDetail.Columns.Add("attributeDisplayName1688");
                dtDetail.Columns.Add("attributeValue1688");
                dtDetail.Columns.Add("productUrl1688");
                dtDetail.Columns.Add("loginId1688Vendor");
                dtDetail.Columns.Add("Price");

                List<string> list1 = new List<string>();
                //1.根据供应商获取信息，判断供应商是否存在系统中？是否关联了1688供应商信息=供应商loginId不为空？
                foreach (DataRow item in dtDetail.Rows)
                {
                    // Vendor ids are trimmed and de-duplicated in first-seen order, which is the
                    // order in which PO numbers are assigned below.
                    var vID = item["VendorID"].ToString().Trim();
                    if (!list1.Contains(vID))
                    {
                        list1.Add(vID);
                    }
                }

                // list2, list3 and list4 make sure each unlinked vendor, missing product and
                // missing vendor is reported only once; dtMapping does the same for product and
                // vendor pairs that lack a 1688 product.
                List<string> list2 = new List<string>();
                List<string> list3 = new List<string>();
                List<string> list4 = new List<string>();
                DataTable dtMapping = new DataTable();//关联不到产品的进行收集
                dtMapping.Columns.Add("ProductCode");
                dtMapping.Columns.Add("VendorID");
                //2.根据供应商信息或1688商品编号是否被维护？(没维护或没维护成功的提示：供应商编号为A供应商[系统供应商]未关联1688供应商
                foreach (string v in list1)
                {
                    DataTable dtT = GetVendorByVendorID1688(v);
                    if (dtT.Rows.Count > 0)
                    {
                        // Rows are filled only when the vendor has a loginId and the product has a
                        // 1688 productID; every other case adds an error instead.
                        if (dtT.Rows[0]["loginId"].ToString().Trim() != "")
                        {
                            // The selected DataRows belong to dtDetail, so the values written here
                            // are what the insert loop reads later.
                            foreach (DataRow item in dtDetail.Select("VendorID='" + v + "'"))
                            {
                                DataTable dtT1 = GetProductByCodeAndLoginId1688(item["Productcode"].ToString().Trim(), dtT.Rows[0]["loginId"].ToString().Trim());
                                if (dtT1.Rows.Count > 0)
                                {

                                    if (dtT1.Rows[0]["productID"].ToString().Trim() != "")
                                    {
                                        item["SourceWay"] = dtT.Rows[0]["SourceWay"].ToString().Trim();
                                        item["VendorLoginId1688"] = dtT.Rows[0]["loginId"].ToString().Trim();
                                        item["VendorCompanyName1688"] = dtT.Rows[0]["companyName"].ToString().Trim();
                                        item["VendorUrl1688"] = dtT.Rows[0]["Domin"].ToString().Trim();
                                        item["CurrencyCode"] = dtT.Rows[0]["CurrencyCode"].ToString().Trim();
                                        item["PaymentModeCode"] = dtT.Rows[0]["PaymentCode"].ToString().Trim();
                                        item["productID1688"] = dtT1.Rows[0]["productID"].ToString().Trim();
                                        item["specId1688"] = dtT1.Rows[0]["specId"].ToString().Trim();
                                        item["subject1688"] = dtT1.Rows[0]["subject"].ToString().Trim();
                                        item["skuImageUrl1688"] = dtT1.Rows[0]["skuImageUrl"].ToString().Trim();
                                        item["attributeDisplayName1688"] = dtT1.Rows[0]["attributeDisplayName"].ToString().Trim();
                                        item["attributeValue1688"] = dtT1.Rows[0]["attributeValue"].ToString().Trim();
                                        item["productUrl1688"] = dtT1.Rows[0]["productUrl"].ToString().Trim();
                                        item["loginId1688Vendor"] = dtT.Rows[0]["loginId"].ToString().Trim();
                                        //采购价格按供应商维护的币种取价格
                                        if (dtT.Rows[0]["CurrencyCode"].ToString().Trim().ToLower().Equals("003"))
                                        {
                                            // The currency code is trimmed before comparing, so "
                                            // 003 " takes the RMB price and "004" the USD price,
                                            // while any other code such as "005" stores "0".
                                            item["Price"] = dtT1.Rows[0]["PurchasePriceRMB"];
                                        }
                                        else if (dtT.Rows[0]["CurrencyCode"].ToString().Trim().ToLower().Equals("004"))
                                        {
                                            item["Price"] = dtT1.Rows[0]["PurchasePriceUSD"];
                                        }
                                        else
                                        {
                                            item["Price"] = "0";
                                        }
                                    }
                                    else
                                    {
                                        //发现没维护进行收集信息管理，同一个产品管理一条记录
                                        if (dtMapping.Select("ProductCode='" + item["Productcode"].ToString().Trim() + "'and VendorID='" + v + "'").Length == 0)
                                        {
                                            DataRow drm = dtMapping.NewRow();
                                            drm["ProductCode"] = item["Productcode"].ToString().Trim();
                                            drm["VendorID"] = v;
                                            dtMapping.Rows.Add(drm);
                                            errorList.Add("产品编号为“" + item["Productcode"].ToString().Trim() + "”的产品没有关联供应商编号为“" + v + "”下的1688商品！");
                                        }
                                    }
                                }
                                else
                                {
                                    if (!list3.Contains(item["Productcode"].ToString().Trim()))
                                    {
                                        list3.Add(item["Productcode"].ToString().Trim());
                                        errorList.Add("产品编号为“" + item["Productcode"].ToString().Trim() + "”的产品在系统中不存在！");
                                    }
                                }
                            }
                        }
                        else
                        {
                            if (!list2.Contains(v))
                            {
                                list2.Add(v);
                                errorList.Add("供应商编号为“" + v + "”的系统供应商未关联1688供应商！");
                            }
                        }
                    }
                    else
                    {
                        if (!list4.Contains(v))
                        {
                            list4.Add(v);
                            errorList.Add("供应商编号为“" + v + "”的系统供应商在系统中不存在！");
                        }
                    }
                }
                //3.如果有异常信息最终收集，给出结果-1
                if (errorList.Count != 0)
                {
                    result.IsSuccess = false;
                    // Errors are joined with the two characters backslash and n rather than a
                    // newline, because "\\n" in a regular C# string is an escaped backslash.
                    result.MessageData = "转1688采购失败：\\n" + string.Join("\\n", errorList.ToArray());
                    return result;
                }

                //3.如果没有异常信息最终转1688采购
                if (errorList.Count == 0)
                {
                    // lastPONumber carries the numbering through the loop: the first vendor gets
                    // the database maximum plus one, and each following vendor gets the previous
                    // number plus one.
                    string lastPONumber = null;
                    foreach (string item1 in list1)
                    {
                        var LIST = dtDetail.Select("VendorID='" + item1 + "'");
                        if (LIST != null && LIST.Length != 0)
                        {
                            string RecordID = DefaultFunction.GetGuid();
                            string PONumber = NextPONumber(lastPONumber);
                            lastPONumber = PONumber;

                            // Besides the emergency-purchase fields, the header stores the 1688
                            // buyer account and address, orderType 2, and the vendor's 1688 login,
                            // company name and site.
                            string sql = @"insert into BizOrder (RecordID,PONumber,TrackingNumber,InputUserID,InputDate,VendorID,DeliveryDate,DeliveryAddress,UpdateDate,UpdateUserID,
                            Remark,IsValid,StoreCode,ExpectDate,UrgencyOrder,SourceWay,PaymentModeCode,Account1688,AddressId1688,orderType,VendorLoginId1688,
                            VendorCompanyName1688,VendorUrl1688)values 
                            (@RecordID,@PLNumber,'',@InputUserID,GetDate(),@VendorID,GetDate(),@DeliveryAddress,GetDate(),@UpdateUserID,'紧急采购',1,@StoreCode,@ExpectDate,1
                            ,@SourceWay,@PaymentModeCode,@Account1688,@AddressId1688,2,@VendorLoginId1688,@VendorCompanyName1688,@VendorUrl1688)";
                            SqlParameter[] Pameters = {
					            new SqlParameter("@RecordID",RecordID),
					            new SqlParameter("@PLNumber",PONumber),
					            new SqlParameter("@VendorID",item1),
					            new SqlParameter("@InputUserID",UserID),
					            new SqlParameter("@DeliveryAddress",deliverAddress),
					            new SqlParameter("@UpdateUserID",UserID),
					            new SqlParameter("@StoreCode",LIST[0]["StoreID"].ToString().Trim()),
					            new SqlParameter("@ExpectDate",DBNull.Value),
                                new SqlParameter("@Account1688",SellerID),
                                new SqlParameter("@AddressId1688",AddressID),
                                new SqlParameter("@VendorLoginId1688",LIST[0]["VendorLoginId1688"].ToString().Trim()),
                                new SqlParameter("@VendorCompanyName1688",LIST[0]["VendorCompanyName1688"].ToString().Trim()),
                                new SqlParameter("@VendorUrl1688","https://"+ LIST[0]["VendorUrl1688"].ToString().Trim()),
                                new SqlParameter("@SourceWay",LIST[0]["SourceWay"].ToString().Trim()),
                                new SqlParameter("@PaymentModeCode",LIST[0]["PaymentModeCode"].ToString().Trim())
					};
                            TrackInfoList.Add(new TrackInfo()
                            {
                                Paramters = Pameters,
                                ExcuteSql = sql
                            });

                            // One detail is written per caller row, so the same product listed
                            // twice under one vendor becomes two detail lines.
                            foreach (DataRow item in LIST)
                            {
                                var sqlD = @"insert into BizOrderDetail(RecordID,PRecordID,ProductCode,PPNumber,OrderAmount,Remark,SoNo,Price,CurrencyCode,
                                productID1688,specId1688,subject1688,skuImageUrl1688,attributeDisplayName1688,attributeValue1688,productUrl1688,loginId1688Vendor)values 
                               (@RecordID,@PRecordID,@ProductCode,@PPNumber,@OrderAmount,@Remark,@SoNo,@Price,@CurrencyCode,
                                @productID1688,@specId1688,@subject1688,@skuImageUrl1688,@attributeDisplayName1688,@attributeValue1688,@productUrl1688,@loginId1688Vendor)";
                                var _RecordID = System.Guid.NewGuid().ToString().Replace("-", "");
                                SqlParameter[] PameterDs = {
                                        new SqlParameter("@RecordID",_RecordID),
                                        new SqlParameter("@PRecordID",RecordID),
                                        new SqlParameter("@ProductCode",item["Productcode"].ToString()),
                                        new SqlParameter("@PPNumber",PONumber),
                                        new SqlParameter("@OrderAmount",item["Quantity"]),
                                        new SqlParameter("@Remark",item["Remark"].ToString()),
                                        new SqlParameter("@SoNo",item["SoNo"].ToString()),
                                        new SqlParameter("@Price",item["Price"].ToString()),
                                        new SqlParameter("@CurrencyCode",item["CurrencyCode"].ToString()),
                                        new SqlParameter("@productID1688",item["productID1688"].ToString()),
                                        new SqlParameter("@specId1688",item["specId1688"].ToString()),
                                        new SqlParameter("@subject1688",item["subject1688"].ToString()),
                                        new SqlParameter("@skuImageUrl1688",item["skuImageUrl1688"].ToString()),
                                        new SqlParameter("@attributeDisplayName1688",item["attributeDisplayName1688"].ToString()),
                                        new SqlParameter("@attributeValue1688",item["attributeValue1688"].ToString()),
                                        new SqlParameter("@productUrl1688",item["productUrl1688"].ToString()),
                                        new SqlParameter("@loginId1688Vendor",item["loginId1688Vendor"].ToString())
				                       };

                                TrackInfoList.Add(new TrackInfo()
                                {
                                    Paramters = PameterDs,
                                    ExcuteSql = sqlD
                                });
                            }
                        }
                    }

                    // Headers and details are written in one ExecuteSqlTran call, and a positive
                    // result counts as success; unlike OperationtBatchTurnPurchase there is no
                    // catch here, so exceptions reach the caller.
                    var res = UserDbHelperSQL.ExecuteSqlTran(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), TrackInfoList);
                    if (res > 0)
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
                return result;
            }
            else
            {
                // A null or empty table returns this failure without touching the database.
                result.IsSuccess = false;
                result.MessageData = "没有数据可转1688采购，请选择记录！";
                return result;
            }
        }
    }
}
