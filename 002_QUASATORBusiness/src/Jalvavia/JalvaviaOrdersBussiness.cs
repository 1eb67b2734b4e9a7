/*
 * Backs the order screens with paged order lists, per-status counts, item, buyer and price
 * details, Excel-style export tables, and order status changes. Read methods first run
 * QueryParameterValid, which widens the date bounds to whole days and checks the delivery-type and
 * market values. They then query through repositories or hand-built parameterised SQL, and relabel
 * rows for display. The two update methods load the order, its items and a valid seller account,
 * validate every requested line, and only then write through the item repository. Each successful
 * change is also recorded in the system log.
 */
using QUASATOR.Common;
using QUASATOR.DAL.SqlSugar;
using QUASATOR.DAL.Jalvavia;
using QUASATOR.Model.Response;
using QUASATOR.Model.Jalvavia.Enum;
using QUASATOR.Model.Jalvavia.Orders.Request;
using QUASATOR.Model.Jalvavia.Orders.Response;
using QUASATOR.Model.Jalvavia;
using QUASATOR.Model;
using Jalvavia.Domain;
using Jalvavia.Domain.Response;
using Jalvavia.Domain.Request.Order;
using Jalvavia.Sdk.Marketplace.Exception;
using Jalvavia.Sdk.Marketplace.V3.Api;
using Jalvavia.Sdk.Marketplace.V3.Api.Request;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Transactions;
using System.Web;
using JalvaviaOrder = Jalvavia.Domain.Response.Order;
using Jalvavia.Domain.Response.Order;
using QUASATOR.DAL.DRAVOZASystem;
using SqlSugar;
using Newtonsoft.Json;

namespace QUASATOR.Business.Jalvavia
{
    /// <summary>
    /// Bound to the Jalvavia_Orders model through BaseServices. Every query and log entry depends
    /// on the TokenResponse given to the constructor.
    /// </summary>
    public class JalvaviaOrdersBussiness : BaseServices<QUASATOR.Model.Jalvavia.Jalvavia_Orders>
    {
        private readonly JalvaviaOrdersRepository jalvaviaOrdersRepository;
        private readonly JalvaviaOrderItemsRepository jalvaviaOrderItemsRepository;
        private readonly JalvaviaAccountsRepository jalvaviaAccountsRepository;
        private readonly SystemLogRepository systemLogRepository;
        /// <summary>
        /// Kept so the paged list query can pass the caller's IsRegister flag and UserID, which
        /// limit the rows the repository returns.
        /// </summary>
        private readonly QUASATOR.Model.Response.TokenResponse _tokenResponse;
        /// <summary>
        /// The order, item and account repositories share SQLConnString, while the log repository
        /// uses MainConnString. Both strings come from the base class after base(tokenResponse) has
        /// run.
        /// </summary>
        public JalvaviaOrdersBussiness(QUASATOR.Model.Response.TokenResponse tokenResponse) : base(tokenResponse)
        {
            _tokenResponse = tokenResponse;
            jalvaviaOrdersRepository = new JalvaviaOrdersRepository(SQLConnString);
            jalvaviaOrderItemsRepository = new JalvaviaOrderItemsRepository(SQLConnString);
            jalvaviaAccountsRepository = new JalvaviaAccountsRepository(SQLConnString);
            systemLogRepository = new SystemLogRepository(MainConnString);
        }
        /// <summary>
        /// totalCount is filled by the repository through ref. pageIndex starts at 1 and pageSize
        /// defaults to 20. Because the date bounds are passed by ref into QueryParameterValid, the
        /// repository receives them already widened to full-day timestamps.
        /// </summary>
        public List<JalvaviaOrdersQueryResponse> QueryJalvaviaOrderListByPage(string deliveryType, List<string> sellerIds, string marketplaceName, string orderId,
           string sku, string productType, string brand, string status, string itemId, string productName, string orderDateFrom, string orderDateEnd, ref int totalCount,
           int pageIndex = 1, int pageSize = 20)
        {
            #region 参数校验
            // Throws ArgumentException on a bad date, a reversed range, or an unknown delivery
            // type or market, so nothing is queried for invalid input.
            QueryParameterValid(deliveryType, marketplaceName, ref orderDateFrom, ref orderDateEnd);
            #endregion
            var ret = jalvaviaOrdersRepository.QueryJalvaviaOrderListByPage(deliveryType, sellerIds, marketplaceName, orderId, sku, productType, brand, status,
                itemId, productName, orderDateFrom, orderDateEnd, _tokenResponse.IsRegister, _tokenResponse.UserID, ref totalCount, pageIndex, pageSize);
            // A null or empty result is returned unchanged. Only non-empty lists are rewritten row
            // by row for display.
            if (ret != null && ret.Count > 0)
            {
                ret.ForEach(t =>
                {
                    // The stored currency value is replaced in place with whatever CurrencyHelper
                    // returns for it, so callers see the display form, not the raw value.
                    t.ProductPriceCurrency = CurrencyHelper.GetCurrencySymboByCurrencyID(t.ProductPriceCurrency);
                    t.PageUrl = GetJalvaviaUrl(t.ItemId);
                    // Each pair is a regex and its replacement, handed to AdjustImageSize. The
                    // patterns match the odnHeight and odnWidth values in the image URL, and each
                    // is paired with a replacement value of 40.
                    t.ImageURL = AdjustImageSize(t.ImageURL, new List<KeyValuePair<string, string>>
                        {new KeyValuePair<string, string>(@"odnHeight=(\d{0,})", "odnHeight=40"),
                         new KeyValuePair<string, string>(@"odnWidth=(\d{0,})", "odnWidth=40")});
                    t.ShipNodeTypeText = GetShipNodeTypeStr(t.ShipNode_Type);
                    // The market label comes from a substring test on MarketplaceName (see
                    // GetCnMart). Any other market yields an empty label.
                    t.Mart = GetCnMart(t.MarketplaceName);
                });
            }
            return ret;
        }

