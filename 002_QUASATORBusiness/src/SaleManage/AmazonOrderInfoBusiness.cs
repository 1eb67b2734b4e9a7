/*
 * Builds the detail view for one Amazon order and reads and writes the notes kept against orders.
 * GetAmazonOrderInfo runs the main flow. It gets six result sets in one batch from GetOrderIdData,
 * then calls IsEmailAdBlackList, GetEmailOrderIdData, GetAamzonReview, GetDetail,
 * GetSmallImageUrlBySellerIDAndSKU and GetCodeNoteItem to fill the rest of a
 * GetAmazonOrderInfoResponse. GetOrderNotes reads notes through GetOrderNotesByOrderID, and
 * AddNote inserts them using the same column-to-field pairing. Every query uses the connection
 * string taken from the token given to the constructor, so that token must be set before any other
 * call.
 */
using QUASATOR.Model.SaleManage.Response;
using System;
using System.Data;
using System.Collections.Generic;
using QUASATOR.Common;
using QUASATOR.Model.Response;
using QUASATOR.Model.SaleManage;
using System.Text;
using System.Data.SqlClient;
using QUASATOR.DAL;

namespace QUASATOR.Business.SaleManage
{
    /// <summary>
    /// 订单信息
    /// </summary>
    public class AmazonOrderInfoBusiness : BaseBussiness
    {
        /// <summary>
        /// Stores the token in the inherited tokenResponse field. Each query below passes its
        /// DBconnstr through ToDBConneactionDESDecrype to get a connection string, and
        /// GetAmazonOrderInfo also reads its authPrivilege list, so the token must carry both.
        /// </summary>
        public AmazonOrderInfoBusiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// 获取指定订单的相关数据集（单据查询功能）
        /// </summary>
        /// <param name="OrderID"></param>
        /// <returns></returns>
        public DataSet GetOrderIdData(string OrderID)
        {
            // The parameter is typed VarChar with size 22, so SqlClient sends at most the first 22
            // characters of the ID.
            SqlParameter[] paras = new SqlParameter[]{
				new SqlParameter("@OrderID", SqlDbType.VarChar,22)
			};
            paras[0].Value = OrderID;
            // The six statements run as one batch and come back as six tables in this order.
            // GetAmazonOrderInfo reads them by index 0 to 5, so adding, removing or reordering a
            // statement shifts every index there. The trailing "\n" keeps the concatenated
            // statements apart.
            string strSql = "select  * from dbo.Amazon_Orders where OrderID=@OrderID \n";
            // Tracking rows must match the Sa_Order row on both order ID and carrier against
            // TransportationMode, so a number stored under another mode than the order's carrier
            // is not returned.
            strSql += "select  * from TrackingNumber inner join Sa_Order on Sa_Order .Carrier =TrackingNumber.TransportationMode and Sa_Order.order_id =TrackingNumber.Order_ID where Sa_Order.Order_ID=@OrderID \n";
            // distinct collapses repeated shipment lines that share carrier, number and dates, and
            // the rows come back oldest shipment first.
            strSql += "select distinct amazonorderid,carrier,trackingnumber,shipmentdate,estimatedarrivaldate From Amazon_FBAFulfilledShipments where amazonorderid=@OrderID order by shipmentdate \n";
            // Lists the orders of type MCF whose CopyOrderID points at this order.
            strSql += "select * from Sa_Order where CopyOrderID=@OrderID  and order_type ='MCF' \n";
            // An aggregate with no GROUP BY always yields exactly one row, and isnull turns an
            // empty sum into 0, so this table is never empty. Only rows with IsValid='1' count. As
            // an example, Amount 30, ReturnShippingAmount 5 and GoodwillAmount 2 give a
            // baseRefundAmount of 23 against a refundAmount of 30.
            strSql += "select isnull(sum(Amount-ISNULL(ReturnShippingAmount, 0) - ISNULL(GoodwillAmount, 0)),0) baseRefundAmount,isnull(SUM(Amount), 0) refundAmount From  Amazon_OrderAdjustment where OrderID=@OrderID and IsValid='1'  \n";   //已退款总金额
            // Feedback comes back newest update first, so Rows[0] in the caller is the latest.
            strSql += "select * from Amazon_FeedBack where OrderId=@OrderID order by LastUpdateTime desc";
            return UserDbHelperSQL.Query(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), paras);
        }

