/*
 * Pulls marketplace orders and their line items through either the MWS orders client or the SP-API
 * client, and stores them in the Amazon_Orders and Amazon_OrderItems tables of the database named
 * by tokenResponse.DBconnstr. The public entry points first load the seller account and run
 * InitAccountAuthorization. When that leaves an SP-API service on the account, the call goes to
 * the matching "New" method; otherwise the MWS request path runs. Item downloads follow every
 * NextToken page into one list, then run a single batch of an optional delete, one upsert per item
 * and a flag update. Order downloads map each API order to an Amazon_Orders model and hand it to
 * AddByOrderID, which inserts new orders or refreshes stored ones.
 */
using MarketplaceWebServiceOrders;
using MarketplaceWebServiceOrders.Model;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model.SaleManage;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace QUASATOR.Business
{

    /// <summary>
    /// Each instance works against one database, the one whose connection string sits in the
    /// inherited tokenResponse. Every query method reads that string and passes it through
    /// ToDBConneactionDESDecrype before use, so the instance must be built with the right token
    /// before any database call. Helpers that only build commands (UpdateItemDownStatus,
    /// AddOrUpdateItem) are static and take no connection; the caller runs them.
    /// </summary>
    public class Amazon_OrderBusiness : BaseBussiness
    {
        /// <summary>
        /// With no token given, the inherited tokenResponse receives BaseBussiness.MainDBConn as
        /// its connection string, so every query from this instance goes to the main database.
        /// </summary>
        public Amazon_OrderBusiness()
        {
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }

        /// <summary>
        /// Replaces the inherited token with the caller's. All later queries read DBconnstr from
        /// it, so it must already carry the target database's connection string.
        /// </summary>
        public Amazon_OrderBusiness(Model.Response.TokenResponse token)
        {
            this.tokenResponse = token;
        }
        /// <summary>
        /// 获取订单(对应的邮件）邮件
        /// </summary>
        /// <param name="orderids"></param>
        public List<string> GetOrderBuyerEmailByOrders(List<string> orderids)
        {

            // Builds the IN list by doubling each single quote and joining the ids with "','". For
            // ["A1","O'B"] the clause becomes orderid in ('A1','O''B'). A null entry joins as an
            // empty item, and an empty list gives in (''). A null list throws from Select before
            // any query runs. Rows whose BuyerEmail is NULL or empty are removed by the ISNULL
            // test in SQL.
            List<QUASATOR.Model.SaleManage.Amazon_Orders> list = new BaseBLL<Amazon_Orders>(Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false).GetSqlJoin("select orderId,BuyerEmail from Amazon_Orders where ISNULL(BuyerEmail,'')<>'' and orderid in ('" + string.Join("','", orderids.Select(o => o?.Replace("'", "''")).ToArray()) + "')");
            // Gives one email per matching row, in the order the query returns rows. Duplicates
            // across orders are kept, and an id with no stored row adds nothing, so the result can
            // be shorter than the input.
            return list.Select(u => u.BuyerEmail).ToList();
        }

        /// <summary>
        /// 通过订单ID获取订单商品

        /// </summary>
        public void ListOrderItemsByOrderID(MarketplaceWebServiceOrders.MarketplaceWebServiceOrders client, QUASATOR.Model.SystemManage.Amazon_Account account, string OrderID, bool IsNeedDeleteItems)
        {
            // The raw OrderID is what the item rows and the delete use. orderID1 is the id sent to
            // the API.
            string orderID1 = OrderID;
            // Removes every parenthesised run of digits. "111-2222222-3333333(2)" becomes
            // "111-2222222-3333333", and ids without such a suffix pass through unchanged.
            Regex regex = new Regex(@"\([0-9]+\)");
            if (regex.IsMatch(orderID1))//去掉括号和里面的数字
            {
                orderID1 = regex.Replace(orderID1, "");
            }

            //提前把账号的授权方式设置好--2022-01-17
            Amazon_AccountNew account1 = new Amazon_AccountBusiness(this.tokenResponse).GetAccount(account.SellerID);
            if (account1 == null) return;
            // This must run before the service test below, because it is the step that can fill
            // SPAuthAccount.Service. The item path passes false here, while GetOrderByOrderID
            // passes true.
            new QUASATOR.Business.Amazon_AccountBusiness(this.tokenResponse).InitAccountAuthorization(account1, false);
            if (account1.SPAuthAccount?.Service != null)
            {
                // Once an SP-API service is present, the MWS client argument is not used at all.
                // Both the raw and the stripped id are forwarded, so the SP-API path keeps the
                // same split between the id it stores and the id it requests.
                ListOrderItemsByOrderIDNew(account1.SPAuthAccount?.Service, account, OrderID, orderID1, IsNeedDeleteItems);
                return;
            }

            // The MWS request uses the account's MerchantId and MWSAuthToken together with the
            // stripped id.
            ListOrderItemsRequest request = new ListOrderItemsRequest();
            request.SellerId = account.MerchantId;
            request.MWSAuthToken = account.MWSAuthToken;
            request.AmazonOrderId = orderID1;

            ListOrderItemsResponse response = client.ListOrderItems(request);
            // Commands are only collected here; nothing is written while items are still being
            // mapped. They run together in one ExecuteSqls call at the end.
            List<ExcuteData> excuteDataList = new List<ExcuteData>();

            if (response.IsSetListOrderItemsResult())
            {
                ListOrderItemsResult listOrderItemsResult = response.ListOrderItemsResult;

                if (listOrderItemsResult.IsSetOrderItems())
                {
                    List<OrderItem> orderItemList = listOrderItemsResult.OrderItems;
                    // Extra pages are appended to this same list object before mapping starts, so
                    // the loop below sees every item of the order.
                    if (!String.IsNullOrEmpty(listOrderItemsResult.NextToken))

                        GetOrderItemsByNextToken(listOrderItemsResult.NextToken, orderItemList, account, client);

                    // An order that comes back with no items writes nothing, not even the
                    // DownOrderItem flag, so its stored flag keeps whatever value it had.
                    if (orderItemList != null && orderItemList.Count > 0)
                    {
                        // When the delete is requested it is the first command in the batch. Old
                        // rows for the raw OrderID are removed before the upserts re-add the
                        // current items. Items that vanished from the order are therefore only
                        // removed in this mode; without it, stale rows stay.
                        if (IsNeedDeleteItems)
                        {

                            StringBuilder cotent = new StringBuilder("delete from Amazon_OrderItems where OrderID=@OrderID");
                            SqlParameter[] paras = new SqlParameter[]
                                            {
                                        new SqlParameter("@OrderID", SqlDbType.VarChar,30)
                                            };
                            paras[0].Value = OrderID;


                            excuteDataList.Add(new ExcuteData(cotent.ToString(), paras));
                        }

                        // Each API item becomes one upsert command keyed by the raw OrderID and
                        // the item's OrderItemId, so a second download of the same order updates
                        // rows instead of duplicating them.
                        foreach (OrderItem orderitem in orderItemList)
                        {
                            try
                            {

                                Model.SaleManage.Amazon_OrderItems amaOItem = new Model.SaleManage.Amazon_OrderItems();
                                amaOItem.Asin = orderitem.ASIN;
                                amaOItem.OrderID = OrderID;
                                amaOItem.OrderItemId = orderitem.OrderItemId;
                                amaOItem.Title = orderitem.Title;
                                amaOItem.SellerSKU = orderitem.SellerSKU;
                                // There are three price cases. A null ItemPrice gives Price 0 and
                                // an empty Currency. An ItemPrice with a null Amount leaves Price
                                // and Currency at the model's defaults. Otherwise both fields come
                                // from the API.
                                if (orderitem.ItemPrice != null)
                                {
                                    if (orderitem.ItemPrice.Amount != null)
                                    {
                                        amaOItem.Price = Convert.ToDecimal(orderitem.ItemPrice.Amount);
                                        amaOItem.Currency = orderitem.ItemPrice.CurrencyCode;
                                    }

                                }
                                else //2018-11-25添加，如果是取消的订单，笔上是没有price的
                                {
                                    amaOItem.Price = 0M;
                                    amaOItem.Currency = "";
                                }

                                // The money fields below are set only when the API sends the
                                // object, so an absent charge keeps the model's default value
                                // rather than an explicit zero.
                                if (orderitem.ItemTax != null)
                                {
                                    amaOItem.Tax = Convert.ToDecimal(orderitem.ItemTax.Amount);
                                }
                                // Decimal.ToInt32 drops any fraction toward zero and throws
                                // OverflowException for values outside the int range.
                                amaOItem.OrderedQuantity = Decimal.ToInt32(orderitem.QuantityOrdered);
                                amaOItem.ShippedQuantity = Decimal.ToInt32(orderitem.QuantityShipped);
                                if (orderitem.ShippingDiscount != null)
                                {
                                    amaOItem.ShippingDiscount = Convert.ToDecimal(orderitem.ShippingDiscount.Amount);
                                }
                                if (orderitem.ShippingPrice != null)
                                {
                                    amaOItem.ShippingPrice = Convert.ToDecimal(orderitem.ShippingPrice.Amount);
                                }
                                if (orderitem.ShippingTax != null)
                                {
                                    amaOItem.ShippingTax = Convert.ToDecimal(orderitem.ShippingTax.Amount);
                                }
                                if (orderitem.GiftWrapPrice != null)
                                {
                                    amaOItem.GiftWrapPrice = Convert.ToDecimal(orderitem.GiftWrapPrice.Amount);

                                }
                                if (orderitem.GiftWrapTax != null)
                                {
                                    amaOItem.GiftWrapTax = Convert.ToDecimal(orderitem.GiftWrapTax.Amount);
                                }
                                if (orderitem.PromotionDiscount != null)
                                {
                                    amaOItem.PromotionDiscount = Convert.ToDecimal(orderitem.PromotionDiscount.Amount);
                                }
                                if (orderitem.CODFee != null)
                                {
                                    amaOItem.CODFee = Convert.ToDecimal(orderitem.CODFee.Amount);
                                }
                                if (orderitem.CODFeeDiscount != null)
                                {
                                    amaOItem.CODFeeDiscount = Convert.ToDecimal(orderitem.CODFeeDiscount.Amount);
                                }
                                if (orderitem.ShippingDiscountTax != null)
                                {
                                    amaOItem.ShippingDiscountTax = Convert.ToDecimal(orderitem.ShippingDiscountTax.Amount);
                                }
                                if (orderitem.PromotionDiscountTax != null)
                                {
                                    amaOItem.PromotionDiscountTax = Convert.ToDecimal(orderitem.PromotionDiscountTax.Amount);
                                }
                                // Item rows are stamped with Updater "sys" and the local time;
                                // order rows use "Sys".
                                amaOItem.Updater = "sys";
                                amaOItem.UpdateTime = DateTime.Now;

                                excuteDataList.Add(AddOrUpdateItem(amaOItem));
                            }
                            catch (Exception ex)
                            {

                                // Any mapping failure leaves the method before the batch runs, so
                                // no item of this order is written on that call.
                                throw ex;
                            }

                        }


                        if (excuteDataList.Count > 0)
                        {
                            // The flag update goes last and uses request.AmazonOrderId, which is
                            // the stripped id. For an input of "X(2)", the items are saved under
                            // "X(2)" while DownOrderItem='1' is set on order "X".
                            excuteDataList.Add(UpdateItemDownStatus(request.AmazonOrderId));
                            // ExecuteSqls receives the commands in the order they were added: the
                            // optional delete, one upsert per item, then the flag update.
                            ExcuteData.ExecuteSqls(excuteDataList, Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                        }

                    }
                }
            }

        }


        /// <summary>
        /// SP-API counterpart of the MWS item download. orderId is the raw id written to the item
        /// rows and used by the delete. oringinOrderId is the stripped id used in the request path,
        /// for paging and for the flag update.
        /// </summary>
        public void ListOrderItemsByOrderIDNew(AmazonSPAPISDK.AmazonSPAPIServiceClient client, QUASATOR.Model.SystemManage.Amazon_Account account, string orderId, string oringinOrderId, bool IsNeedDeleteItems)
        {
            // The stripped id is sent as the "orderid" path parameter of the OrderItems request.
            List<AmazonSPAPISDK.BaseEntity.RequestParameter> paras = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>()
            {
                new AmazonSPAPISDK.BaseEntity.RequestParameter("orderid",oringinOrderId, AmazonSPAPISDK.BaseEntity.EnumParametersType.Path),
            };

            var responseBase = client.MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.OrderItems, typeof(AmazonSPAPISDK.Response.OrderItemResponse), paras);

            List<ExcuteData> excuteDataList = new List<ExcuteData>();

            // A failed first request returns without writing anything and without an exception. A
            // failed later page, by contrast, throws from GetOrderItemsByNextTokenNew.
            if (responseBase.IsSuccess)
            {
                AmazonSPAPISDK.Response.OrderItemResponse response = (AmazonSPAPISDK.Response.OrderItemResponse)responseBase.DataInfo;
                List<AmazonSPAPISDK.Response.Orderitem> orderItemList = response.Payload.OrderItems;

                // Paging finishes before any command is built, so an exception while paging leaves
                // the database untouched for this order.
                if (!String.IsNullOrEmpty(response.Payload.NextToken))
                    GetOrderItemsByNextTokenNew(client, response.Payload.NextToken, oringinOrderId, orderItemList, account);

                if (orderItemList != null && orderItemList.Count > 0)
                {
                    if (IsNeedDeleteItems)
                    {
                        // Same ordering rule as the MWS path: the delete of the raw id's rows
                        // comes first, so the upserts after it rebuild the item set.
                        StringBuilder cotent = new StringBuilder("delete from Amazon_OrderItems where OrderID=@OrderID");
                        SqlParameter[] paras1 = new SqlParameter[]
                         {
                            new SqlParameter("@OrderID", SqlDbType.VarChar,30)
                         };
                        paras1[0].Value = orderId;
                        excuteDataList.Add(new ExcuteData(cotent.ToString(), paras1));
                    }

                    foreach (var orderitem in orderItemList)
                    {
                        try
                        {
                            Model.SaleManage.Amazon_OrderItems amaOItem = new Model.SaleManage.Amazon_OrderItems();
                            amaOItem.Asin = orderitem.Asin;
                            amaOItem.OrderID = orderId;// (此处用来查询的订单id--不格式化）
                            amaOItem.OrderItemId = orderitem.OrderItemId;
                            amaOItem.Title = orderitem.Title;
                            amaOItem.SellerSKU = orderitem.SellerSku;
                            // Here a missing ItemPrice and an ItemPrice with a null Amount are
                            // treated alike: both give Price 0 and an empty Currency.
                            if (orderitem.ItemPrice?.Amount != null)
                            {
                                amaOItem.Price = Convert.ToDecimal(orderitem.ItemPrice.Amount);
                                amaOItem.Currency = orderitem.ItemPrice.CurrencyCode;
                            }
                            else //2018-11-25添加，如果是取消的订单，笔上是没有price的
                            {
                                amaOItem.Price = 0M;
                                amaOItem.Currency = "";
                            }
                            if (orderitem.ItemTax != null)
                            {
                                amaOItem.Tax = Convert.ToDecimal(orderitem.ItemTax.Amount);
                            }
                            // Quantities are truncated to int the same way as in the MWS path,
                            // with OverflowException for out-of-range values.
                            amaOItem.OrderedQuantity = Decimal.ToInt32(orderitem.QuantityOrdered);
                            amaOItem.ShippedQuantity = Decimal.ToInt32(orderitem.QuantityShipped);
                            if (orderitem.ShippingDiscount != null)
                            {
                                amaOItem.ShippingDiscount = Convert.ToDecimal(orderitem.ShippingDiscount.Amount);
                            }
                            if (orderitem.ShippingPrice != null)
                            {
                                amaOItem.ShippingPrice = Convert.ToDecimal(orderitem.ShippingPrice.Amount);
                            }
                            if (orderitem.ShippingTax != null)
                            {
                                amaOItem.ShippingTax = Convert.ToDecimal(orderitem.ShippingTax.Amount);
                            }

                            // In this response shape, the gift wrap amounts sit under the item's
                            // BuyerInfo. A missing BuyerInfo leaves both gift wrap fields at their
                            // defaults.
                            AmazonSPAPISDK.Response.ItemBuyerInfo buyerInfo = orderitem.BuyerInfo;
                            if (buyerInfo != null)
                            {
                                if (buyerInfo.GiftWrapPrice != null)
                                {
                                    amaOItem.GiftWrapPrice = Convert.ToDecimal(buyerInfo.GiftWrapPrice.Amount);
                                }
                                if (buyerInfo.GiftWrapTax != null)
                                {
                                    amaOItem.GiftWrapTax = Convert.ToDecimal(buyerInfo.GiftWrapTax.Amount);
                                }
                            }

                            // COD amounts go through decimal.TryParse, which yields 0 for empty or
                            // unparsable text instead of throwing. The other money fields use
                            // Convert.ToDecimal and can throw.
                            if (orderitem.CodFee != null)
                            {
                                decimal amaValue;
                                decimal.TryParse(orderitem.CodFee.Amount, out amaValue);
                                amaOItem.CODFee = amaValue;
                            }
                            if (orderitem.CodFeeDiscount != null)
                            {
                                decimal amaValue;
                                decimal.TryParse(orderitem.CodFeeDiscount.Amount, out amaValue);
                                amaOItem.CODFeeDiscount = amaValue;
                            }
                            if (orderitem.PromotionDiscount != null)
                            {
                                amaOItem.PromotionDiscount = Convert.ToDecimal(orderitem.PromotionDiscount.Amount);
                            }
                            if (orderitem.ShippingDiscountTax != null)
                            {
                                amaOItem.ShippingDiscountTax = Convert.ToDecimal(orderitem.ShippingDiscountTax.Amount);
                            }
                            if (orderitem.PromotionDiscountTax != null)
                            {
                                amaOItem.PromotionDiscountTax = Convert.ToDecimal(orderitem.PromotionDiscountTax.Amount);
                            }
                            // The rest matches the MWS path: items are stamped "sys" with local
                            // time, and one upsert is added per item.
                            amaOItem.Updater = "sys";
                            amaOItem.UpdateTime = DateTime.Now;
                            excuteDataList.Add(AddOrUpdateItem(amaOItem));
                        }
                        catch (Exception ex)
                        {

                            // A failed item stops the method before ExecuteSqls, so no partial set
                            // of items reaches the table.
                            throw ex;
                        }

                    }


                    if (excuteDataList.Count > 0)
                    {
                        // The flag is set on the stripped id, the same id used for the request,
                        // while the item rows above carry the raw id.
                        excuteDataList.Add(UpdateItemDownStatus(oringinOrderId));
                        QUASATOR.DAL.ExcuteData.ExecuteSqls(excuteDataList, Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
                    }

                }
            }
        }

        /// <summary>
        /// Recursive MWS pager. Each call fetches one page using the token, appends its items to
        /// the caller's list, and recurses while a NextToken comes back. Recursion depth equals the
        /// number of extra pages, and the caller's list ends up holding every item in page order.
        /// </summary>
        public static void GetOrderItemsByNextToken(string nextToken, List<OrderItem> orderItemList, QUASATOR.Model.SystemManage.Amazon_Account account, MarketplaceWebServiceOrders.MarketplaceWebServiceOrders client)
        {
            ListOrderItemsByNextTokenRequest request = new ListOrderItemsByNextTokenRequest();

            request.SellerId = account.MerchantId;
            request.MWSAuthToken = account.MWSAuthToken;

            request.NextToken = nextToken;

            ListOrderItemsByNextTokenResult listOrderItemsResult = client.ListOrderItemsByNextToken(request).ListOrderItemsByNextTokenResult;

            // An empty page adds nothing, but its NextToken is still followed.
            if (listOrderItemsResult != null && listOrderItemsResult.OrderItems != null && listOrderItemsResult.OrderItems.Count > 0)
            {
                orderItemList.AddRange(listOrderItemsResult.OrderItems);
            }
            if (!String.IsNullOrEmpty(listOrderItemsResult.NextToken))
            {
                GetOrderItemsByNextToken(listOrderItemsResult.NextToken, orderItemList, account, client);

            }
        }


        /// <summary>
        /// Recursive SP-API pager that fills the caller's list in page order. An empty token
        /// returns at once, so callers may pass whatever token the first response carried.
        /// </summary>
        public void GetOrderItemsByNextTokenNew(AmazonSPAPISDK.AmazonSPAPIServiceClient client, string nextToken, string oringinOrderId, List<AmazonSPAPISDK.Response.Orderitem> orderItemList, QUASATOR.Model.SystemManage.Amazon_Account account)
        {
            if (string.IsNullOrEmpty(nextToken))
                return;

            // Each page request repeats the order id as the path parameter and adds the token as
            // the NextToken query parameter.
            List<AmazonSPAPISDK.BaseEntity.RequestParameter> paras = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>()
            {
                new AmazonSPAPISDK.BaseEntity.RequestParameter("orderid",oringinOrderId, AmazonSPAPISDK.BaseEntity.EnumParametersType.Path),
                new AmazonSPAPISDK.BaseEntity.RequestParameter("NextToken",nextToken, AmazonSPAPISDK.BaseEntity.EnumParametersType.Query)
            };

            var responseBase = client.MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.OrderItems, typeof(AmazonSPAPISDK.Response.OrderItemResponse), paras);

            if (responseBase.IsSuccess)
            {
                var listOrderItemsResult = (AmazonSPAPISDK.Response.OrderItemResponse)responseBase.DataInfo;
                List<AmazonSPAPISDK.Response.Orderitem> orderItems = listOrderItemsResult.Payload?.OrderItems;
                if (listOrderItemsResult.Payload?.OrderItems != null && orderItems != null && orderItems.Count > 0)
                {
                    // When the target list is null, the append is skipped but paging still
                    // continues to the last page.
                    orderItemList?.AddRange(orderItems);
                }
                // Recursion continues as long as the payload carries a non-empty NextToken; a null
                // payload ends it.
                if (!String.IsNullOrEmpty(listOrderItemsResult.Payload?.NextToken))
                {
                    GetOrderItemsByNextTokenNew(client, listOrderItemsResult.Payload.NextToken, oringinOrderId, orderItemList, account);
                }
            }
            else
            {
                // Any failed page throws with the raw HttpResult text. Items already gathered are
                // not written, because the caller builds its batch only after paging returns.
                throw new Exception(responseBase.HttpResult);
            }

        }


        /// <summary>
        /// Builds the command that sets DownOrderItem='1' on one order, but does not run it.
        /// Callers append it to their item batch, so the flag is written in the same ExecuteSqls
        /// call as the items.
        /// </summary>
        public static ExcuteData UpdateItemDownStatus(string OrderID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Amazon_Orders set DownOrderItem='1' where OrderID=@OrderID ");

            SqlParameter[] paras = new SqlParameter[]
                            {
                        new SqlParameter("@OrderID", SqlDbType.VarChar,30)
                            };
            // The id is bound as VarChar(30). Callers pass the stripped order id here.
            paras[0].Value = OrderID;


            return new ExcuteData(strSql.ToString(), paras);
        }
        /// <summary>
        /// Returns one T-SQL command that upserts a single item. An IF counts rows with the same
        /// OrderID and OrderItemId, then runs the generated UPDATE when the count is above zero and
        /// the generated INSERT otherwise.
        /// </summary>
        public static ExcuteData AddOrUpdateItem(Model.SaleManage.Amazon_OrderItems item)
        {
            // Only the insert's parameters are attached to the command. The generated update text
            // must therefore use parameter names that the insert set also carries, including the
            // @OrderID and @OrderItemId read by the IF.
            var excuteData = QUASATOR.DAL.EntitySaveHelper.CombinationSqlData<Model.SaleManage.Amazon_OrderItems>.GenarateInsertSql(item);
            SqlParameter[] paras = excuteData.Paramters;

            StringBuilder strSql = new StringBuilder();
            strSql.Append(" if(select COUNT(*) from Amazon_OrderItems where OrderID=@OrderID and OrderItemId=@OrderItemId)>0 begin \n");
            // Only the SQL text of the generated update is taken; its own parameter set is
            // discarded.
            strSql.Append(QUASATOR.DAL.EntitySaveHelper.CombinationSqlData<Model.SaleManage.Amazon_OrderItems>.GenarateUpdateSql(item).ExcuteSql);
            strSql.Append(" end else begin  \n");
            strSql.Append(excuteData.ExcuteSql);
            strSql.Append(" end  \n");

            return new ExcuteData(strSql.ToString(), paras);
        }

        /// <summary>
        /// Loads the first Amazon_Orders row whose OrderID matches and maps it with DataRowToModel.
        /// Returns null when no row matches.
        /// </summary>
        public QUASATOR.Model.SaleManage.Amazon_Orders GetModelByOrderID(string OrderID)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select  top 1 * from Amazon_Orders ");
            strSql.Append(" where OrderID=@OrderID");
            SqlParameter[] parameters = {
					new SqlParameter("@OrderID", SqlDbType.VarChar,25)			};
            parameters[0].Value = OrderID;

            QUASATOR.Model.SaleManage.Amazon_Orders model = new Model.SaleManage.Amazon_Orders();
            DataSet ds = UserDbHelperSQL.Query(Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
            // Only the first table of the DataSet is read.
            if (ds.Tables[0].Rows.Count > 0)
            {
                return DataRowToModel(ds.Tables[0].Rows[0]);
            }

            return null;
        }
        /// <summary>
        /// Copies one Amazon_Orders row into a new model. A null row gives a model with every
        /// property at its default. A column missing from the row throws ArgumentException from the
        /// indexer.
        /// </summary>
        public Model.SaleManage.Amazon_Orders DataRowToModel(DataRow row)
        {
            QUASATOR.Model.SaleManage.Amazon_Orders model = new Model.SaleManage.Amazon_Orders();
            if (row != null)
            {
                // A database NULL arrives as DBNull, whose ToString is empty. The != "" tests
                // therefore skip parsing for NULL values, and plain string properties receive "".
                if (row["ID"] != null && row["ID"].ToString() != "")
                {
                    // int.Parse, decimal.Parse and DateTime.Parse throw on text they cannot read,
                    // and they use the current culture, as does the ToString that feeds them.
                    model.Id = int.Parse(row["ID"].ToString());
                }
                if (row["SellerID"] != null)
                {
                    model.SellerID = row["SellerID"].ToString();
                }
                if (row["OrderId"] != null)
                {
                    model.OrderId = row["OrderId"].ToString();
                }
                if (row["FulfillmentChannel"] != null)
                {
                    model.FulfillmentChannel = row["FulfillmentChannel"].ToString();
                }
                if (row["LastUpdateDate"] != null && row["LastUpdateDate"].ToString() != "")
                {
                    model.LastUpdateDate = DateTime.Parse(row["LastUpdateDate"].ToString());
                }
                if (row["OrderStatus"] != null)
                {
                    model.OrderStatus = row["OrderStatus"].ToString();
                }
                if (row["OrderChannel"] != null)
                {
                    model.OrderChannel = row["OrderChannel"].ToString();
                }
                if (row["ShippedItemNumber"] != null && row["ShippedItemNumber"].ToString() != "")
                {
                    model.ShippedItemNumber = int.Parse(row["ShippedItemNumber"].ToString());
                }
                if (row["UnshippedItemNumber"] != null && row["UnshippedItemNumber"].ToString() != "")
                {
                    model.UnshippedItemNumber = int.Parse(row["UnshippedItemNumber"].ToString());
                }
                if (row["OrderAmount"] != null && row["OrderAmount"].ToString() != "")
                {
                    model.OrderAmount = decimal.Parse(row["OrderAmount"].ToString());
                }
                if (row["OrderCurrency"] != null)
                {
                    model.OrderCurrency = row["OrderCurrency"].ToString();
                }
                if (row["PurchaseDate"] != null && row["PurchaseDate"].ToString() != "")
                {
                    model.PurchaseDate = DateTime.Parse(row["PurchaseDate"].ToString());
                }
                if (row["SalesChannel"] != null)
                {
                    model.SalesChannel = row["SalesChannel"].ToString();
                }
                if (row["BuyerEmail"] != null)
                {
                    model.BuyerEmail = row["BuyerEmail"].ToString();
                }
                if (row["BuyerName"] != null)
                {
                    model.BuyerName = row["BuyerName"].ToString();
                }
                if (row["ShippingName"] != null)
                {
                    model.ShippingName = row["ShippingName"].ToString();
                }
                if (row["ShippingStreet1"] != null)
                {
                    model.ShippingStreet1 = row["ShippingStreet1"].ToString();
                }
                if (row["ShippingStreet2"] != null)
                {
                    model.ShippingStreet2 = row["ShippingStreet2"].ToString();
                }
                if (row["ShippingStreet3"] != null)
                {
                    model.ShippingStreet3 = row["ShippingStreet3"].ToString();
                }
                if (row["ShippingCity"] != null)
                {
                    model.ShippingCity = row["ShippingCity"].ToString();
                }
                if (row["ShippingCountryCode"] != null)
                {
                    model.ShippingCountryCode = row["ShippingCountryCode"].ToString();
                }
                if (row["ShippingCountryName"] != null)
                {
                    model.ShippingCountryName = row["ShippingCountryName"].ToString();
                }
                if (row["ShippingState"] != null)
                {
                    model.ShippingState = row["ShippingState"].ToString();
                }
                if (row["ShippingPostalCode"] != null)
                {
                    model.ShippingPostalCode = row["ShippingPostalCode"].ToString();
                }
                if (row["ShippingPhone"] != null)
                {
                    model.ShippingPhone = row["ShippingPhone"].ToString();
                }
                if (row["ShipServiceLevel"] != null)
                {
                    model.ShipServiceLevel = row["ShipServiceLevel"].ToString();
                }
                if (row["ConfirmStatus"] != null)
                {
                    model.ConfirmStatus = row["ConfirmStatus"].ToString();
                }
                if (row["Carrier"] != null)
                {
                    model.Carrier = row["Carrier"].ToString();
                }
                if (row["TrackingNumber"] != null)
                {
                    model.TrackingNumber = row["TrackingNumber"].ToString();
                }
                // DownOrderItem is read as text. The item download sets it to '1', and new orders
                // are stored with "0".
                if (row["DownOrderItem"] != null)
                {
                    model.DownOrderItem = row["DownOrderItem"].ToString();
                }
                if (row["Updater"] != null)
                {
                    model.Updater = row["Updater"].ToString();
                }
                if (row["UpdateTime"] != null && row["UpdateTime"].ToString() != "")
                {
                    model.UpdateTime = DateTime.Parse(row["UpdateTime"].ToString());
                }
                if (row["DownloadStatus"] != null)
                {
                    model.DownloadStatus = row["DownloadStatus"].ToString();
                }
                if (row["DownloadTime"] != null && row["DownloadTime"].ToString() != "")
                {
                    model.DownloadTime = DateTime.Parse(row["DownloadTime"].ToString());
                }
                if (row["EarliestShipDate"] != null && row["EarliestShipDate"].ToString() != "")
                {
                    model.EarliestShipDate = DateTime.Parse(row["EarliestShipDate"].ToString());
                }
                if (row["LatestShipDate"] != null && row["LatestShipDate"].ToString() != "")
                {
                    model.LatestShipDate = DateTime.Parse(row["LatestShipDate"].ToString());
                }
                if (row["EarliestDeliveryDate"] != null && row["EarliestDeliveryDate"].ToString() != "")
                {
                    model.EarliestDeliveryDate = DateTime.Parse(row["EarliestDeliveryDate"].ToString());
                }
                if (row["LatestDeliveryDate"] != null && row["LatestDeliveryDate"].ToString() != "")
                {
                    model.LatestDeliveryDate = DateTime.Parse(row["LatestDeliveryDate"].ToString());
                }
            }
            return model;
        }

        /// <summary>
        /// 根据订单号判断是否存在
        /// </summary>
        /// <param name="orderID"></param>
        /// <returns></returns>
        public bool ExistsByOrderID(string orderID)
        {
            // Counts the stored rows for the id. The boolean comes from UserDbHelperSQL.Exists
            // against this tenant's database.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from Amazon_Orders");
            strSql.Append(" where OrderId=@OrderId ");
            SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.VarChar,20)			};
            parameters[0].Value = orderID;
            return UserDbHelperSQL.Exists(Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }

        /// <summary>
        /// Stores one API order and reports the outcome. It returns 0 when the order is skipped,
        /// the new identity after an insert (or 1 when no identity comes back), and -1 whenever the
        /// order already exists, whether or not it was updated.
        /// </summary>
        public int AddByOrderID(QUASATOR.Model.SaleManage.Amazon_Orders model)
        {
            // MFN orders in the pending state are not stored at all; pending orders on any other
            // channel are stored. Both comparisons ignore case.
            if (model.FulfillmentChannel.ToUpper() == "MFN" && model.OrderStatus.ToLower() == "pending")//2018-11-24 去掉非付款的订单
                return 0;

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into Amazon_Orders(");
            strSql.Append("SellerID,OrderId,FulfillmentChannel,LastUpdateDate,OrderStatus,OrderChannel,ShippedItemNumber,UnshippedItemNumber,OrderAmount,OrderCurrency,PurchaseDate,SalesChannel,BuyerEmail,BuyerName,ShippingName,ShippingStreet1,ShippingStreet2,ShippingStreet3,ShippingCity,ShippingCountryCode,ShippingCountryName,ShippingState,ShippingPostalCode,ShippingPhone,ShipServiceLevel,ConfirmStatus,Carrier,TrackingNumber,DownOrderItem,Updater,UpdateTime,EarliestShipDate,LatestShipDate,EarliestDeliveryDate,LatestDeliveryDate)");
            strSql.Append(" values (");
            strSql.Append("@SellerID,@OrderId,@FulfillmentChannel,@LastUpdateDate,@OrderStatus,@OrderChannel,@ShippedItemNumber,@UnshippedItemNumber,@OrderAmount,@OrderCurrency,@PurchaseDate,@SalesChannel,@BuyerEmail,@BuyerName,@ShippingName,@ShippingStreet1,@ShippingStreet2,@ShippingStreet3,@ShippingCity,@ShippingCountryCode,@ShippingCountryName,@ShippingState,@ShippingPostalCode,@ShippingPhone,@ShipServiceLevel,@ConfirmStatus,@Carrier,@TrackingNumber,@DownOrderItem,@Updater,@UpdateTime,@EarliestShipDate,@LatestShipDate,@EarliestDeliveryDate,@LatestDeliveryDate)");
            // Appending ";select @@IDENTITY" makes the same command return the new row's identity,
            // which GetSingle reads below.
            strSql.Append(";select @@IDENTITY");
            // The first 31 parameters are sized here and filled by index below, so their order
            // must match those assignments. The last four take their values from the model when
            // they are constructed.
            SqlParameter[] parameters = {
					new SqlParameter("@SellerID", SqlDbType.VarChar,30),
					new SqlParameter("@OrderId", SqlDbType.VarChar,22),
					new SqlParameter("@FulfillmentChannel", SqlDbType.VarChar,20),
					new SqlParameter("@LastUpdateDate", SqlDbType.DateTime),
					new SqlParameter("@OrderStatus", SqlDbType.VarChar,30),
					new SqlParameter("@OrderChannel", SqlDbType.VarChar,20),
					new SqlParameter("@ShippedItemNumber", SqlDbType.Int,4),
					new SqlParameter("@UnshippedItemNumber", SqlDbType.Int,4),
					new SqlParameter("@OrderAmount", SqlDbType.Decimal,5),
					new SqlParameter("@OrderCurrency", SqlDbType.VarChar,6),
					new SqlParameter("@PurchaseDate", SqlDbType.VarChar,30),
					new SqlParameter("@SalesChannel", SqlDbType.VarChar,20),
					new SqlParameter("@BuyerEmail", SqlDbType.VarChar,80),
					new SqlParameter("@BuyerName", SqlDbType.NVarChar,80),
					new SqlParameter("@ShippingName", SqlDbType.NVarChar,80),
					new SqlParameter("@ShippingStreet1", SqlDbType.NVarChar,150),
					new SqlParameter("@ShippingStreet2", SqlDbType.NVarChar,150),
					new SqlParameter("@ShippingStreet3", SqlDbType.NVarChar,150),
					new SqlParameter("@ShippingCity", SqlDbType.NVarChar,60),
					new SqlParameter("@ShippingCountryCode", SqlDbType.VarChar,20),
					new SqlParameter("@ShippingCountryName", SqlDbType.NVarChar,50),
					new SqlParameter("@ShippingState", SqlDbType.NVarChar,60),
					new SqlParameter("@ShippingPostalCode", SqlDbType.NVarChar,40),
					new SqlParameter("@ShippingPhone", SqlDbType.NVarChar,50),
					new SqlParameter("@ShipServiceLevel", SqlDbType.NVarChar,80),
					new SqlParameter("@ConfirmStatus", SqlDbType.VarChar,20),
					new SqlParameter("@Carrier", SqlDbType.VarChar,30),
					new SqlParameter("@TrackingNumber", SqlDbType.VarChar,30),
					new SqlParameter("@DownOrderItem", SqlDbType.Char,1),
					new SqlParameter("@Updater", SqlDbType.VarChar,30),
					new SqlParameter("@UpdateTime", SqlDbType.DateTime),new SqlParameter("@EarliestShipDate", model.EarliestShipDate),new SqlParameter("@LatestShipDate", model.LatestShipDate), new SqlParameter("@EarliestDeliveryDate", model.EarliestDeliveryDate), new SqlParameter("@LatestDeliveryDate", model.LatestDeliveryDate)};
            parameters[0].Value = model.SellerID;
            parameters[1].Value = model.OrderId;
            parameters[2].Value = model.FulfillmentChannel;
            parameters[3].Value = model.LastUpdateDate;
            parameters[4].Value = model.OrderStatus;
            parameters[5].Value = model.OrderChannel;
            parameters[6].Value = model.ShippedItemNumber;
            parameters[7].Value = model.UnshippedItemNumber;
            parameters[8].Value = model.OrderAmount;
            parameters[9].Value = model.OrderCurrency;
            parameters[10].Value = model.PurchaseDate;
            parameters[11].Value = model.SalesChannel;
            parameters[12].Value = model.BuyerEmail;
            parameters[13].Value = model.BuyerName;
            parameters[14].Value = model.ShippingName;
            parameters[15].Value = model.ShippingStreet1;
            parameters[16].Value = model.ShippingStreet2;
            parameters[17].Value = model.ShippingStreet3;
            parameters[18].Value = model.ShippingCity;
            parameters[19].Value = model.ShippingCountryCode;
            parameters[20].Value = model.ShippingCountryName;
            parameters[21].Value = model.ShippingState;
            parameters[22].Value = model.ShippingPostalCode;
            parameters[23].Value = model.ShippingPhone;
            parameters[24].Value = model.ShipServiceLevel;
            parameters[25].Value = model.ConfirmStatus;
            parameters[26].Value = model.Carrier;
            parameters[27].Value = model.TrackingNumber;
            parameters[28].Value = model.DownOrderItem;
            parameters[29].Value = model.Updater;
            parameters[30].Value = model.UpdateTime;

            object obj;

            // The existence check and the insert are separate round trips.
            if (!this.ExistsByOrderID(model.OrderId))
            {
                obj = UserDbHelperSQL.GetSingle(Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
                // A null scalar is reported as 1, so callers still get a positive result for an
                // insert.
                if (obj == null)
                {
                    return 1;
                }
                else
                {
                    return Convert.ToInt32(obj);
                }
            }
            else
            {
                // The stored row is reloaded and only selected fields are overwritten on it, so
                // columns not copied below keep their stored values. DownOrderItem is one of them,
                // so a new download does not reset the item flag.
                Model.SaleManage.Amazon_Orders new_model = GetModelByOrderID(model.OrderId);

                if (new_model != null)
                {
                    // The row is refreshed when the stored email is empty, when the incoming
                    // LastUpdateDate is later, or when the order newly reaches "shipped". Example:
                    // stored 10:00 "Unshipped" and incoming 10:00 "Shipped" updates. Stored
                    // "Shipped" with an email and an incoming time that is equal or earlier
                    // changes nothing.
                    if (string.IsNullOrEmpty(new_model.BuyerEmail)|| (new_model.LastUpdateDate < model.LastUpdateDate || (new_model.OrderStatus.ToLower() != "shipped" && model.OrderStatus.ToLower() == "shipped")))
                    {
                        new_model.SellerID = model.SellerID;
                        new_model.LastUpdateDate = model.LastUpdateDate;
                        new_model.OrderStatus = model.OrderStatus;
                        new_model.OrderChannel = model.OrderChannel;
                        new_model.ShippedItemNumber = model.ShippedItemNumber;
                        new_model.UnshippedItemNumber = model.UnshippedItemNumber;
                        new_model.OrderAmount = model.OrderAmount;
                        new_model.OrderCurrency = model.OrderCurrency;
                        new_model.PurchaseDate = model.PurchaseDate;
                        new_model.SalesChannel = model.SalesChannel;
                        new_model.BuyerEmail = model.BuyerEmail;
                        new_model.BuyerName = model.BuyerName;
                        new_model.ShippingName = model.ShippingName;
                        new_model.ShippingStreet1 = model.ShippingStreet1;
                        new_model.ShippingStreet2 = model.ShippingStreet2;
                        new_model.ShippingStreet3 = model.ShippingStreet3;
                        new_model.ShippingCity = model.ShippingCity;
                        new_model.ShippingCountryCode = model.ShippingCountryCode;
                        new_model.ShippingCountryName = model.ShippingCountryName;
                        new_model.ShippingState = model.ShippingState;
                        new_model.ShippingPostalCode = model.ShippingPostalCode;
                        new_model.ShippingPhone = model.ShippingPhone;
                        new_model.ShipServiceLevel = model.ShipServiceLevel;
                        new_model.ConfirmStatus = model.ConfirmStatus;
                        new_model.Carrier = model.Carrier;
                        new_model.TrackingNumber = model.TrackingNumber;
                        new_model.Updater = model.Updater;
                        new_model.UpdateTime = model.UpdateTime;
                        // A date is overwritten only when the incoming model has one above
                        // DateTime.MinValue, so a later response without dates keeps the stored
                        // dates.
                        if (model.EarliestShipDate > DateTime.MinValue)
                            new_model.EarliestShipDate = model.EarliestShipDate;
                        if (model.LatestShipDate > DateTime.MinValue)
                            new_model.LatestShipDate = model.LatestShipDate;
                        if (model.EarliestDeliveryDate > DateTime.MinValue)
                            new_model.EarliestDeliveryDate = model.EarliestDeliveryDate;
                        if (model.LatestDeliveryDate > DateTime.MinValue)
                            new_model.LatestDeliveryDate = model.LatestDeliveryDate;
                        // The refresh goes through UpdateByOrderID, which matches on both OrderId
                        // and SellerID.
                        this.UpdateByOrderID(new_model);
                    }



                }
            }

            // Reached both for an updated order and for an unchanged existing order, so -1 does
            // not tell the two apart.
            return -1;
        }

        /// <summary>
        /// 根据订单号更新订单
        /// </summary>
        /// <param name="model"></param>
        public void UpdateByOrderID(QUASATOR.Model.SaleManage.Amazon_Orders model)
        {
            // Overwrites the listed columns of one stored order from the model. Columns not named
            // in the SET list keep their stored values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update Amazon_Orders set ");
            strSql.Append("LastUpdateDate=@LastUpdateDate,");
            strSql.Append("OrderStatus=@OrderStatus,");
            strSql.Append("OrderChannel=@OrderChannel,");
            strSql.Append("ShippedItemNumber=@ShippedItemNumber,");
            strSql.Append("UnshippedItemNumber=@UnshippedItemNumber,");
            strSql.Append("OrderAmount=@OrderAmount,");
            strSql.Append("OrderCurrency=@OrderCurrency,");
            strSql.Append("SalesChannel=@SalesChannel,");
            strSql.Append("BuyerEmail=@BuyerEmail,");
            strSql.Append("BuyerName=@BuyerName,");
            strSql.Append("ShippingName=@ShippingName,");
            strSql.Append("ShippingStreet1=@ShippingStreet1,");
            strSql.Append("ShippingStreet2=@ShippingStreet2,");
            strSql.Append("ShippingStreet3=@ShippingStreet3,");
            strSql.Append("ShippingCity=@ShippingCity,");
            strSql.Append("ShippingCountryCode=@ShippingCountryCode,");
            strSql.Append("ShippingCountryName=@ShippingCountryName,");
            strSql.Append("ShippingState=@ShippingState,");
            strSql.Append("ShippingPostalCode=@ShippingPostalCode,");
            strSql.Append("ShippingPhone=@ShippingPhone,");
            strSql.Append("ShipServiceLevel=@ShipServiceLevel,");
            strSql.Append("ConfirmStatus=@ConfirmStatus,");
            strSql.Append("EarliestShipDate=@EarliestShipDate,");
            strSql.Append("LatestShipDate=@LatestShipDate,");
            strSql.Append("EarliestDeliveryDate=@EarliestDeliveryDate,");
            strSql.Append("LatestDeliveryDate=@LatestDeliveryDate,");
            strSql.Append("Updater=@Updater,");
            strSql.Append("UpdateTime=@UpdateTime");
            // Both OrderId and SellerID must match, so a model whose SellerID differs from the
            // stored row's updates no row and raises no error.
            strSql.Append(" where OrderId=@OrderId and SellerID=@SellerID");
            // Index 0 is OrderId and index 25 is SellerID, which differs from the order of the SQL
            // text. The four date parameters get their values here rather than through the index
            // assignments.
            SqlParameter[] parameters = {
					new SqlParameter("@OrderId", SqlDbType.VarChar,20)	,
                    new SqlParameter("@LastUpdateDate", SqlDbType.DateTime),
                    new SqlParameter("@OrderStatus", SqlDbType.VarChar,30),
                    new SqlParameter("@OrderChannel", SqlDbType.VarChar,20),
                    new SqlParameter("@ShippedItemNumber", SqlDbType.Int,4),
                    new SqlParameter("@UnshippedItemNumber", SqlDbType.Int,4),
                    new SqlParameter("@OrderAmount", SqlDbType.Decimal,5),
                    new SqlParameter("@OrderCurrency", SqlDbType.VarChar,6),
                    new SqlParameter("@SalesChannel", SqlDbType.VarChar,20),
                    new SqlParameter("@BuyerEmail", SqlDbType.VarChar,80),
                    new SqlParameter("@BuyerName", SqlDbType.NVarChar,80),
                    new SqlParameter("@ShippingName", SqlDbType.NVarChar,80),
                    new SqlParameter("@ShippingStreet1", SqlDbType.NVarChar,150),
                    new SqlParameter("@ShippingStreet2", SqlDbType.NVarChar,150),
                    new SqlParameter("@ShippingStreet3", SqlDbType.NVarChar,150),
                    new SqlParameter("@ShippingCity", SqlDbType.NVarChar,60),
                    new SqlParameter("@ShippingCountryCode", SqlDbType.VarChar,20),
                    new SqlParameter("@ShippingCountryName", SqlDbType.NVarChar,50),
                    new SqlParameter("@ShippingState", SqlDbType.NVarChar,60),
                    new SqlParameter("@ShippingPostalCode", SqlDbType.NVarChar,40),
                    new SqlParameter("@ShippingPhone", SqlDbType.NVarChar,50),
                    new SqlParameter("@ShipServiceLevel", SqlDbType.NVarChar,80),
                    new SqlParameter("@ConfirmStatus", SqlDbType.VarChar,20),
                    new SqlParameter("@Updater", SqlDbType.VarChar,30),
                    new SqlParameter("@UpdateTime", SqlDbType.DateTime),new SqlParameter("@SellerID", SqlDbType.VarChar,30),new SqlParameter("@EarliestShipDate", model.EarliestShipDate),new SqlParameter("@LatestShipDate", model.LatestShipDate), new SqlParameter("@EarliestDeliveryDate", model.EarliestDeliveryDate), new SqlParameter("@LatestDeliveryDate", model.LatestDeliveryDate)};
            parameters[0].Value = model.OrderId;
            parameters[1].Value = model.LastUpdateDate;
            parameters[2].Value = model.OrderStatus;
            parameters[3].Value = model.OrderChannel;
            parameters[4].Value = model.ShippedItemNumber;
            parameters[5].Value = model.UnshippedItemNumber;
            parameters[6].Value = model.OrderAmount;
            parameters[7].Value = model.OrderCurrency;
            parameters[8].Value = model.SalesChannel;
            parameters[9].Value = model.BuyerEmail;
            parameters[10].Value = model.BuyerName;
            parameters[11].Value = model.ShippingName;
            parameters[12].Value = model.ShippingStreet1;
            parameters[13].Value = model.ShippingStreet2;
            parameters[14].Value = model.ShippingStreet3;
            parameters[15].Value = model.ShippingCity;
            parameters[16].Value = model.ShippingCountryCode;
            parameters[17].Value = model.ShippingCountryName;
            parameters[18].Value = model.ShippingState;
            parameters[19].Value = model.ShippingPostalCode;
            parameters[20].Value = model.ShippingPhone;
            parameters[21].Value = model.ShipServiceLevel;
            parameters[22].Value = model.ConfirmStatus;
            parameters[23].Value = model.Updater;
            parameters[24].Value = model.UpdateTime;
            parameters[25].Value = model.SellerID;

            // Runs as a single statement; the result of ExecuteSql is not checked.
            QUASATOR.DAL.UserDbHelperSQL.ExecuteSql(Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);
        }


        /// <summary>
        /// 根据亚马逊订单号获取订单信息
        /// </summary>
        public void GetOrderByOrderID(MarketplaceWebServiceOrders.MarketplaceWebServiceOrders client, QUASATOR.Model.SystemManage.Amazon_Account account, string OrderID)
        {
            // Same dispatch as the item download. A missing account ends the call quietly,
            // InitAccountAuthorization runs with true, and an SP-API service sends the call to
            // NewGetOrderByOrderID.
            Amazon_AccountNew account1 = new Amazon_AccountBusiness(this.tokenResponse).GetAccount(account.SellerID);
            if (account1 == null) return;
            //账号的授权方式设置好

            new Amazon_AccountBusiness(this.tokenResponse).InitAccountAuthorization(account1, true);
            if (account1.SPAuthAccount?.Service != null)
            {
                NewGetOrderByOrderID(account1.SPAuthAccount?.Service, account, OrderID);
                return;
            }

            // GetOrder takes a list of ids; this one holds only the given id, without the bracket
            // stripping used for items.
            List<string> listOrderId = new List<string>();
            listOrderId.Add(OrderID);
            GetOrderRequest request = new GetOrderRequest();
            request.SellerId = account.MerchantId;

            request.MWSAuthToken = account.MWSAuthToken;
            request.AmazonOrderId = listOrderId;
            GetOrderResponse response = client.GetOrder(request);


            // A null MWS response returns without an exception or a write.
            if (response == null)
                return;

            if (response.IsSetGetOrderResult())
            {
                Model.SaleManage.Amazon_Orders order_api = null;
                // Each returned order is mapped and saved on its own. If one throws, the orders
                // before it are already stored and the later ones are not.
                foreach (Order or in response.GetOrderResult.Orders)
                {
                    try
                    {
                        order_api = new Model.SaleManage.Amazon_Orders();
                        order_api.SellerID = account.SellerID;
                        order_api.OrderId = or.AmazonOrderId;
                        order_api.OrderStatus = or.OrderStatus.ToString();
                        order_api.SalesChannel = account.MarketplaceName;
                        order_api.OrderChannel = or.OrderChannel;
                        if (or.OrderTotal != null)
                        {
                            order_api.OrderAmount = Convert.ToDecimal(or.OrderTotal.Amount);
                            order_api.OrderCurrency = or.OrderTotal.CurrencyCode;
                        }
                        else
                        {
                            // A missing OrderTotal stores an amount of 0 and an empty currency.
                            order_api.OrderAmount = 0M;
                            order_api.OrderCurrency = "";
                        }
                        // PurchaseDate passes through GetSiteTimeByMarketPalceName with the
                        // account's marketplace name. LastUpdateDate is stored in UTC, so
                        // AddByOrderID compares it against UTC values written earlier by this same
                        // mapping.
                        order_api.PurchaseDate = Common.CurrencyHelper.GetSiteTimeByMarketPalceName(account.MarketplaceName, or.PurchaseDate);
                        order_api.LastUpdateDate = or.LastUpdateDate.ToUniversalTime();
                        // Dates equal to DateTime.MinValue count as absent and leave the model
                        // property unset, which AddByOrderID then treats as "keep the stored
                        // date".
                        if (or.EarliestShipDate > DateTime.MinValue) order_api.EarliestShipDate = or.EarliestShipDate;
                        if (or.LatestShipDate > DateTime.MinValue) order_api.LatestShipDate = or.LatestShipDate;
                        if (or.EarliestDeliveryDate > DateTime.MinValue) order_api.EarliestDeliveryDate = or.EarliestDeliveryDate;
                        if (or.LatestDeliveryDate > DateTime.MinValue) order_api.LatestDeliveryDate = or.LatestDeliveryDate;
                        order_api.FulfillmentChannel = or.FulfillmentChannel.ToString();
                        // New orders start with DownOrderItem "0" and ConfirmStatus "0". For an
                        // existing order, AddByOrderID copies ConfirmStatus but not DownOrderItem.
                        order_api.DownOrderItem = "0";
                        order_api.Updater = "Sys";
                        order_api.UpdateTime = DateTime.Now;
                        order_api.UnshippedItemNumber = Decimal.ToInt32(or.NumberOfItemsUnshipped);
                        order_api.ConfirmStatus = "0";
                        if (or.IsSetShippingAddress())
                        {
                            order_api.ShippingName = or.ShippingAddress.Name;
                            order_api.ShippingStreet1 = or.ShippingAddress.AddressLine1;
                            order_api.ShippingStreet2 = or.ShippingAddress.AddressLine2;
                            if (!String.IsNullOrEmpty(or.ShippingAddress.AddressLine3))
                                order_api.ShippingStreet2 = order_api.ShippingStreet2 + " " + or.ShippingAddress.AddressLine3;
                            if (String.IsNullOrEmpty(order_api.ShippingStreet1))
                            {
                                order_api.ShippingStreet1 = order_api.ShippingStreet2;
                                order_api.ShippingStreet2 = "";
                            }
                            order_api.ShippingState = or.ShippingAddress.StateOrRegion;
                            // A null state with country code PR, in any letter case, is filled
                            // with "Puerto Rico". An empty, non-null state is left as it is.
                            if (order_api.ShippingState == null
                                && or.ShippingAddress.CountryCode != null
                                && or.ShippingAddress.CountryCode.ToUpper() == "PR")
                            {
                                order_api.ShippingState = "Puerto Rico";
                            }
                            order_api.ShippingCity = or.ShippingAddress.City;
                            order_api.ShippingCountryCode = or.ShippingAddress.CountryCode;
                            // ShippingCountryName is filled from the address's County field.
                            order_api.ShippingCountryName = or.ShippingAddress.County;
                            order_api.ShippingPostalCode = or.ShippingAddress.PostalCode;
                            order_api.ShippingPhone = or.ShippingAddress.Phone;
                        }

                        // Buyer fields are set only when the API marks them present and stay null
                        // otherwise. A stored empty email makes AddByOrderID refresh the row on
                        // every later call.
                        if (or.IsSetBuyerEmail())
                            order_api.BuyerEmail = or.BuyerEmail;
                        if (or.IsSetBuyerName())
                            order_api.BuyerName = or.BuyerName;

                        order_api.ShipServiceLevel = or.ShipServiceLevel;

                        order_api.ShippedItemNumber = Decimal.ToInt32(or.NumberOfItemsShipped);

                        // A fresh instance built with the same token does the save, so it writes
                        // to the same database.
                        new Amazon_OrderBusiness(this.tokenResponse).AddByOrderID(order_api);
                    }
                    catch (Exception ex)
                    {

                        throw ex;
                    }

                }
            }
            List<ExcuteData> excuteDataList = new List<ExcuteData>();
        }

        /// <summary>
        /// SP-API version of the order lookup. It sends one Orders request filtered by the
        /// account's MarketplaceId and this single order id, then passes each returned order
        /// through AddByOrderID.
        /// </summary>
        public void NewGetOrderByOrderID(AmazonSPAPISDK.AmazonSPAPIServiceClient service, QUASATOR.Model.SystemManage.Amazon_Account account, string orderID)
        {
            List<AmazonSPAPISDK.BaseEntity.RequestParameter> paras = new List<AmazonSPAPISDK.BaseEntity.RequestParameter>()
            {
                new AmazonSPAPISDK.BaseEntity.RequestParameter("MarketplaceIds",account.MarketplaceId, AmazonSPAPISDK.BaseEntity.EnumParametersType.Query),
                new AmazonSPAPISDK.BaseEntity.RequestParameter("AmazonOrderIds",new List<string>{orderID}, AmazonSPAPISDK.BaseEntity.EnumParametersType.Query)
            };

            var responseBase = service.MakeRequest(AmazonSPAPISDK.BaseEntity.EnumRequestType.Orders, typeof(AmazonSPAPISDK.Response.OrderListResponse), paras);

            // A failed response throws with ErrorInfo serialized to JSON.
            if (responseBase != null && responseBase.IsSuccess)
            {
                AmazonSPAPISDK.Response.OrderListResponse response = (AmazonSPAPISDK.Response.OrderListResponse)responseBase.DataInfo;

                List<AmazonSPAPISDK.Response.Order> orders = response.Payload.Orders;

                Model.SaleManage.Amazon_Orders order_api = null;
                foreach (var or in orders)
                {
                    try
                    {
                        order_api = new Model.SaleManage.Amazon_Orders();
                        order_api.SellerID = account.SellerID;
                        order_api.OrderId = or.AmazonOrderId;
                        order_api.OrderStatus = or.OrderStatus.ToString();
                        order_api.SalesChannel = account.MarketplaceName;
                        order_api.OrderChannel = or.OrderChannel;
                        if (or.OrderTotal != null)
                        {
                            order_api.OrderAmount = Convert.ToDecimal(or.OrderTotal.Amount);
                            order_api.OrderCurrency = or.OrderTotal.CurrencyCode;
                        }
                        else
                        {
                            order_api.OrderAmount = 0M;
                            order_api.OrderCurrency = "";
                        }
                        // Dates arrive as strings. Convert.ToDateTime of a null string yields
                        // DateTime.MinValue, and malformed text throws FormatException, which ends
                        // the loop for this and all later orders.
                        order_api.PurchaseDate = Common.CurrencyHelper.GetSiteTimeByMarketPalceName(account.MarketplaceName, Convert.ToDateTime(or.PurchaseDate));
                        order_api.LastUpdateDate = Convert.ToDateTime(or.LastUpdateDate).ToUniversalTime();

                        // Empty date strings are skipped, and parsed values equal to
                        // DateTime.MinValue are ignored too, so absent dates leave the model
                        // unset.
                        if (!String.IsNullOrEmpty(or.EarliestShipDate))
                        {
                            DateTime earliestShipDate = Convert.ToDateTime(or.EarliestShipDate);
                            if (earliestShipDate > DateTime.MinValue)
                                order_api.EarliestShipDate = earliestShipDate;
                        }
                        if (!String.IsNullOrEmpty(or.LatestShipDate))
                        {
                            DateTime latestShipDate = Convert.ToDateTime(or.LatestShipDate);
                            if (latestShipDate > DateTime.MinValue)
                                order_api.LatestShipDate = latestShipDate;
                        }
                        if (!String.IsNullOrEmpty(or.EarliestDeliveryDate))
                        {
                            DateTime earliestDeliveryDate = Convert.ToDateTime(or.EarliestDeliveryDate);
                            if (earliestDeliveryDate > DateTime.MinValue)
                                order_api.EarliestDeliveryDate = earliestDeliveryDate;
                        }
                        if (!String.IsNullOrEmpty(or.LatestDeliveryDate))
                        {
                            DateTime latestDeliveryDate = Convert.ToDateTime(or.LatestDeliveryDate);
                            if (latestDeliveryDate > DateTime.MinValue)
                                order_api.LatestDeliveryDate = latestDeliveryDate;
                        }

                        // Status, channel and fulfillment values go through ToString, and the same
                        // start values as the MWS path are used.
                        order_api.FulfillmentChannel = or.FulfillmentChannel.ToString();
                        order_api.DownOrderItem = "0";
                        order_api.Updater = "Sys";
                        order_api.UpdateTime = DateTime.Now;
                        order_api.UnshippedItemNumber = Decimal.ToInt32(or.NumberOfItemsUnshipped);
                        order_api.ConfirmStatus = "0";

                        AmazonSPAPISDK.Response.Address shippingAddress = or.ShippingAddress;
                        if (shippingAddress != null)
                        {
                            order_api.ShippingName = shippingAddress.Name;
                            order_api.ShippingStreet1 = shippingAddress.AddressLine1;
                            order_api.ShippingStreet2 = shippingAddress.AddressLine2;

                            if (!String.IsNullOrEmpty(or.ShippingAddress.AddressLine3))
                                order_api.ShippingStreet2 = order_api.ShippingStreet2 + " " + or.ShippingAddress.AddressLine3;
                            if (String.IsNullOrEmpty(order_api.ShippingStreet1))
                            {
                                order_api.ShippingStreet1 = order_api.ShippingStreet2;
                                order_api.ShippingStreet2 = "";
                            }
                            order_api.ShippingState = shippingAddress.StateOrRegion;
                            if (order_api.ShippingState == null
                                && shippingAddress.CountryCode != null
                                && shippingAddress.CountryCode.ToUpper() == "PR")
                            {
                                order_api.ShippingState = "Puerto Rico";
                            }
                            order_api.ShippingCity = shippingAddress.City;
                            order_api.ShippingCountryCode = shippingAddress.CountryCode;
                            order_api.ShippingCountryName = shippingAddress.County;
                            order_api.ShippingPostalCode = shippingAddress.PostalCode;
                            order_api.ShippingPhone = shippingAddress.Phone;

                        }



                        // When BuyerInfo is present, both fields are copied even if they are null.
                        // The MWS path checks each field separately.
                        AmazonSPAPISDK.Response.BuyerInfo buyerInfo = or.BuyerInfo;
                        if (buyerInfo != null)
                        {
                            order_api.BuyerEmail = buyerInfo.BuyerEmail;
                            order_api.BuyerName = buyerInfo.BuyerName;
                        }


                        order_api.ShipServiceLevel = or.ShipServiceLevel;

                        order_api.ShippedItemNumber = Decimal.ToInt32(or.NumberOfItemsShipped);

                        // Saved through AddByOrderID, so the same skip, insert and refresh rules
                        // apply as for MWS orders.
                        new Amazon_OrderBusiness(this.tokenResponse).AddByOrderID(order_api);
                    }
                    catch (Exception ex)
                    {

                        throw ex;
                    }

                }
            }
            else
            {
                throw new Exception(Newtonsoft.Json.JsonConvert.SerializeObject(responseBase.ErrorInfo));
            }
        }
        /// <summary>
        /// Creates an MWS orders client for the account's marketplace. ServiceURL comes from
        /// GetWebserviceURLByMarketPlaceName, and the credentials come from the account's
        /// AccessKeyId and SecretAccessKey.
        /// </summary>
        public static MarketplaceWebServiceOrders.MarketplaceWebServiceOrders GetOrderService(Model.SystemManage.Amazon_Account account)
        {

            MarketplaceWebServiceOrdersConfig con = new MarketplaceWebServiceOrdersConfig();
            con.ServiceURL = BaseBussiness.GetWebserviceURLByMarketPlaceName(account.MarketplaceName);
            return new MarketplaceWebServiceOrdersClient(account.AccessKeyId, account.SecretAccessKey, "", "2011-1-1", con);
        }

        /// <summary>
        /// Finds the account that owns an order in one SQL batch. The order's SellerID goes into a
        /// variable, then the first Amazon_Account row for that seller is read. Returns null when
        /// no account row comes back.
        /// </summary>
        public QUASATOR.Model.SystemManage.Amazon_Account GetAmazonAccountByOrderID(string OrderId)
        {
            StringBuilder strSql = new StringBuilder();
            // If no order matches, @SellerID stays NULL, and SellerID=@SellerID matches no account
            // row, so the method returns null.
            strSql.Append(" declare @SellerID nvarchar(50)  \n");
            strSql.Append(" select @SellerID=SellerID from Amazon_Orders where OrderId=@OrderId \n");
            strSql.Append(" select top 1 *  from Amazon_Account where SellerID=@SellerID \n");
            // The parameter type is inferred from the string value, so no length is fixed here.
            SqlParameter[] parameters = { new SqlParameter("@OrderId", OrderId) };

            DataSet ds = UserDbHelperSQL.Query(Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql.ToString(), parameters);

            QUASATOR.Model.SystemManage.Amazon_Account model = new Model.SystemManage.Amazon_Account();

            if (ds.Tables[0].Rows.Count > 0)
            {

                // Columns are read by name, so a missing column throws ArgumentException; NULL
                // columns become "" through ToString.
                if (ds.Tables[0].Rows[0]["RecordID"].ToString() != "")
                {
                    model.RecordID = ds.Tables[0].Rows[0]["RecordID"].ToString();
                }
                model.SellerID = ds.Tables[0].Rows[0]["SellerID"].ToString();
                model.AccessKeyId = ds.Tables[0].Rows[0]["AccessKeyId"].ToString();
                model.SecretAccessKey = ds.Tables[0].Rows[0]["SecretAccessKey"].ToString();
                model.MerchantId = ds.Tables[0].Rows[0]["MerchantId"].ToString();
                model.MarketplaceId = ds.Tables[0].Rows[0]["MarketplaceId"].ToString();
                model.MarketplaceName = ds.Tables[0].Rows[0]["MarketplaceName"].ToString();
                if (ds.Tables[0].Rows[0]["LastUpdateTime"].ToString() != "")
                {
                    model.LastUpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["LastUpdateTime"].ToString());
                }
                model.Updater = ds.Tables[0].Rows[0]["Updater"].ToString();
                if (ds.Tables[0].Rows[0]["UpdateTime"].ToString() != "")
                {
                    model.UpdateTime = DateTime.Parse(ds.Tables[0].Rows[0]["UpdateTime"].ToString());
                }
                // When AuthType, trimmed, equals "2", SecretAccessKey is replaced by its
                // DESDecrypt result using a key read from settings, and MWSAuthToken comes from
                // its own column. With any other AuthType, MWSAuthToken is set to the
                // SecretAccessKey value as stored.
                if (ds.Tables[0].Rows[0]["AuthType"].ToString().Trim() == "2")
                {
                    model.SecretAccessKey = Common.DefaultFunction.DESDecrypt(model.SecretAccessKey, SettingConfigHelper.GetSettingConfig("ScretKey"));
                    model.MWSAuthToken = ds.Tables[0].Rows[0]["MWSAuthToken"].ToString().Trim();
                }
                else
                {
                    model.MWSAuthToken = model.SecretAccessKey;
                }
                return model;
            }


            return null;
        }
    }

}