        public DataTable QueryExportDataByIDList(List<string> idList)
        {
            // Uses a connection string produced by DefaultFunction.ToDBConneactionDESDecrype from
            // the token's DBconnstr, not the SQLConnString the repositories use.
            BaseBLL<JalvaviaOrdersQueryResponse> bll = new BaseBLL<JalvaviaOrdersQueryResponse>(DefaultFunction.ToDBConneactionDESDecrype(TokenResponse.DBconnstr), false);
            // The Chinese column aliases become the export headers. Each CASE has no ELSE, so a
            // market, fulfilment type or status outside the listed values comes out as NULL. There
            // is one row per order item, because items are inner-joined.
            var sql = @"select case upper(a.MarketplaceName) when 'US' then '美国' when 'CA' then '加拿大' end as 国家,
                            o.SellerID as 店铺,o.PurchaseOrderId as 订单号,o.OrderDate as 订单日期,
                            case o.ShipNode_Type when '3PLFulfilled' then '第三方' when 'SellerFulfilled' then '自发货' when 'WFSFulfilled' then 'WFS' end as 发货类型,
                            i.Sku as SKU,i.ProductName as 标题,i.Amount as 数量,i.ProductPrice as 价格,i.UnitOfMeasurement as 单位,i.ProductPriceCurrency as 币种,
                            i.ShippingPrice as 运费,i.TaxPrice as 税费,
                            case i.OrderStatus when 'Acknowledged' then '已确认' when 'Cancelled' then '已取消' when 'Created' then '已付款' when 'Delivered' then '已交付' when 'Shipped' then '已发货' end as 状态,
                            o.ShippingName as 买家名称,o.EstimatedShipDate 发货日期,o.EstimatedDeliveryDate as 交货日期
                            from Jalvavia_Orders o
                            inner join Jalvavia_OrderItems i on o.PurchaseOrderId=i.PurchaseOrderId
                            left join Jalvavia_Account a on o.SellerID=a.SellerID ";

            var parameterList = new List<SugarParameter>();
            for (int index = 0; index < idList.Count; index++)
            {
                parameterList.Add(new SugarParameter($"@Id{index}", idList[index]));
            }
            sql += " where o.ID in (" + string.Join(",", parameterList.Select(p => p.ParameterName).ToArray()) + ") ";
            // Only the first table of the returned DataSet is used.
            return bll.GetDataSetAll(sql, parameterList).Tables[0];
        }

