/*
 * Reads and writes refund adjustments for Amazon orders in the database whose connection string
 * comes from the caller's token, passed through DefaultFunction.ToDBConneactionDESDecrype on every
 * call. The read side checks whether an order's stored amount matches the sum of its items, and
 * reports how much of each item remains refundable after other valid adjustments. The write side
 * saves an adjustment header with its detail rows as one statement list, and on add also changes
 * the order's status and writes a remark. Callers that edit an existing adjustment pass its
 * RecordID so that its own amounts are left out of the totals.
 */
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using QUASATOR.Model.SaleManage;
using System.Web;
using System.Linq;
using System.Text.RegularExpressions;
using EntitySaveHelper = QUASATOR.DAL.EntitySaveHelper;

namespace QUASATOR.Business.SaleManage
{
    /// <summary>
    /// Every instance method depends on tokenResponse set by the constructor;
    /// GetCurrencySymboByCurrencyID is the only member that needs no instance.
    /// </summary>
    public class Amazon_OrderAdjustmentBusiness : BaseBussiness
    {
        /// <summary>
        /// The token's DBconnstr picks the database for every query this object runs, so an object
        /// built with one token cannot reach another token's data.
        /// </summary>
        public Amazon_OrderAdjustmentBusiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// Returns the first matching header row mapped onto Amazon_OrderAdjustment, or null when
        /// no row has this RecordID.
        /// </summary>
        public Amazon_OrderAdjustment GetModelByRecordID(string RecordID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Amazon_OrderAdjustment ");
            strSql.Append(" where RecordID=@RecordID");
            SqlParameter[] parameters = {
					new SqlParameter("@RecordID", RecordID)			  };

            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr),strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataTableEntityConvert<Amazon_OrderAdjustment>.FillModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// The batch returns three result sets in order: the order's stored OrderAmount, the summed
        /// item amounts, and the order's OrderItemIds. The method returns true only when the first
        /// two parse to equal decimals. IsNeedDelete is set to true in one case only and is
        /// otherwise left as the caller passed it.
        /// </summary>
        public bool CheckOrderIsCanRefund(string OrderID,ref bool IsNeedDelete)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@OrderID", OrderID)			  };
            StringBuilder sbSqlQuery = new StringBuilder();
            sbSqlQuery.Append(" select OrderAmount from Amazon_Orders where OrderId=@OrderID  \n");
            // For the three sales channels listed, the item sum includes the Tax, ShippingTax and
            // GiftWrapTax columns; for any other channel those columns are left out of the sum.
            sbSqlQuery.Append(@" declare @curMarketPlaceName varchar(50)
                             select @curMarketPlaceName=SalesChannel from Amazon_Orders where OrderId=@OrderID
                            if(@curMarketPlaceName='amazon.com' or @curMarketPlaceName='amazon.ca' or @curMarketPlaceName='amazon.com.mx') begin  ");
            sbSqlQuery.Append(" select sum(ISNULL(Price,0)+ISNULL(ShippingPrice,0) \n");
            sbSqlQuery.Append(" +ISNULL(Tax,0)+ISNULL(ShippingTax,0)+ISNULL(GiftWrapTax,0)  \n");
            sbSqlQuery.Append(" +ISNULL(GiftWrapPrice,0)+ISNULL(CODFee,0) \n");
            sbSqlQuery.Append(" -ISNULL(PromotionDiscount,0)-ISNULL(ShippingDiscount,0)-ISNULL(CODFeeDiscount,0)) \n");
            sbSqlQuery.Append(" from Amazon_OrderItems where OrderID=@OrderID \n");
            sbSqlQuery.Append("  end else begin  ");
            sbSqlQuery.Append(" select sum(ISNULL(Price,0)+ISNULL(ShippingPrice,0) \n");
            sbSqlQuery.Append(" +ISNULL(GiftWrapPrice,0)+ISNULL(CODFee,0) \n");
            sbSqlQuery.Append(" -ISNULL(PromotionDiscount,0)-ISNULL(ShippingDiscount,0)-ISNULL(CODFeeDiscount,0)) \n");
            sbSqlQuery.Append(" from Amazon_OrderItems where OrderID=@OrderID \n");
            sbSqlQuery.Append(" end \n"); 
            sbSqlQuery.Append(" select OrderItemId from Amazon_OrderItems where OrderID=@OrderID ");
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sbSqlQuery.ToString(), parameters);
            // If the order row or the item rows are missing, Rows[0] has no row and indexing
            // throws rather than returning false.
            string orderAmount = ds.Tables[0].Rows[0][0].ToString();
            string totalAmount = ds.Tables[1].Rows[0][0].ToString();
            // Only the first OrderItemId is tested. If it is not made up only of digits (for
            // example "A12"), the caller is told to delete and false is returned before any
            // amounts are compared.
            if(!Regex.IsMatch(ds.Tables[2].Rows[0][0].ToString().Trim(), @"^\d+$"))
            {
                IsNeedDelete = true;
                return false;
            }
            // A SUM over no matching rows, or a NULL column, turns into an empty string through
            // ToString and gives false. Decimal equality ignores scale, so 25.0 and 25.00 match;
            // for example, an OrderAmount of 25.00 against items 20.00 + 5.00 returns true.
            if (string.IsNullOrEmpty(orderAmount) || string.IsNullOrEmpty(totalAmount) || decimal.Parse(orderAmount) != decimal.Parse(totalAmount))
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        /// <summary>
        /// Returns two tables: the full Amazon_Orders row, and the totals of all valid adjustments
        /// for the order other than RecordID.
        /// </summary>
        public DataSet GetAmazonOrderByOrderID(string orderID,string RecordID)
        {
            // A null RecordID is replaced so the parameter carries a value; comparing against SQL
            // NULL with != would filter out every adjustment row.
            if (RecordID == null)
            {
                RecordID = "";
            }
            SqlParameter[] parameters = {
				new SqlParameter("@OrderID", SqlDbType.VarChar,22),new SqlParameter("@RecordID", SqlDbType.VarChar,36)			  };


            parameters[0].Value = orderID;
            parameters[1].Value = RecordID;
            StringBuilder sbSqlQuery = new StringBuilder();
            sbSqlQuery.Append(" select * from amazon_orders where orderid=@OrderID ");
            // baseRefundAmount leaves out return shipping and goodwill. For example, Amount 30,
            // ReturnShipping 5 and Goodwill 2 give a base of 23 and a refundAmount of 30. The
            // outer isnull makes both 0 when no adjustment matches.
            sbSqlQuery.Append(" select isnull(sum(Amount-ISNULL(ReturnShippingAmount,0)-ISNULL(GoodwillAmount,0)),0) baseRefundAmount,isnull(SUM(Amount),0) refundAmount ");
            sbSqlQuery.Append(" From  Amazon_OrderAdjustment where OrderID=@OrderID and IsValid='1' and RecordID!=@RecordID ");
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), sbSqlQuery.ToString(), parameters);

        }
        /// <summary>
        /// Returns one row per order item with three groups of columns: the item's own amounts
        /// (Principal, Shipping and so on), the sums already used by other valid adjustments (M
        /// columns), and what is left (L columns = own amount minus M amount).
        /// </summary>
        public DataTable GetLeftRefundByAdjustmentRecordIDOrOrderID(string OrderID,string RecordID)
        {
            if (RecordID == null)
            {
                RecordID = string.Empty;
            }
            var sbSqlQuery = new StringBuilder();
            // The two branches differ only in how Principal, Shipping and GiftWrap are derived.
            // For the three listed channels, Tax, ShippingTax and GiftWrapTax are not subtracted.
            // For any other channel they are subtracted from Price, ShippingPrice and
            // GiftWrapPrice.
            sbSqlQuery.Append(@" declare @curMarketPlaceName varchar(50)
                             select @curMarketPlaceName=SalesChannel from Amazon_Orders where OrderId=@OrderID
                            if(@curMarketPlaceName='amazon.com' or @curMarketPlaceName='amazon.ca' or @curMarketPlaceName='amazon.com.mx') begin  ");
            sbSqlQuery.Append(" select a.SellerID,F.MarketplaceName, \n");
            sbSqlQuery.Append(" b.Price,b.ShippingPrice,b.CODFee, \n");
            sbSqlQuery.Append(" b.OrderID,b.ASIN,b.OrderItemId,b.SellerSKU,b.Title,b.Currency,b.OrderedQuantity, \n");
            sbSqlQuery.Append(" b.Price-ISNULL(b.PromotionDiscount,0) Principal, \n");
            sbSqlQuery.Append(" b.ShippingPrice-isnull(b.ShippingDiscount,0) Shipping, \n");
            sbSqlQuery.Append(" b.Tax,b.ShippingTax,b.GiftWrapPrice GiftWrap,b.GiftWrapTax, \n");
            sbSqlQuery.Append(" b.CODFee-ISNULL(b.CODFeeDiscount,0) COD, \n");
            sbSqlQuery.Append("   \n");
            sbSqlQuery.Append("   \n");
            sbSqlQuery.Append("   \n");
            sbSqlQuery.Append(" ISNULL(c.MReturnShipping,0) MReturnShipping,ISNULL(c.MGoodwill,0) MGoodwill,ISNULL(c.MPrincipal,0) MPrincipal, \n");
            sbSqlQuery.Append(" ISNULL(c.MShipping,0) MShipping,ISNULL(c.MTax,0) MTax,ISNULL(c.MShippingTax,0) MShippingTax,ISNULL(c.MGiftWrap,0) MGiftWrap, \n");
            sbSqlQuery.Append(" ISNULL(c.MGiftWrapTax,0) MGiftWrapTax,ISNULL(c.MCOD,0) MCOD, \n");
            // Worked example for the first branch: Price 12, PromotionDiscount 2 and MPrincipal 3
            // give LPrincipal 12-2-3 = 7. With Tax 1, the other branch gives 12-2-1-3 = 6.
            sbSqlQuery.Append(" b.Price-ISNULL(b.PromotionDiscount,0)-ISNULL(c.MPrincipal,0) LPrincipal, \n");
            sbSqlQuery.Append(" b.ShippingPrice-ISNULL(b.ShippingDiscount,0)-ISNULL(c.MShipping,0) LShipping, \n");
            sbSqlQuery.Append(" b.Tax-ISNULL(c.MTax,0) LTax, \n");
            sbSqlQuery.Append(" b.ShippingTax-ISNULL(c.MShippingTax,0) LShippingTax, \n");
            sbSqlQuery.Append(" b.GiftWrapPrice-ISNULL(c.MGiftWrap,0) LGiftWrap, \n");
            sbSqlQuery.Append(" b.GiftWrapTax-ISNULL(c.MGiftWrapTax,0) LGiftWrapTax, \n");
            sbSqlQuery.Append(" b.CODFee-isnull(b.CODFeeDiscount,0)-ISNULL(c.MCOD,0) LCOD \n");
            sbSqlQuery.Append(" from Amazon_Orders as a inner join Amazon_OrderItems as b on a.OrderId=b.OrderId \n");
            sbSqlQuery.Append(" left join \n");
            sbSqlQuery.Append(" ( \n");
            // Adds up the detail rows of every valid adjustment for this order except RecordID,
            // grouped per item code, so the adjustment being edited does not count against its own
            // limit.
            sbSqlQuery.Append(" select a.OrderID,b.AmazonOrderItemCode,SUM(b.ReturnShipping) MReturnShipping,SUM(b.Goodwill) MGoodwill, \n");
            sbSqlQuery.Append(" SUM(b.Principal) MPrincipal,SUM(b.Shipping) MShipping,SUM(b.Tax) MTax,SUM(b.ShippingTax) MShippingTax, \n");
            sbSqlQuery.Append(" SUM(b.GiftWrap) MGiftWrap, SUM(b.GiftWrapTax) MGiftWrapTax, SUM(b.COD) MCOD \n");
            sbSqlQuery.Append(" From Amazon_OrderAdjustment a inner join Amazon_OrderAdjustmentDetail b on a.RecordID=b.PRecordID \n");
            sbSqlQuery.Append(" where a.IsValid='1' and a.OrderID=@OrderID and a.RecordID!=@RecordID \n");
            sbSqlQuery.Append(" group by a.OrderID,b.AmazonOrderItemCode \n");
            // The left join keeps items that have no earlier adjustment; their M columns become 0
            // through ISNULL, so their L columns equal the item's own amounts.
            sbSqlQuery.Append(" ) c on b.OrderID=c.OrderID and b.OrderItemId=c.AmazonOrderItemCode \n");
            // MarketplaceName comes from the seller's account and is NULL when no Amazon_Account
            // row has the order's SellerID.
            sbSqlQuery.Append(" left join Amazon_Account F on a.SellerID=F.SellerID ");
            sbSqlQuery.Append(" where a.OrderId=@OrderID \n");
            sbSqlQuery.Append("   \n");
            sbSqlQuery.Append("   \n");
            sbSqlQuery.Append("  end else begin  ");
            sbSqlQuery.Append(" select a.SellerID,F.MarketplaceName, \n");
            sbSqlQuery.Append(" b.Price,b.ShippingPrice,b.CODFee, \n");
            sbSqlQuery.Append(" b.OrderID,b.ASIN,b.OrderItemId,b.SellerSKU,b.Title,b.Currency,b.OrderedQuantity, \n");
            sbSqlQuery.Append(" b.Price-ISNULL(b.PromotionDiscount,0)-ISNULL(b.Tax,0) Principal, \n");
            sbSqlQuery.Append(" b.ShippingPrice-isnull(b.ShippingDiscount,0)-ISNULL(b.ShippingTax,0) Shipping, \n");
            sbSqlQuery.Append(" b.Tax,b.ShippingTax,b.GiftWrapPrice-ISNULL(b.GiftWrapTax,0) GiftWrap,b.GiftWrapTax, \n");
            sbSqlQuery.Append(" b.CODFee-ISNULL(b.CODFeeDiscount,0) COD, \n");
            sbSqlQuery.Append("   \n");
            sbSqlQuery.Append("   \n");
            sbSqlQuery.Append("   \n");
            sbSqlQuery.Append(" ISNULL(c.MReturnShipping,0) MReturnShipping,ISNULL(c.MGoodwill,0) MGoodwill,ISNULL(c.MPrincipal,0) MPrincipal, \n");
            sbSqlQuery.Append(" ISNULL(c.MShipping,0) MShipping,ISNULL(c.MTax,0) MTax,ISNULL(c.MShippingTax,0) MShippingTax,ISNULL(c.MGiftWrap,0) MGiftWrap, \n");
            sbSqlQuery.Append(" ISNULL(c.MGiftWrapTax,0) MGiftWrapTax,ISNULL(c.MCOD,0) MCOD, \n");
            sbSqlQuery.Append(" b.Price-ISNULL(b.PromotionDiscount,0)-ISNULL(b.Tax,0)-ISNULL(c.MPrincipal,0) LPrincipal, \n");
            sbSqlQuery.Append(" b.ShippingPrice-ISNULL(b.ShippingDiscount,0)-ISNULL(b.ShippingTax,0)-ISNULL(c.MShipping,0) LShipping, \n");
            sbSqlQuery.Append(" b.Tax-ISNULL(c.MTax,0) LTax, \n");
            sbSqlQuery.Append(" b.ShippingTax-ISNULL(c.MShippingTax,0) LShippingTax, \n");
            sbSqlQuery.Append(" b.GiftWrapPrice-ISNULL(b.GiftWrapTax,0)-ISNULL(c.MGiftWrap,0) LGiftWrap, \n");
            sbSqlQuery.Append(" b.GiftWrapTax-ISNULL(c.MGiftWrapTax,0) LGiftWrapTax, \n");
            sbSqlQuery.Append(" b.CODFee-isnull(b.CODFeeDiscount,0)-ISNULL(c.MCOD,0) LCOD \n");
            sbSqlQuery.Append(" from Amazon_Orders as a inner join Amazon_OrderItems as b on a.OrderId=b.OrderId \n");
            sbSqlQuery.Append(" left join \n");
            sbSqlQuery.Append(" ( \n");
            sbSqlQuery.Append(" select a.OrderID,b.AmazonOrderItemCode,SUM(b.ReturnShipping) MReturnShipping,SUM(b.Goodwill) MGoodwill, \n");
            sbSqlQuery.Append(" SUM(b.Principal) MPrincipal,SUM(b.Shipping) MShipping,SUM(b.Tax) MTax,SUM(b.ShippingTax) MShippingTax, \n");
            sbSqlQuery.Append(" SUM(b.GiftWrap) MGiftWrap, SUM(b.GiftWrapTax) MGiftWrapTax, SUM(b.COD) MCOD \n");
            sbSqlQuery.Append(" From Amazon_OrderAdjustment a inner join Amazon_OrderAdjustmentDetail b on a.RecordID=b.PRecordID \n");
            sbSqlQuery.Append(" where a.IsValid='1' and a.OrderID=@OrderID and a.RecordID!=@RecordID \n");
            sbSqlQuery.Append(" group by a.OrderID,b.AmazonOrderItemCode \n");
            sbSqlQuery.Append(" ) c on b.OrderID=c.OrderID and b.OrderItemId=c.AmazonOrderItemCode \n");
            sbSqlQuery.Append(" left join Amazon_Account F on a.SellerID=F.SellerID ");
            sbSqlQuery.Append(" where a.OrderId=@OrderID \n");
            sbSqlQuery.Append("   \n");
            sbSqlQuery.Append("   \n");
            sbSqlQuery.Append(" end \n");
            SqlParameter[] parameters = {
					new SqlParameter("@OrderID", OrderID),
					new SqlParameter("@RecordID", RecordID)			  };
            // The batch returns a result set from only one branch, so Tables[0] holds the item
            // rows for whichever branch ran.
            return UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr),sbSqlQuery.ToString(), parameters).Tables[0];
		}
        /// <summary>
        /// The code is trimmed and upper-cased before matching, so " usd" gives "$". Several codes
        /// share "$", and RMB and JPY share "￥". Unknown codes give an empty string, and a null
        /// argument throws on ToUpper.
        /// </summary>
        public static string GetCurrencySymboByCurrencyID(string currencyID)
        {
            string strCurrency = string.Empty;
            switch (currencyID.ToUpper().Trim())
            {
                case "USD":
                    strCurrency = "$";
                    break;
                case "RMB":
                    strCurrency = "￥";
                    break;
                case "GBP":
                    strCurrency = "£";
                    break;
                case "CDN":
                case "CAD":
                    strCurrency = "$";
                    break;
                case "EUR":
                    strCurrency = "€";
                    break;
                case "JPY":
                    strCurrency = "￥";
                    break;
                case "AUD":
                    strCurrency = "$";
                    break;
                case "AED":
                    strCurrency = "AED";
                    break;
                case "MXN":
                    strCurrency = "$";
                    break;
                case "INR":
                    strCurrency = "₹";
                    break;
                case "SEK":
                    strCurrency = "Kr";
                    break;
                case "SAR":
                    strCurrency = "ريال";
                    break;
                case "PLN":
                    strCurrency = "zł";
                    break;
                default:
                    strCurrency = "";
                    break;
            }
            return strCurrency;
        }

        /// <summary>
        /// 保存Amazon退款申请
        /// </summary>
        /// <param name="adjustment"></param>
        /// <param name="listDtl"></param>
        public void AmazonOrderAdjustmentAdd(Amazon_OrderAdjustment adjustment,List<Amazon_OrderAdjustmentDetail> listDtl)
        {
            // The header insert is placed first, followed by one insert per detail row, all in a
            // single list.
            List<ExcuteData> ltSqls = new List<ExcuteData>();
            ltSqls.Add(EntitySaveHelper.CombinationSqlData<Amazon_OrderAdjustment>.GenarateInsertSql(adjustment));
            if (listDtl != null && listDtl.Count > 0)
            {
                foreach(Amazon_OrderAdjustmentDetail item in listDtl)
                    ltSqls.Add(EntitySaveHelper.CombinationSqlData<Amazon_OrderAdjustmentDetail>.GenarateInsertSql(item));
            }
            // With a null or empty detail list nothing runs: no header is written and no status
            // log is added.
            if (listDtl != null && listDtl.Count > 0)
            {
                // All the inserts are handed to ExecuteSqlTrans together in one call.
                ExcuteData.ExecuteSqlTrans(ltSqls, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                // The status change runs as a separate call after the inserts, with the fixed
                // status "Pending Refund".
                AddAmazonRefundTaskLog(adjustment, "Pending Refund");
            }
        }
        /// <summary>
        /// Replaces an adjustment's content: the header is updated, every existing detail row for
        /// its RecordID is deleted, and the given details are inserted again.
        /// </summary>
        public void AmazonOrderAdjustmentModify(Amazon_OrderAdjustment adjustment, List<Amazon_OrderAdjustmentDetail> listDtl)
        {
            List<ExcuteData> ltSqls = new List<ExcuteData>();
            ltSqls.Add(EntitySaveHelper.CombinationSqlData<Amazon_OrderAdjustment>.GenarateUpdateSql(adjustment));
            
            StringBuilder strSql = new StringBuilder();
            // The delete is placed before the inserts so that the newly added detail rows are not
            // removed by it.
            strSql.Append(" delete from Amazon_OrderAdjustmentDetail where PRecordID=@RecordID ");
            SqlParameter[] parameters = {
					new SqlParameter("@RecordID", adjustment.RecordID)};
            ltSqls.Add(new ExcuteData(strSql.ToString(), parameters));
            if(listDtl!=null && listDtl.Count>0)
            {
                foreach (Amazon_OrderAdjustmentDetail item in listDtl)
                    ltSqls.Add(EntitySaveHelper.CombinationSqlData<Amazon_OrderAdjustmentDetail>.GenarateInsertSql(item));
            }
            // With a null or empty list nothing executes, including the header update, so the
            // existing details are never deleted without replacements.
            if (listDtl != null && listDtl.Count > 0)
            {
                ExcuteData.ExecuteSqlTrans(ltSqls, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            }
        }
        /// <summary>
        /// Runs four statements in one batch that share one parameter set: it sets the status on
        /// Sa_Order and on Amazon_Orders, deletes the Sa_OutDtl rows whose SourceID is the order,
        /// and inserts an Order_Remark row. Both updates and the remark use refundTask.AddUser as
        /// the user.
        /// </summary>
        public void AddAmazonRefundTaskLog(Amazon_OrderAdjustment refundTask, string status)
        {
            List<ExcuteData> ltSqls = new List<ExcuteData>();
            string strSqlQuery = "update Sa_Order set order_Status=@order_Status,updateUserID=@updateUserID,updateTime=getdate() where order_id=@order_id;";
            strSqlQuery = strSqlQuery + " update Amazon_Orders set OrderStatus=@order_Status,Updater=@updateUserID,updateTime=getdate() where OrderID=@order_id ";
            strSqlQuery = strSqlQuery + " delete from Sa_OutDtl where SourceID=@order_id \n";
            // The remark text combines the refund type, the amount and the memo; a null memo or
            // type concatenates as nothing.
            string sbRemark = "申请退款  type：" + refundTask.RefundedType + "，amount：" + refundTask.Amount.ToString() + "，memo：" + refundTask.Memo + " ";
            strSqlQuery = strSqlQuery + " insert into Order_Remark(order_id,Remark,AddUser,AddTime) values(@order_id,@Remark,@AddUser,GetDate())";
            SqlParameter[] parameters = {
					new SqlParameter("@order_Status", status),              
                    new SqlParameter("@updateUserID", refundTask.AddUser),
                    new SqlParameter("@order_id",refundTask.OrderID),
                    new SqlParameter("@Remark",sbRemark),
                    new SqlParameter("@AddUser",refundTask.AddUser)
                };
            ltSqls.Add(new ExcuteData(strSqlQuery.ToString(), parameters));

            try
            {
                // The whole batch is one list entry, so all four statements go to ExecuteSqls in a
                // single call.
                ExcuteData.ExecuteSqls(ltSqls, DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            }
            catch (Exception ex)
            {
                // Any failure from the batch is passed on to the caller unchanged in type; nothing
                // is logged or retried here.
                throw ex;
            }
        }

        /// <summary>
        /// 根据PRecordID和OrderItemID获取Amazon_OrderAdjustmentDetail
        /// </summary>
        /// <param name="PRecordID"></param>
        /// <param name="AmazonOrderItemCode"></param>
        /// <returns></returns>
        public  Amazon_OrderAdjustmentDetail GetModelByPRecordIDAndOrderItemID(string PRecordID,string OrderID,string AmazonOrderItemCode)
        {
            // The lookup matches all three keys, the parent RecordID, the order and the item code,
            // and returns at most one detail row.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Amazon_OrderAdjustmentDetail ");
            strSql.Append(" where  PRecordID=@PRecordID and OrderID=@OrderID and AmazonOrderItemCode=@AmazonOrderItemCode ");
            // The parameters are typed with fixed sizes, so values are sent as Char(32) and
            // VarChar(50) rather than with inferred types.
            SqlParameter[] parameters = {
					new SqlParameter("@PRecordID", SqlDbType.Char,32),
                    new SqlParameter("@OrderID", SqlDbType.VarChar,50),
                    new SqlParameter("@AmazonOrderItemCode", SqlDbType.VarChar,50)};
            parameters[0].Value = PRecordID;
            parameters[1].Value = OrderID;
            parameters[2].Value = AmazonOrderItemCode;
            Amazon_OrderAdjustmentDetail model = new Amazon_OrderAdjustmentDetail();
            DataSet ds = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
            // Returns the mapped detail row, or null when no row matches all three keys.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataTableEntityConvert<Amazon_OrderAdjustmentDetail>.FillModel(ds.Tables[0].Rows[0]);
            }
            else
            {
                return null;
            }
        }
    }
}