        /// <summary>
        /// 订单管理-订单信息
        /// </summary>
        /// <param name="orderId"></param>
        /// <returns></returns>
        public GetAmazonOrderInfoResponse GetAmazonOrderInfo(string orderId,string reviewid)
        {
            // When no Amazon_Orders row exists, only OrderID is filled, and every other field of
            // the response keeps its default.
            GetAmazonOrderInfoResponse getAmazonOrderInfoResponse = new GetAmazonOrderInfoResponse();

            DataSet dataSet = this.GetOrderIdData(orderId);
            DataTable dtOrders = dataSet.Tables[0];
            DataTable dtTrackNumber = dataSet.Tables[1];
            DataTable dtTrack = dataSet.Tables[2];
            DataTable dtMcfOrder = dataSet.Tables[3];
            DataTable dtOrderAdjustment = dataSet.Tables[4];
            DataTable dtOrderFeedBack = dataSet.Tables[5];


            getAmazonOrderInfoResponse.OrderID = orderId;
            if (dtOrders.Rows.Count > 0)
            {

                // PurchaseDate must hold a value, because a null column becomes "" and
                // Convert.ToDateTime throws on it; EstimatedArrivalDate, by contrast, is guarded
                // just below.
                getAmazonOrderInfoResponse.PurchaseDate = Convert.ToDateTime(dtOrders.Rows[0]["PurchaseDate"].ToString());
                getAmazonOrderInfoResponse.BillingCountry = dtOrders.Rows[0]["ShippingCountryCode"].ToString();//国家 
                getAmazonOrderInfoResponse.Buyer = dtOrders.Rows[0]["BuyerName"].ToString();//买家
                if (!string.IsNullOrEmpty(dtOrders.Rows[0]["EstimatedArrivalDate"].ToString()))
                    getAmazonOrderInfoResponse.EstimatedArrivalDate = Convert.ToDateTime(dtOrders.Rows[0]["EstimatedArrivalDate"].ToString());
                //发货方式

                if (dtOrders.Rows[0]["FulfillmentChannel"].ToString().Trim().ToUpper() == "AFN")
                {
                    // AFN maps to FBA and MFN to FBM after trimming and upper-casing. For AFN, the
                    // Buyer set above is overwritten with an empty string.
                    getAmazonOrderInfoResponse.Buyer = "";//FBA订单买家为空
                    getAmazonOrderInfoResponse.FulfillmentChannel = "FBA";
                }
                else if (dtOrders.Rows[0]["FulfillmentChannel"].ToString().Trim().ToUpper() == "MFN")
                {
                    getAmazonOrderInfoResponse.FulfillmentChannel = "FBM";
                }
                else
                {
                    // Any other channel value is copied as stored, with no trimming or case
                    // change, and it then falls to the default branch of the privilege switch
                    // below.
                    getAmazonOrderInfoResponse.FulfillmentChannel = dtOrders.Rows[0]["FulfillmentChannel"].ToString();
                }
                getAmazonOrderInfoResponse.OrderStatus = dtOrders.Rows[0]["OrderStatus"].ToString();//订单状态            

                //跟踪单号

                List<Trackings> trackings = new List<Trackings>();
                // Rows from the TrackingNumber table take precedence, and the fallbacks below run
                // only when that table gave nothing.
                if (dtTrackNumber.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtTrackNumber.Rows)
                    {
                        Trackings tm = new Trackings()
                        {
                            Carrier = dr["Carrier"].ToString(),
                            Shipping_date = dr["Shipping_date"].ToString(),
                            Tracking_number = dr["Tracking_number"].ToString()
                        };
                        trackings.Add(tm);
                    }
                }

                if (trackings.Count == 0)
                {
                    // The order row's own carrier and tracking number are added only when its
                    // ShipmentDate is not blank.
                    if (dtOrders.Rows[0]["ShipmentDate"].ToString().Trim() != "" && dtOrders.Rows[0]["ShipmentDate"].ToString().Trim() != "")
                    {
                        Trackings tc = new Trackings()
                        {
                            Carrier = dtOrders.Rows[0]["Carrier"].ToString(),
                            Shipping_date = dtOrders.Rows[0]["ShipmentDate"].ToString(),
                            Tracking_number = dtOrders.Rows[0]["TrackingNumber"].ToString()
                        };
                        trackings.Add(tc);
                    }

                    // Keeps the FBA shipment rows whose tracking number differs from the order
                    // row's, so a number added just above is not listed twice, and sorts them by
                    // shipment date. These rows are added even when the order row had no
                    // ShipmentDate.
                    DataRow[] row = dtTrack.Select(" trackingnumber<>'" + dtOrders.Rows[0]["TrackingNumber"].ToString().Trim() + "' ", "shipmentdate asc");
                    if (row != null && row.Length > 0)
                    {
                        foreach (DataRow dr in row)
                        {
                            Trackings tm = new Trackings()
                            {
                                Carrier = dr["carrier"].ToString(),
                                Shipping_date = dr["shipmentdate"].ToString(),
                                Tracking_number = dr["trackingnumber"].ToString()
                            };
                            trackings.Add(tm);
                        }
                    }

                }

                getAmazonOrderInfoResponse.Trackings = trackings;


                getAmazonOrderInfoResponse.SalesChannel = dtOrders.Rows[0]["SalesChannel"].ToString();
                // Once the order row exists, MCFOrderID is at least an empty list, so it can be
                // enumerated without a null check.
                getAmazonOrderInfoResponse.MCFOrderID = new List<string>();
                if (dtMcfOrder != null && dtMcfOrder.Rows.Count > 0)
                {

                    foreach (DataRow dr in dtMcfOrder.Rows)
                    {
                        getAmazonOrderInfoResponse.MCFOrderID.Add(dr["order_id"].ToString().Trim());
                    }

                }
                getAmazonOrderInfoResponse.Total = dtOrders.Rows[0]["OrderAmount"].ToString();
                getAmazonOrderInfoResponse.OrderCurrency = dtOrders.Rows[0]["OrderCurrency"].ToString();
                // Rows[0] is present because the refund query always returns one row. This takes
                // the gross refundAmount, not baseRefundAmount.
                getAmazonOrderInfoResponse.hadRefundAmount = dtOrderAdjustment.Rows[0]["refundAmount"].ToString(); //已退款金额;
                                                                                                                   //订单收货地址
                getAmazonOrderInfoResponse.ShippingService = dtOrders.Rows[0]["ShipServiceLevel"].ToString();
                getAmazonOrderInfoResponse.ShippingName = dtOrders.Rows[0]["ShippingName"].ToString();
                getAmazonOrderInfoResponse.ShippingStreet1 = dtOrders.Rows[0]["ShippingStreet1"].ToString();
                getAmazonOrderInfoResponse.ShippingStreet2 = dtOrders.Rows[0]["ShippingStreet2"].ToString();
                getAmazonOrderInfoResponse.ShippingStreet3 = dtOrders.Rows[0]["ShippingStreet3"].ToString();
                getAmazonOrderInfoResponse.ShippingCity = dtOrders.Rows[0]["ShippingCity"].ToString();
                getAmazonOrderInfoResponse.ShippingState = dtOrders.Rows[0]["ShippingState"].ToString();
                getAmazonOrderInfoResponse.ShippingPostalCode = dtOrders.Rows[0]["ShippingPostalCode"].ToString();
                getAmazonOrderInfoResponse.ShippingCountryCode = dtOrders.Rows[0]["ShippingCountryCode"].ToString();
                getAmazonOrderInfoResponse.ShippingPhone = dtOrders.Rows[0]["ShippingPhone"].ToString();
                getAmazonOrderInfoResponse.Email = dtOrders.Rows[0]["BuyerEmail"].ToString();

                //权限
                bool authorityShow = false;
                //收件人邮编权限
                switch (getAmazonOrderInfoResponse.FulfillmentChannel)
                {
                    // FBA orders check one privilege code, and FBM and every other channel share a
                    // second code. The single result sets both ShowAddress and ShowBuyer.
                    case "FBA":
                        authorityShow = tokenResponse.authPrivilege.Contains("401102");
                        break;
                    case "FBM":
                        authorityShow = tokenResponse.authPrivilege.Contains("401002");
                        break;
                    default:
                        authorityShow = tokenResponse.authPrivilege.Contains("401002");
                        break;
                }
                getAmazonOrderInfoResponse.ShowAddress = getAmazonOrderInfoResponse.ShowBuyer = authorityShow;
                // The blacklist check uses the trimmed buyer email, and an empty email is still
                // queried.
                getAmazonOrderInfoResponse.IsAlreadyUnsubscribe = IsEmailAdBlackList(dtOrders.Rows[0]["BuyerEmail"].ToString().Trim());

                // Counts every Amazon_Orders row with the same buyer email, this order included,
                // so a one-time buyer gives 1. An empty email returns an empty table and a count
                // of 0.
                getAmazonOrderInfoResponse.OrderCount = this.GetEmailOrderIdData(dtOrders.Rows[0]["BuyerEmail"].ToString().Trim()).Rows.Count;//此订单相同买家下单数

                //差评        
                if (dtOrderFeedBack.Rows.Count > 0)
                {
                    // Only the newest feedback row is read. IsValid "0" marks the feedback as
                    // removed and leaves rating, date and comments unset.
                    if (dtOrderFeedBack.Rows[0]["IsValid"].ToString().Trim() == "0")//该订单差评已删除
                        getAmazonOrderInfoResponse.ShowFeedbackRemove = true;
                    else
                    {
                        getAmazonOrderInfoResponse.FeedbackRating = dtOrderFeedBack.Rows[0]["Rating"].ToString();
                        getAmazonOrderInfoResponse.FeedbackDate = dtOrderFeedBack.Rows[0]["Date"].ToString();
                        getAmazonOrderInfoResponse.FeedbackComments = dtOrderFeedBack.Rows[0]["Comments"].ToString();
                    }

                }

                //买家评论评分
                getAmazonOrderInfoResponse.Reviews = new List<Review>();
                // Reviews are fetched only when a review ID is given, so from here GetAamzonReview
                // always filters by that ID.
                if (!string.IsNullOrEmpty(reviewid))
                {                  
                    DataTable dt = GetAamzonReview(orderId, reviewid);
                    if (dt != null && dt.Rows.Count > 0)
                    {                       
                        foreach (DataRow dr in dt.Rows)
                        {
                            Review review = new Review();
                            review.Star = dr["Star"].ToString().Trim();
                            review.Title =dr["Title"].ToString();
                            review.SalesChannel = dr["SalesChannel"].ToString().Trim();
                            review.ReviewID = dr["ReviewID"].ToString();
                            review.Url = "http://www." + dr["SalesChannel"].ToString().Trim() + "/product-reviews/" + dr["ReviewID"].ToString() + "/";                            
                            getAmazonOrderInfoResponse.Reviews.Add(review);
                        }
                    }
                }

                //订单SKU信息
                getAmazonOrderInfoResponse.Skus = new List<Sku>();
                getAmazonOrderInfoResponse.OrderDtls = new List<OrderItems>();
                DataTable dtDetail = GetDetail(orderId);
                if (dtDetail.Rows.Count > 0)
                {
                    foreach (DataRow dr in dtDetail.Rows)
                    {
                        OrderItems detailModel = new OrderItems();
                        //商品图片
                        detailModel.SKUImageUrl = GetSmallImageUrlBySellerIDAndSKU(dr["SellerID"].ToString(), dr["SellerSKU"].ToString());
                        detailModel.Asin = dr["asin"].ToString();
                        // Built the same way as the ASINURL column that GetDetail already returns,
                        // but with the ASIN trimmed.
                        detailModel.AsinUrl = "http://www." + dr["SalesChannel"].ToString().Trim() + "/gp/product/" + dr["asin"].ToString().Trim();
                        detailModel.SKU = dr["SellerSKU"].ToString().Trim();
                        detailModel.Title = dr["Title"].ToString().Trim();
                        detailModel.OrderItemId = dr["OrderItemId"].ToString().Trim();
                        detailModel.OrderStatus = dr["OrderStatus"].ToString().Trim();
                        // int.Parse throws on an empty or null quantity, so both quantity columns
                        // must always hold numbers.
                        detailModel.OrderedQuantity = int.Parse(dr["OrderedQuantity"].ToString().Trim());
                        detailModel.ShippedQuantity = int.Parse(dr["ShippedQuantity"].ToString().Trim());

                        detailModel.ProductCName = dr["ProductCName"].ToString().Trim();
                        // Adds one Sku entry per item row, with name and value both set to the
                        // SKU, so two items sharing a SKU give two entries.
                        getAmazonOrderInfoResponse.Skus.Add(new Sku
                        {
                            name = detailModel.SKU,
                            value = detailModel.SKU
                        });
                        if (!string.IsNullOrEmpty(dr["quantity"].ToString().Trim()))
                        {
                            int.Parse(dr["quantity"].ToString());//明细数量
                        }
                        //金额
                        decimal itemprice = string.IsNullOrEmpty(dr["itemprice"].ToString().Trim()) ? 0 : decimal.Parse(dr["itemprice"].ToString());
                        decimal shippingprice = string.IsNullOrEmpty(dr["shippingprice"].ToString().Trim()) ? 0 : decimal.Parse(dr["shippingprice"].ToString());
                        decimal giftwrapprice = string.IsNullOrEmpty(dr["giftwrapprice"].ToString().Trim()) ? 0 : decimal.Parse(dr["giftwrapprice"].ToString());
                        decimal itemtax = string.IsNullOrEmpty(dr["itemtax"].ToString().Trim()) ? 0 : decimal.Parse(dr["itemtax"].ToString());
                        decimal shippingtax = string.IsNullOrEmpty(dr["shippingtax"].ToString().Trim()) ? 0 : decimal.Parse(dr["shippingtax"].ToString());
                        decimal giftwraptax = string.IsNullOrEmpty(dr["giftwraptax"].ToString().Trim()) ? 0 : decimal.Parse(dr["giftwraptax"].ToString());
                        decimal itempromotiondiscount = string.IsNullOrEmpty(dr["itempromotiondiscount"].ToString().Trim()) ? 0 : decimal.Parse(dr["itempromotiondiscount"].ToString());
                        decimal shippromotiondiscount = string.IsNullOrEmpty(dr["shippromotiondiscount"].ToString().Trim()) ? 0 : decimal.Parse(dr["shippromotiondiscount"].ToString());
                        // When itemprice is empty, no Price, CurrencySymbol or totals are set for
                        // the item, although the item is still added below.
                        if (!string.IsNullOrEmpty(dr["itemprice"].ToString()))
                        {

                            // Unit price is the line item price divided by the report quantity,
                            // e.g. 29.97 / 3 = 9.99. This runs whenever itemprice is non-empty, so
                            // an empty quantity makes int.Parse throw; a zero quantity gives a
                            // price of 0.00.
                            int reportQuantity = int.Parse(dr["quantity"].ToString().Trim());
                            detailModel.Price = (reportQuantity == 0 ? 0 : itemprice / reportQuantity).ToString("0.00");

                            // The symbol is looked up from the report's currency code through
                            // Amazon_OrderAdjustmentBusiness.
                            detailModel.CurrencySymbol = Amazon_OrderAdjustmentBusiness.GetCurrencySymboByCurrencyID(dr["currency"].ToString());
                            // USD lines fold all three taxes into Tax and into Total, while other
                            // currencies keep each tax in its own field and leave tax out of
                            // Total. Take itemprice 20, shipping 5, gift wrap 0, taxes 2 and 0.5,
                            // and promotions 3: USD Total = 20+5+0+2.5-3 = 24.5, and any other
                            // currency gives 22.
                            if (dr["currency"].ToString().Trim().ToUpper() == "USD")
                            {
                                detailModel.MerchandiseSubtotal = itemprice;
                                detailModel.TheTotalAmountOfFreight = shippingprice;
                                detailModel.GiftPackingFee = giftwrapprice;
                                detailModel.Tax = itemtax + shippingtax + giftwraptax;
                                detailModel.SalesPromotion = itempromotiondiscount + shippromotiondiscount;
                                detailModel.Total = itemprice + shippingprice + giftwrapprice + (itemtax + shippingtax + giftwraptax) - (itempromotiondiscount + shippromotiondiscount);
                            }
                            else
                            {
                                detailModel.MerchandiseSubtotal = itemprice;
                                detailModel.MerchandiseSubtotalTax = itemtax;
                                detailModel.TheTotalAmountOfFreight = shippingprice;
                                detailModel.TheTotalAmountOfFreightTax = shippingtax;
                                detailModel.GiftPackingFee = giftwrapprice;
                                detailModel.GiftPackingFeeTax = giftwraptax;
                                detailModel.SalesPromotion = itempromotiondiscount + shippromotiondiscount;
                                detailModel.Total = itemprice + shippingprice + giftwrapprice - (itempromotiondiscount + shippromotiondiscount);
                            }
                        }

                        getAmazonOrderInfoResponse.OrderDtls.Add(detailModel);
                    }
                }


                //报送类型
                DataTable dtProblemType = GetCodeNoteItem();
                // Problem types come back in GetCodeNoteItem's order, valid items with the highest
                // id first.
                List<string> ProblemTypes = new List<string>();
                foreach (DataRow dr in dtProblemType.Rows)
                {
                    ProblemTypes.Add(dr["problem_type"].ToString());
                }
                getAmazonOrderInfoResponse.ProblemTypes = ProblemTypes;//报送类型

            }
            return getAmazonOrderInfoResponse;
        }

        /// <summary>
        /// 判断是否已标识退订
        /// </summary>
        /// <param name="email"></param>
        /// <returns></returns>
        public bool IsEmailAdBlackList(string email)
        {

            // Any matching row, whatever its content, makes the email count as unsubscribed.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select * from AmazonEmailBlackList where Email=@Email \n");
            List<SqlParameter> sqlParameterList = new List<SqlParameter>();
            sqlParameterList.Add(new SqlParameter("@Email", email));

            DataSet ds = UserDbHelperSQL.Query(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), sqlParameterList.ToArray());
            if (ds.Tables[0].Rows.Count > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获得买家的所有订单信息
        /// </summary>
        /// <param name="Email"></param>
        /// <returns></returns>
        public DataTable GetEmailOrderIdData(string Email)
        {
            // Without this check, an empty email would match every order stored with an empty
            // BuyerEmail.
            if (string.IsNullOrEmpty(Email))
            {
                return new DataTable();
            }
            SqlParameter[] paras = new SqlParameter[]{
				new SqlParameter("@Email", SqlDbType.VarChar,80)
			};
            // Size 80 caps the email sent to the server at 80 characters.
            paras[0].Value = Email;
            string strSql = "select * from Amazon_Orders where BuyerEmail=@Email";
            return UserDbHelperSQL.Query(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), paras).Tables[0];

        }

        /// <summary>
        /// Finds reviews by the same seller and buyer as the order, limited to ASINs that appear
        /// among this order's items, newest first. ReviewID must not be null because it is trimmed,
        /// and a blank value drops the ID filter.
        /// </summary>
        public DataTable GetAamzonReview(string OrderID, string ReviewID)
        {
            List<SqlParameter> paras = new List<SqlParameter>();
            // A null order ID is sent as DBNull rather than left unset.
            paras.Add(new SqlParameter("@OrderID", (object)OrderID ?? DBNull.Value));
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select A.SalesChannel,R.* from Amazon_Orders as A inner join Amazon_Review as R on (A.SellerID=R.SellerID and A.BuyerID=R.BuyerID) \n");
            strSql.Append("where A.OrderId=@OrderID and R.ASIN in (select ASIN from Amazon_OrderItems where OrderId=@OrderID) \n");
            if (ReviewID.Trim() != "")
            {
                strSql.Append(" and R.ReviewID=@ReviewID \n");
                paras.Add(new SqlParameter("@ReviewID", ReviewID));
            }
            strSql.Append(" order by R.Date desc");
            DataSet ds = UserDbHelperSQL.Query(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), paras.ToArray());
            return ds.Tables[0];
        }


        public DataTable GetDetail(string OrderID)
        {
            SqlParameter[] paras = new SqlParameter[]{
                new SqlParameter("@OrderID", (object)OrderID ?? DBNull.Value)
            };
            string Sql = "";
            Sql += "select b.SellerID,a.OrderId,a.ASIN,SellerSKU,OrderItemId,b.OrderStatus as OrderStatus,a.OrderedQuantity,a.ShippedQuantity,a.Title,b.SalesChannel,'http://www.' + b.SalesChannel + '/gp/product/'+ a.ASIN as ASINURL,P.EName ProductCName ";
            Sql += " ,d.quantity,d.itemprice,d.itemtax,d.shippingprice,d.shippingtax,d.giftwrapprice,d.giftwraptax,d.itempromotiondiscount,d.shippromotiondiscount,d.currency,a.IsTest ";
            Sql += ",b.PurchaseDate,b.OrderStatus ";
            // The amount column repeats the per-currency total that GetAmazonOrderInfo computes,
            // with taxes included only for USD. When that total is exactly 0, for instance when no
            // report row joined and every isnull gives 0, it falls back to the item's own Price +
            // Tax + ShippingPrice + ShippingTax - ShippingDiscount. With no report row, 15 + 1 + 4
            // + 0 - 2 gives 18.
            Sql += ",case (case d.currency when 'USD' then isnull(d.itemprice,0) + isnull(d.shippingprice,0) + isnull(d.giftwrapprice,0) + (isnull(d.itemtax,0) + isnull(d.shippingtax,0) + isnull(d.giftwraptax,0)) - (isnull(d.itempromotiondiscount,0) + isnull(d.shippromotiondiscount,0)) else isnull(d.itemprice,0) + isnull(d.shippingprice,0) + isnull(d.giftwrapprice,0) - (isnull(d.itempromotiondiscount,0) + isnull(d.shippromotiondiscount,0)) end)\n";
            Sql += "   when 0 then isnull(a.Price,0)+isnull(a.Tax,0)+isnull(a.ShippingPrice,0)+isnull(a.ShippingTax,0)-isnull(a.ShippingDiscount,0)\n";
            Sql += "  else \n";
            Sql += " (case d.currency when 'USD' then isnull(d.itemprice,0) + isnull(d.shippingprice,0) + isnull(d.giftwrapprice,0) + (isnull(d.itemtax,0) + isnull(d.shippingtax,0) + isnull(d.giftwraptax,0)) - (isnull(d.itempromotiondiscount,0) + isnull(d.shippromotiondiscount,0)) else isnull(d.itemprice,0) + isnull(d.shippingprice,0) + isnull(d.giftwrapprice,0) - (isnull(d.itempromotiondiscount,0) + isnull(d.shippromotiondiscount,0)) end)\n";
            Sql += "  end amount \n";
            Sql += "  from Amazon_OrderItems  as a ";
            Sql += "  inner join Amazon_Orders as b on a.OrderID=b.OrderId ";
            // COLLATE Chinese_PRC_CS_AS makes the SKU match case- and accent-sensitive. Only
            // relation rows with ItemIndex 1 and RelationalType 1 or 3 join, and several matching
            // rows would repeat the item.
            Sql += "  left join ListingSkuRelational R on b.SellerID=R.SellerID and a.SellerSKU COLLATE Chinese_PRC_CS_AS =R.SKU and R.site='amazon' and R.ItemIndex=1 and R.RelationalType in('1','3') ";
            // When no relation row matched, the seller SKU itself is used as the product code.
            Sql += "  left join BizProductItem P on isnull(R.ProductCode,a.SellerSKU)=P.ProductCode ";
            // Report rows join on seller and order item code, and a missing report row leaves
            // every d column null.
            Sql += "  left join Amazon_AllOrdersReport d on b.SellerID=d.SellerID and a.OrderItemId=d.AmazonOrderItemCode ";
            Sql += "  where a.OrderID  in(@OrderID) ";
            return UserDbHelperSQL.Query(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), Sql.ToString(), paras).Tables[0];
        }


        /// <summary>
        /// Returns the first column of the first Amazon_Listing match for the seller and SKU, or an
        /// empty string when the lookup returns null.
        /// </summary>
        public string GetSmallImageUrlBySellerIDAndSKU(string SellerID, string SellerSKU)
        {
            SqlParameter[] paras = new SqlParameter[]{
				new SqlParameter("@SellerID", SellerID),
                new SqlParameter("@SellerSKU", SellerSKU)                             
			};
            string strSql = " select SmallImageUrl from Amazon_Listing where SellerID=@SellerID and SellerSKU=@SellerSKU ";
            object txt = UserDbHelperSQL.GetSingle(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql, paras);
            if (txt != null)
            {
                return txt.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// 通过订单编号获取备注数据集
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public DataTable GetOrderNotesByOrderID(string orderID)
        {
            // Notes come back newest first.
            string cmdText = "select * from Order_Remark where order_id=@orderid order by AddTime DESC";
            SqlParameter[] parameters = new SqlParameter[]{
                new SqlParameter("@orderid", orderID)
            };
            return UserDbHelperSQL.Query(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), cmdText, parameters).Tables[0];
        }

        /// <summary>
        /// 订单信息-备注明细
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public GetOrderNotesResponse GetOrderNotes(string orderID)
        {
            DataTable dt = GetOrderNotesByOrderID(orderID);
            List<OrderNote> orderNotes = new List<OrderNote>();

            if (dt.Rows.Count > 0)
            {

                foreach (DataRow dr in dt.Rows)
                {
                    // NoteItem maps to ProblemType and barcode to SKU, the same pairing AddNote
                    // writes. AddTime must be non-null, or Convert.ToDateTime throws on the empty
                    // string.
                    orderNotes.Add(new OrderNote()
                    {
                        ProblemType = dr["NoteItem"].ToString(),
                        OrderId = dr["order_id"].ToString(),
                        SKU = dr["barcode"].ToString(),
                        Remark = dr["Remark"].ToString(),
                        AddUser = dr["AddUser"].ToString(),
                        AddTime = Convert.ToDateTime(dr["AddTime"].ToString())
                    });
                }

            }
            // Always returns a response object, and an order with no notes gets an empty list, not
            // null.
            return new GetOrderNotesResponse()
            {
                OrderNotes = orderNotes
            };
        }


        public DataTable GetCodeNoteItem()
        {
            // Only rows with is_valid=1 are returned, highest id first.
            string cmdText = "select * from CodeNoteItem where is_valid=1 order by id desc";
            return UserDbHelperSQL.Query(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), cmdText).Tables[0];
        }

        /// <summary>
        /// 添加备注
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public int AddNote(OrderNote model)
        {
            // The stored AddTime comes from the database server's getdate(), not from the model.
            // The trailing select @@IDENTITY returns the identity value created by the insert.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Order_Remark(");
            strSql.Append("order_id,barcode,NoteItem,Remark,AddUser,AddTime)");
            strSql.Append(" values (");
            strSql.Append("@order_id,@barcode,@NoteItem,@Remark,@AddUser,getdate())");
            strSql.Append(";select @@IDENTITY");
            // Strings longer than the declared sizes are cut when sent, for example an AddUser
            // over 20 characters.
            SqlParameter[] parameters = {
					new SqlParameter("@order_id", SqlDbType.VarChar,50),
					new SqlParameter("@barcode", SqlDbType.VarChar,100),
					new SqlParameter("@NoteItem", SqlDbType.VarChar,50),
					new SqlParameter("@Remark", SqlDbType.NVarChar,2000),
					new SqlParameter("@AddUser", SqlDbType.VarChar,20),
                    new SqlParameter("@AddTime",SqlDbType.DateTime)
                                        };
            parameters[0].Value = model.OrderId;
            parameters[1].Value = model.SKU;
            parameters[2].Value = model.ProblemType;
            parameters[3].Value = model.Remark;
            parameters[4].Value = model.AddUser;
            parameters[5].Value = model.AddTime;
            object obj = UserDbHelperSQL.GetSingle(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strSql.ToString(), parameters);
            // When the batch returns nothing, 0 is reported; otherwise the numeric identity value
            // is converted to int.
            if (obj == null)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(obj);
            }
        }
    }
}