        /// <summary>
        /// Export by search filters. It mirrors the paged list's filters but builds the SQL itself.
        /// Unlike the list path, admin scoping is decided by the isadmin and currentUserId
        /// arguments rather than by the token.
        /// </summary>
        public DataTable QueryExportDataBySearch(string deliveryType, List<string> sellerIds, string marketplaceName, string orderId,
           string sku, string productType, string brand, string status, string itemId, string productName, string orderDateFrom, string orderDateEnd, bool isadmin, string currentUserId)
        {
            #region 参数校验
            QueryParameterValid(deliveryType, marketplaceName, ref orderDateFrom, ref orderDateEnd);
            #endregion

            // Same connection source as QueryExportDataByIDList.
            BaseBLL<JalvaviaOrdersQueryResponse> bll = new BaseBLL<JalvaviaOrdersQueryResponse>(DefaultFunction.ToDBConneactionDESDecrype(TokenResponse.DBconnstr), false);
            // Ends in "where 1=1" so every optional filter below can be appended uniformly as "
            // and ...".
            var sql = @"select case upper(a.MarketplaceName) when 'US' then '美国' when 'CA' then '加拿大' end as 国家,
                            o.SellerID as 店铺,o.PurchaseOrderId as 订单号,o.OrderDate as 订单日期,
                            case o.ShipNode_Type when '3PLFulfilled' then '第三方' when 'SellerFulfilled' then '自发货' when 'WFSFulfilled' then 'WFS' end as 发货类型,
                            i.Sku as SKU,i.ProductName as 标题,i.Amount as 数量,i.ProductPrice as 价格,i.UnitOfMeasurement as 单位,i.ProductPriceCurrency as 币种,
                            i.ShippingPrice as 运费,i.TaxPrice as 税费,
                            case i.OrderStatus when 'Acknowledged' then '已确认' when 'Cancelled' then '已取消' when 'Created' then '已付款' when 'Delivered' then '已交付' when 'Shipped' then '已发货' end as 状态,
                            o.ShippingName as 买家名称,o.EstimatedShipDate 发货日期,o.EstimatedDeliveryDate as 交货日期
                            from Jalvavia_Orders o
                            inner join Jalvavia_OrderItems i on o.PurchaseOrderId=i.PurchaseOrderId
                            left join Jalvavia_Account a on o.SellerID=a.SellerID where 1=1 ";
            var parameterList = new List<SugarParameter>();
            // Every filter is added only when its value is non-empty. Each adds exactly one
            // condition and its matching parameter, so the parameter names and the SQL stay in
            // step.
            if (StringHelper.IsNotNull(deliveryType))
            {
                sql += " and o.ShipNode_Type = @DeliveryType ";
                parameterList.Add(new SugarParameter("@DeliveryType", deliveryType));
            }
            if (sellerIds != null && sellerIds.Count > 0)
            {
                // Placeholders are numbered by position. Three sellers give
                // "@SellerId0,@SellerId1,@SellerId2", and the loop below binds the same names in
                // the same order.
                var strSellerList = string.Join(",", sellerIds.Select((t, index) => $"@SellerId{index}").ToArray());
                for (int index = 0; index < sellerIds.Count; index++)
                {
                    parameterList.Add(new SugarParameter($"@SellerId{index}", sellerIds[index]));
                }
                sql += $" and o.SellerID in ({strSellerList}) ";
            }
            if (StringHelper.IsNotNull(marketplaceName))
            {
                // The filter is on the left-joined account table. When it is set, orders without a
                // matching Jalvavia_Account row drop out.
                sql += " and a.MarketplaceName = @MarketplaceName ";
                parameterList.Add(new SugarParameter("@MarketplaceName", marketplaceName));
            }
            if (StringHelper.IsNotNull(orderId))
            {
                // One parameter serves both columns, so a fragment found in either the purchase
                // order id or the customer order id matches. For example, "123" matches "%123%".
                sql += " and (o.PurchaseOrderId like @OrderId or o.CustomerOrderId like @OrderId) ";
                parameterList.Add(new SugarParameter("@OrderId", '%' + orderId + '%'));
            }
            if (StringHelper.IsNotNull(sku))
            {
                sql += " and i.Sku like @Sku ";
                parameterList.Add(new SugarParameter("@Sku", '%' + sku + '%'));
            }
            if (StringHelper.IsNotNull(productType))
            {
                // The product type, brand and item id filters match against Jalvavia_Listing by
                // Sku. An order line with no listing row is excluded whenever one of these filters
                // is set.
                sql += " and exists(select 1 from Jalvavia_Listing l where l.Sku=i.Sku and l.ProductType like @ProductType) ";
                parameterList.Add(new SugarParameter("@ProductType", '%' + productType + '%'));
            }
            if (StringHelper.IsNotNull(brand))
            {
                sql += " and exists(select 1 from Jalvavia_Listing l where l.Sku=i.Sku and l.Brand like @Brand)  ";
                parameterList.Add(new SugarParameter("@Brand", '%' + brand + '%'));
            }
            if (StringHelper.IsNotNull(status))
            {
                // Status is matched exactly against the item status, not the order, so an order
                // with mixed item statuses exports only its matching lines.
                sql += " and i.OrderStatus= @OrderStatus ";
                parameterList.Add(new SugarParameter("@OrderStatus", status));
            }
            if (StringHelper.IsNotNull(productName))
            {
                sql += " and i.ProductName like @ProductName ";
                parameterList.Add(new SugarParameter("@ProductName", '%' + productName + '%'));
            }
            if (StringHelper.IsNotNull(itemId))
            {
                sql += " and exists(select 1 from Jalvavia_Listing l where l.Sku=i.Sku and l.ItemId like @ItemId)  ";
                parameterList.Add(new SugarParameter("@ItemId", '%' + itemId + '%'));
            }
            if (StringHelper.IsNotNull(orderDateFrom))
            {
                // These bounds arrive already widened by QueryParameterValid, to 00:00:00 on the
                // start day and 23:59:59 on the end day. Both comparisons are inclusive.
                sql += " and o.OrderDate >= @OrderDateFrom ";
                parameterList.Add(new SugarParameter("@OrderDateFrom", orderDateFrom));
            }
            if (StringHelper.IsNotNull(orderDateEnd))
            {
                sql += " and o.OrderDate <= @OrderDateEnd ";
                parameterList.Add(new SugarParameter("@OrderDateEnd", orderDateEnd));
            }

            //是否注册人
            if (!isadmin)
            {
                // A non-admin sees only accounts whose OpreationUser list contains ",<userId>".
                // The leading comma and a trailing comma (matched against the list with a comma
                // appended) keep an id from matching inside a longer id, assuming the stored list
                // is comma-prefixed.
                sql += " and CHARINDEX(@OpreationUser,a.OpreationUser + ',')>0";
                // The value is wrapped in commas on both sides, e.g. user 12 becomes ",12,". This
                // way ",12," is not found in ",112," or ",123,".
                parameterList.Add(new SugarParameter("@OpreationUser", "," + currentUserId + ","));
            }
            return bll.GetDataSetAll(sql, parameterList).Tables[0];
        }

        /// <summary>
        /// The US test runs first, so a value containing both "US" and "CA" gets the US label.
        /// Null, empty or other values return an empty string. The comparison upper-cases the
        /// input, so "us" also matches.
        /// </summary>
        private string GetCnMart(string mart)
        {
            if (string.IsNullOrEmpty(mart)) { return string.Empty; }
            if (mart.ToUpper().Contains("US"))
            {
                return "美国";
            }
            else if (mart.ToUpper().Contains("CA"))
            {
                return "加拿大";
            }
            return string.Empty;
        }
        /// <summary>
        /// Maps the three fulfilment codes to their display labels. Any other value, including
        /// null, yields an empty string rather than an error.
        /// </summary>
        public string GetShipNodeTypeStr(string shipNodeType)
        {
            var shipNodeTypeStr = string.Empty;
            switch (shipNodeType)
            {
                case "SellerFulfilled":
                    shipNodeTypeStr = "自发货";
                    break;
                case "WFSFulfilled":
                    shipNodeTypeStr = "WFS";
                    break;
                case "3PLFulfilled":
                    shipNodeTypeStr = "第三方";
                    break;
                default:
                    break;
            }
            return shipNodeTypeStr;
        }

        /// <summary>
        /// An empty or null itemId gives an empty URL. Otherwise the item id is placed into a fixed
        /// product-page path.
        /// </summary>
        public string GetJalvaviaUrl(string itemId)
        {
            if(string.IsNullOrEmpty(itemId)) { return string.Empty; }
            return $"https://www.jalvavia.com/ip/Mongoose-Durham-mountain-bike-21-speeds-29-inch-wheels-gray-mens-style/{itemId}?athbdg=L1300";
        }
        /// <summary>
        /// 参数校验
        /// </summary>
        /// <param name="deliveryType"></param>
        /// <param name="marketplaceName"></param>
        /// <param name="orderDateFrom"></param>
        /// <param name="orderDateEnd"></param>
        private void QueryParameterValid(string deliveryType, string marketplaceName, ref string orderDateFrom, ref string orderDateEnd)
        {
            // The date inputs are expected as day values. A day D becomes "D 00:00:00" here and "D
            // 23:59:59" below, and the ref parameters hand these widened strings back to the
            // caller for use in the query.
            if (!string.IsNullOrEmpty(orderDateFrom))
            {
                orderDateFrom = orderDateFrom + " " + "00:00:00";
                // The initial MaxValue is overwritten by TryParse. The check only tests whether
                // the widened string parses.
                DateTime fromDate = DateTime.MaxValue;
                if (!DateTime.TryParse(orderDateFrom, out fromDate))
                {
                    throw new ArgumentException("查询订单开始时间无效");
                }
            }
            if (!string.IsNullOrEmpty(orderDateEnd))
            {
                orderDateEnd = orderDateEnd + " " + "23:59:59";
                DateTime endDate = DateTime.MaxValue;
                if (!DateTime.TryParse(orderDateEnd, out endDate))
                {
                    throw new ArgumentException("查询订单结束时间无效");
                }
            }
            // Re-parses both widened strings, which are known to parse at this point, to reject a
            // start after the end. The same day for both passes, because 00:00:00 comes before
            // 23:59:59.
            if (!string.IsNullOrEmpty(orderDateFrom) && !string.IsNullOrEmpty(orderDateEnd))
            {
                DateTime fromDate = DateTime.MaxValue;
                DateTime.TryParse(orderDateFrom, out fromDate);
                DateTime endDate = DateTime.MaxValue;
                DateTime.TryParse(orderDateEnd, out endDate);
                if (fromDate > endDate)
                {
                    throw new ArgumentException("查询订单开始时间不能大于结束时间");
                }
            }
            // An empty deliveryType means no filter. Any other value must be one of the three
            // fulfilment codes, compared case-sensitively.
            if (!string.IsNullOrEmpty(deliveryType) && deliveryType != "WFSFulfilled" && deliveryType != "SellerFulfilled" && deliveryType != "3PLFulfilled")
            {
                throw new ArgumentException("订货方式取值[WFSFulfilled、SellerFulfilled、3PLFulfilled]");
            }
            // Likewise, an empty market means all markets. Otherwise only "US" or "CA" are
            // accepted, in upper case.
            if (!string.IsNullOrEmpty(marketplaceName) && marketplaceName != "US" && marketplaceName != "CA")
            {
                throw new ArgumentException("市场取值范围[US、CA]");
            }
        }

        /// <summary>
        /// 获取订单状态数据条数
        /// </summary>
        /// <param name="deliveryType"></param>
        /// <param name="marketplaceName"></param>
        /// <param name="orderId"></param>
        /// <param name="sku"></param>
        /// <param name="productType"></param>
        /// <param name="brand"></param>
        /// <param name="status"></param>
        /// <param name="itemId"></param>
        /// <param name="productName"></param>
        /// <param name="orderDateFrom"></param>
        /// <param name="orderDateEnd"></param>
        /// <returns></returns>
        public List<JalvaviaOrderStatusCountResponse> GetJalvaviaOrderStatusCount(string deliveryType, List<string> sellerIds, string marketplaceName, string orderId,
           string sku, string productType, string brand, string status, string itemId, string productName, string orderDateFrom, string orderDateEnd)
        {
            #region 参数校验
            QueryParameterValid(deliveryType, marketplaceName, ref orderDateFrom, ref orderDateEnd);
            #endregion
            // Receives the widened dates but no user or admin scoping, unlike the paged list call.
            return jalvaviaOrdersRepository.GetJalvaviaOrderStatusCount(deliveryType, sellerIds, marketplaceName, orderId, sku, productType, brand, status,
               itemId, productName, orderDateFrom, orderDateEnd);
        }

        /// <summary>
        /// Items of one purchase order, paged the same way as the order list, with totalCount set
        /// by the repository.
        /// </summary>
        public List<JalvaviaOrderItemsResponse> GetJalvaviaOrderItems(string purchaseOrderId, ref int totalCount,
            int pageIndex = 1, int pageSize = 20)
        {
            var ret = jalvaviaOrdersRepository.GetJalvaviaOrderItems(purchaseOrderId, ref totalCount, pageIndex, pageSize);
            if (ret != null && ret.Count > 0)
            {
                ret.ForEach(p =>
                {
                    // Applies the same currency and 40-pixel image rewriting as the order list,
                    // but builds no page URL or market label.
                    p.ProductPriceCurrency = CurrencyHelper.GetCurrencySymboByCurrencyID(p.ProductPriceCurrency);
                    p.ImageUrl = AdjustImageSize(p.ImageUrl, new List<KeyValuePair<string, string>>
                        {new KeyValuePair<string, string>(@"odnHeight=(\d{0,})", "odnHeight=40"),
                         new KeyValuePair<string, string>(@"odnWidth=(\d{0,})", "odnWidth=40")});
                });
            }
            return ret;
        }

        /// <summary>
        /// Returns the repository row as loaded, or null when no buyer record is found.
        /// </summary>
        public JalvaviaOrderBuyerInfoResponse GetOrderBuyerInfo(string purchaseOrderId)
        {
            var orderBuyerInfo = jalvaviaOrdersRepository.GetOrderBuyerInfo(purchaseOrderId);
            if (orderBuyerInfo != null)
            {
                var shippingAddress = new List<string>();
                shippingAddress.Add(orderBuyerInfo.ShippingAddress1);
                shippingAddress.Add(orderBuyerInfo.ShippingAddress2);
                shippingAddress.Add(orderBuyerInfo.ShippingCity);
                shippingAddress.Add(orderBuyerInfo.ShippingState);
                shippingAddress.Add(orderBuyerInfo.ShippingCountry);
                shippingAddress.Add(orderBuyerInfo.ShippingPostalCode);
                shippingAddress.Add(orderBuyerInfo.ShippingPhone);
            }
            return orderBuyerInfo;
        }

        public OrderItemPriceResponse GetOrderPriceInfo(string purchaseOrderId)
        {
            var orderItemDetailPriceList = jalvaviaOrdersRepository.GetOrderPriceInfo(purchaseOrderId);
            // Each line contributes tax + shipping + price × quantity. For example, price 10,
            // quantity 2, tax 1.5 and shipping 3 give 24.5.
            var total = orderItemDetailPriceList.Sum(t => t.TaxPrice + t.ShippingPrice + t.ProductPrice * t.Quantity);
            int quantity = 0;
            // Quantity stays 0 when no lines come back, and is otherwise the sum of line
            // quantities.
            if (orderItemDetailPriceList != null && orderItemDetailPriceList.Count > 0)
            {
                quantity = orderItemDetailPriceList.Sum(t => t.Quantity);
            }
            return new OrderItemPriceResponse { Total = total, Quantity = quantity, OrderItemDetailPriceList = orderItemDetailPriceList };
        }

        /// <summary>
        /// Acknowledges a whole order. Every check returns a failed JsonResult with code 500
        /// instead of throwing. Only after all checks pass is the item repository asked to mark the
        /// order acknowledged and the change logged.
        /// </summary>
        public async Task<JsonResult<JalvaviaOrder.OrderResponse>> UpdateOrderStatusAcknowledge(string purchaseOrderId)
        {
            if (string.IsNullOrEmpty(purchaseOrderId)) { return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "订单号不可为空"); }
            var jalvaviaOrders = jalvaviaOrdersRepository.QuerySingle(t => t.PurchaseOrderId == purchaseOrderId);
            if (jalvaviaOrders == null) { return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "无效的订单ID"); }
            var jalvaviaOrderItemList = jalvaviaOrderItemsRepository.Query(t => t.PurchaseOrderId == purchaseOrderId);
            if (jalvaviaOrderItemList == null || jalvaviaOrderItemList.Count == 0)
            {
                return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "未找到订单明细信息");
            }
            // Only the first item's status is checked, and it must be "Created". Items are not
            // checked one by one.
            if (jalvaviaOrderItemList.FirstOrDefault().OrderStatus != "Created")
            {
                return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "订单非已支付(Created)状态,不可操作");
            }
            // The seller must have an account row with IsValid "1". Without one the method stops
            // before touching any data.
            var jalvaviaAccount = jalvaviaAccountsRepository.QuerySingle(t => t.SellerID == jalvaviaOrders.SellerID && t.IsValid == "1");
            if (jalvaviaAccount == null)
            {
                return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, $"未查询到店铺{jalvaviaOrders.SellerID}授权信息");
            }
            try
            {
                // The log entry is written after the status change, so a failure in that change
                // leaves no log. The log uses HttpContext.Current, so the method needs an active
                // web request.
                jalvaviaOrderItemsRepository.AcknowledgedOrderItem(purchaseOrderId);
                string content = $"沃尔玛订单:{purchaseOrderId}订单状态变更为Acknowledged";
                systemLogRepository.SaveLog(TokenResponse.UserID, HttpContext.Current.Request.UserHostAddress, content, "4025", "Jalvavia Order");
                return JsonResult<JalvaviaOrder.OrderResponse>.Success(null, "成功");
            }
            catch (ApiException wex)
            {
                try
                {
                    JalvaviaErrorResponse err = JsonConvert.DeserializeObject<JalvaviaErrorResponse>(wex.Details);
                    return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "调用沃尔玛Acknowledage接口失败，错误明细:" + err?.errors?.error?.FirstOrDefault()?.description);
                }
                catch (Exception nex)
                {
                    return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "调用沃尔玛Acknowledage接口失败,错误明细:" + nex.Message);
                }
            }
            catch (Exception ex)
            {
                return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "调用沃尔玛Acknowledage接口失败,错误明细:" + ex.Message);
            }
        }

        /// <summary>
        /// Changes per-line status of a seller-fulfilled order. Each requested line is either a
        /// ship action ("Shiped") or a cancellation whose reason is the requested status. All lines
        /// are validated first; cancellations are then written, then shipments.
        /// </summary>
        public async Task<JsonResult<JalvaviaOrder.OrderResponse>> UpdateOrderStatus(UpdateOrderStatusRequest request)
        {
            if (string.IsNullOrEmpty(request.PurchaseOrderId)) { return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "订单号不可为空"); }
            if (request.OrderItemList == null || request.OrderItemList.Count == 0)
            {
                return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "OrderItemList数组不可为空");
            }

            // "Shiped", as spelled here, is the accepted request value for shipping. The other
            // five values are cancellation reasons.
            var orderStatuList = new List<string> { "Shiped", "CUSTOMER_REQUESTED_SELLER_TO_CANCEL", "SELLER_CANCEL_PRICING_ERROR", "SELLER_CANCEL_OUT_OF_STOCK",
            "SELLER_CANCEL_FRAUD_STOP_SHIPMENT","SELLER_CANCEL_ADDRESS_NOT_SERVICEABLE"};

            var jalvaviaOrders = jalvaviaOrdersRepository.QuerySingle(t => t.PurchaseOrderId == request.PurchaseOrderId);
            if (jalvaviaOrders == null) { return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "无效的订单ID"); }
            // Other fulfilment types are refused before any item is loaded.
            if (jalvaviaOrders.ShipNode_Type != "SellerFulfilled") { return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "仅支持自发货修改订单状态"); }

            var jalvaviaOrderItemList = jalvaviaOrderItemsRepository.Query(t => t.PurchaseOrderId == request.PurchaseOrderId);
            if (jalvaviaOrderItemList == null || jalvaviaOrderItemList.Count == 0)
            {
                return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "未找到订单明细信息");
            }

            var jalvaviaAccount = jalvaviaAccountsRepository.QuerySingle(t => t.SellerID == jalvaviaOrders.SellerID && t.IsValid == "1");
            if (jalvaviaAccount == null)
            {
                return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, $"未查询到店铺{jalvaviaOrders.SellerID}授权信息");
            }

            var cacelOrderItems = new List<JalvaviaOrderLine>();
            var orderShipLines = new List<OrderShipLine>();
            string validResult = string.Empty;
            // A return inside this lambda ends only the current line's checks. Later lines are
            // still checked, so validResult holds the message of the last failing line. Lines that
            // passed may already be in the two lists, but nothing is written while validResult is
            // set.
            request.OrderItemList.ForEach(t =>
            {
                if (string.IsNullOrEmpty(t.OrderStatus))
                {
                    validResult = "订单状态不可为空";
                    return;
                }
                if (!orderStatuList.Any(m => m == t.OrderStatus))
                {
                    validResult = $"可修改状态仅支持如下:" + string.Join("、", orderStatuList.ToArray());
                    return;
                }
                if (string.IsNullOrEmpty(t.LineNumber))
                {
                    validResult = "LineNumber不可为空";
                    return;
                }
                // Equals makes the LineNumber match exact and case-sensitive against the stored
                // items.
                var orderItem = jalvaviaOrderItemList.FirstOrDefault(z => z.LineNumber.Equals(t.LineNumber));
                if (orderItem == null)
                {
                    validResult = "无效的LineNumber";
                    return;
                }
                if (t.OrderStatus.Equals("CUSTOMER_REQUESTED_SELLER_TO_CANCEL") || t.OrderStatus.Equals("SELLER_CANCEL_PRICING_ERROR")
                        || t.OrderStatus.Equals("SELLER_CANCEL_OUT_OF_STOCK") || t.OrderStatus.Equals("SELLER_CANCEL_FRAUD_STOP_SHIPMENT")
                        || t.OrderStatus.Equals("SELLER_CANCEL_ADDRESS_NOT_SERVICEABLE"))
                {
                    // An item may not be cancelled while it is Created or Delivered, or once more
                    // than 4 hours have passed since its ShipDateTime. For example, shipped 5
                    // hours ago gives 5 > 4 and is refused, while shipped 3 hours ago is allowed.
                    if (orderItem.OrderStatus == "Created" || orderItem.OrderStatus == "Delivered" || (orderItem.OrderStatus == "Shipped" && (DateTime.Now - orderItem.ShipDateTime.Value).TotalHours > 4))
                    {
                        validResult = "已创建、已交付、发货时间超过4小时不允许取消";
                        return;
                    }

                    cacelOrderItems.Add(new JalvaviaOrderLine
                    {
                        LineNumber = t.LineNumber,
                        OrderLineStatuses = new JalvaviaOrderLineStatuses
                        {
                            OrderLineStatus = new List<OrderCancelLineStatus>
                            {
                                new OrderCancelLineStatus
                                {
                                    // The requested status string itself is stored as the
                                    // cancellation reason, and is read back from here when the
                                    // cancellation is written below.
                                    CancellationReason = t.OrderStatus,
                                    Status = "Cancelled",
                                    StatusQuantity = new JalvaviaStatusQuantity { Amount = "1",UnitOfMeasurement=orderItem.UnitOfMeasurement}
                                }
                            }
                        }
                    });
                }
                // A line whose status is not a cancel reason and not "Shiped" has already been
                // rejected by the list check, so at most one of these two branches runs per line.
                if (t.OrderStatus.Equals("Shiped"))
                {
                    if (string.IsNullOrEmpty(t.MethodCode) || string.IsNullOrEmpty(t.TrackingNumber) || string.IsNullOrEmpty(t.Carrier) || string.IsNullOrEmpty(t.ShipDateTime))
                    {
                        validResult = "当修改状态为Shiped状态时 MethodCode、TrackingNumber、Carrier、ShipDateTime不可为空";
                        return;
                    }
                    // Only Created or Acknowledged items can be shipped.
                    if (orderItem.OrderStatus != "Created" && orderItem.OrderStatus != "Acknowledged")
                    {
                        validResult = "订单状态为已创建、已确认才允许发货";
                        return;
                    }
                    var methodCodeList = new List<string> { "Standard", "Express", "OneDay", "Freight", "WhiteGlove", "Value" };

                    if (!methodCodeList.Contains(t.MethodCode))
                    {
                        validResult = $"MethodCode仅支持:" + string.Join(",", methodCodeList.ToArray());
                        return;
                    }

                    // Convert.ToDateTime throws if ShipDateTime cannot be parsed. This step sits
                    // outside the try blocks below, so that exception leaves the method.
                    var shipDateTime = Convert.ToDateTime(t.ShipDateTime);
                    // longtime is the ship time shifted to the site time for the account's
                    // MarketplaceName, then converted to a number by DateTimeUtil. The unshifted
                    // value is kept as LocalShipDateTime, and that is what gets saved.
                    long longtime = DateTimeUtil.ConvertDateTimeToInt(DateTimeUtil.GetSiteTimeByMarketPalceName(jalvaviaAccount.MarketplaceName, shipDateTime));
                    orderShipLines.Add(new OrderShipLine
                    {
                        LineNumber = t.LineNumber,
                        SellerOrderId = jalvaviaOrders.CustomerOrderId,
                        OrderLineStatuses = new OrderShipLineStatuses
                        {
                            OrderLineStatus = new List<OrderShipLineStatus>
                            {
                                new OrderShipLineStatus
                                {
                                    Status="Shipped",
                                    StatusQuantity=new ShipStatusQuantity{UnitOfMeasurement=orderItem.UnitOfMeasurement,Amount="1"},
                                    TrackingInfo=new ShipTrackingInfo
                                    {
                                        ShipDateTime=longtime,
                                        LocalShipDateTime=shipDateTime,
                                        MethodCode=t.MethodCode,
                                        TrackingNumber=t.TrackingNumber,
                                        CarrierName=new CarrierName{Carrier=t.Carrier}
                                    }
                                }
                            }
                        }
                    });
                }
            });
            if (!string.IsNullOrEmpty(validResult))
            {
                return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, validResult);
            }

            // Cancellations run before shipments. If any cancellation throws, the method returns
            // and no shipment is written. Cancellations that already succeeded stay in place,
            // because nothing rolls them back.
            if (cacelOrderItems != null && cacelOrderItems.Count > 0)
            {
                try
                {
                    cacelOrderItems.ForEach(m =>
                    {
                        var cancellationReason = m.OrderLineStatuses.OrderLineStatus?.FirstOrDefault()?.CancellationReason;
                        // Each line is written one at a time, using the reason taken from its
                        // single status entry.
                        jalvaviaOrderItemsRepository.CancelOrderItem(cancellationReason, request.PurchaseOrderId, m.LineNumber);
                    });
                    // A single log entry lists all cancelled line numbers joined by commas,
                    // written only after every line succeeds.
                    string content = $"沃尔玛订单:{request.PurchaseOrderId},LineNumber编号:{string.Join(",", cacelOrderItems.Select(k => k.LineNumber).ToArray())}订单状态变更为Cancelled";
                    systemLogRepository.SaveLog(TokenResponse.UserID, HttpContext.Current.Request.UserHostAddress, content, "4025", "Jalvavia Order");
                }
                catch (ApiException wex)
                {
                    try
                    {
                        JalvaviaErrorResponse err = JsonConvert.DeserializeObject<JalvaviaErrorResponse>(wex.Details);
                        return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "调用沃尔玛订单Cancel接口失败，错误明细:" + err?.errors?.error?.FirstOrDefault()?.description);
                    }
                    catch (Exception nex)
                    {
                        return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "调用沃尔玛订单Cancel接口失败,错误明细:" + nex.Message);
                    }
                }
                catch (Exception ex)
                {
                    return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, ex.Message);
                }
            }

            // Reached only when there were no cancellations or all of them succeeded. A failure
            // part-way leaves earlier lines shipped and writes no log.
            if (orderShipLines != null && orderShipLines.Count > 0)
            {
                try
                {
                    orderShipLines.ForEach(m =>
                    {
                        var trackInfo = m.OrderLineStatuses.OrderLineStatus.FirstOrDefault().TrackingInfo;
                        var localShipDateTime = trackInfo.LocalShipDateTime;
                        // The saved ship time is the local one as entered. The site-converted
                        // number stays only in the built ShipDateTime field.
                        jalvaviaOrderItemsRepository.ShipedOrderItem(trackInfo.CarrierName?.Carrier, trackInfo.TrackingNumber, trackInfo.MethodCode, localShipDateTime, request.PurchaseOrderId, m.LineNumber);
                    });

                    string content = $"沃尔玛订单:{request.PurchaseOrderId},LineNumber编号:{string.Join(",", orderShipLines.Select(k => k.LineNumber).ToArray())}订单状态变更为Shipped";
                    systemLogRepository.SaveLog(TokenResponse.UserID, HttpContext.Current.Request.UserHostAddress, content, "4025", "Jalvavia Order");
                }
                catch (ApiException wex)
                {
                    try
                    {
                        JalvaviaErrorResponse err = JsonConvert.DeserializeObject<JalvaviaErrorResponse>(wex.Details);
                        return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "调用沃尔玛订单Shiped接口失败，错误明细:" + err?.errors?.error?.FirstOrDefault()?.description);
                    }
                    catch (Exception nex)
                    {
                        return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, "调用沃尔玛订单Shiped接口失败,错误明细:" + nex.Message);
                    }
                }
                catch (Exception ex)
                {
                    return JsonResult<JalvaviaOrder.OrderResponse>.Fail(null, 500, ex.Message);
                }
            }

            // Also returned when nothing needed writing, which cannot happen after validation,
            // since every valid line lands in one of the two lists.
            return JsonResult<JalvaviaOrder.OrderResponse>.Success(null, "");
        }
    }
}
