/*
 * Reads Jalvavia marketplace order data from SQL Server: a filtered, paged order list, per-status
 * order counts under the same filters, and one order's item lines, buyer details and price
 * breakdown. The two list queries build raw SQL text and collect named SugarParameters alongside
 * it. They append each filter clause only when its input string is non-empty. The other three
 * methods look up a single purchase order id, through SqlSugar's query builder or a fixed
 * parameterized statement. The class keeps no fields of its own and reads everything through Db
 * from BaseRepository, so its methods can be called in any order.
 */
using Newtonsoft.Json;
using QUASATOR.DAL.SqlSugar;
using QUASATOR.Model.Jalvavia;
using QUASATOR.Model.Jalvavia.Orders.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUASATOR.DAL.Jalvavia
{
    public class JalvaviaOrdersRepository : BaseRepository<Jalvavia_Orders>
    {
        public JalvaviaOrdersRepository(string strConnectionString) : base(strConnectionString)
        {

        }

        #region 分页查询 
        /// <summary>
        /// Returns one page of orders, one row per purchase order, and writes the count of all
        /// matching orders into totalCount. pageIndex is 1-based. Null or empty filter strings are
        /// ignored. When isadmin is false, only orders whose account lists currentUserId in
        /// OpreationUser are returned.
        /// </summary>
        public List<JalvaviaOrdersQueryResponse> QueryJalvaviaOrderListByPage(string deliveryType, List<string> sellerIds, string marketplaceName, string orderId,
           string sku, string productType, string brand, string status, string itemId, string productName, string orderDateFrom, string orderDateEnd, bool isadmin, string currentUserId,
           ref int totalCount, int pageIndex = 1, int pageSize = 20)
        {
            // The inner query keeps only the item line with the lowest LineNumber per order (rk =
            // 1). Product, SKU, status and listing columns therefore describe that first line,
            // while the four subqueries count and total every line of the order. Orders with no
            // item lines drop out, because rk is then null. OrderStatusText is NULL for any status
            // other than the five listed. RowNumber numbers rows newest OrderDate first, and
            // paging slices on it. The trailing WHERE 1 = 1 lets every filter be appended as AND
            // against the columns of the outer alias t.
            var sql = @" SELECT ROW_NUMBER() OVER (ORDER BY t.OrderDate DESC) AS RowNumber,
                                   *
                            FROM
                            (
                                SELECT a.ID,
                                       a.SellerID,
                                       a.PurchaseOrderId,
                                       a.CustomerOrderId,
                                       a.CustomerEmailId,
                                       a.OrderDate,
                                       a.EstimatedShipDate,
                                       a.ShippingName,
                                       a.ShippingAddress1,
                                       a.ShippingAddress2,
                                       a.ShippingCity,
                                       a.ShippingState,
                                       a.ShippingPostalCode,
                                       a.ShippingCountry,
                                       a.ShipNode_Type,
                                       b.ProductName,
                                       b.Sku,
                                       b.OrderStatus,
                                       CASE b.OrderStatus
                                           WHEN 'Acknowledged' THEN
                                               '已确认'
                                           WHEN 'Cancelled' THEN
                                               '已取消'
                                           WHEN 'Created' THEN
                                               '已付款'
                                           WHEN 'Delivered' THEN
                                               '已交付'
                                           WHEN 'Shipped' THEN
                                               '已发货'
                                       END AS OrderStatusText,
                                       b.Brand,
                                       b.ProductType,
                                       b.TrackingNumber,
                                       b.ImageURL,
                                       b.ItemId,
                                       b.ProductPrice,
                                       b.ProductPriceCurrency,
                                       c.MarketplaceName,
                                       (
                                           SELECT COUNT(1)
                                           FROM [Jalvavia_OrderItems]
                                           WHERE PurchaseOrderId = a.PurchaseOrderId
                                       ) AS OrderDetailCount,
                                       (
                                           SELECT SUM(ProductPrice)
                                           FROM [dbo].[Jalvavia_OrderItems]
                                           WHERE PurchaseOrderId = a.PurchaseOrderId
                                       ) AS OrderAmount,
                                       (
                                           SELECT SUM(ShippingPrice)
                                           FROM [dbo].[Jalvavia_OrderItems]
                                           WHERE PurchaseOrderId = a.PurchaseOrderId
                                       ) AS OrderShippingAmount,
                                       (
                                           SELECT SUM(TaxPrice)
                                           FROM [dbo].[Jalvavia_OrderItems]
                                           WHERE PurchaseOrderId = a.PurchaseOrderId
                                       ) AS OrderTaxAmount,
                                       c.OpreationUser
                                FROM [Jalvavia_Orders] AS a
                                    LEFT JOIN
                                    (
                                        SELECT ROW_NUMBER() OVER (PARTITION BY PurchaseOrderId ORDER BY LineNumber ASC) AS rk,
                                               m.PurchaseOrderId,
                                               m.ProductName,
                                               m.Sku,
                                               m.OrderStatus,
                                               m.TrackingNumber,
                                               m.ProductPrice,
                                               m.ProductPriceCurrency,
                                               n.Brand,
                                               n.ProductType,
                                               n.ImageURL,
                                               n.ItemId
                                        FROM [Jalvavia_OrderItems] AS m
                                            LEFT JOIN Jalvavia_Listing AS n
                                                ON m.Sku = n.Sku and m.SellerID=n.SellerID
                                    ) AS b
                                        ON a.PurchaseOrderId = b.PurchaseOrderId
                                    LEFT JOIN [Jalvavia_Account] AS c
                                        ON a.SellerID = c.SellerID
                                WHERE b.rk = 1
                            ) AS t
                            WHERE 1 = 1  ";

            // Collects every parameter the finished SQL refers to; the same array is passed to
            // both the count query and the page query.
            List<SugarParameter> models = new List<SugarParameter>();

            string sellerStr = string.Empty;
            // Each seller gets its own numbered placeholder, so the ids are bound rather than
            // spliced into the text. For example, ["S1","S2"] yields "@SellerId0,@SellerId1" with
            // matching parameters. A null or empty list leaves sellerStr empty, which skips the
            // seller clause below.
            if (sellerIds != null && sellerIds.Count > 0)
            {
                sellerStr = string.Join(",", sellerIds.Select((t, i) => "@SellerId" + i).ToArray());
                models.AddRange(sellerIds.Select((t, i) => new SugarParameter("@SellerId" + i, t)));
            }
            // Each entry is (SQL clause, value that decides whether it applies, parameter to
            // bind). LIKE filters wrap the input in % for a contains match, e.g. sku "AB" binds
            // "%AB%". The seller entry carries a null parameter because its parameters were
            // already added above.
            var dicWheres = new List<Tuple<string, string, SugarParameter>>()
            {
                new Tuple<string, string, SugarParameter>( "AND ShipNode_Type=@DeliveryType",deliveryType,new SugarParameter("@DeliveryType", deliveryType)),
                new Tuple<string, string, SugarParameter>( "AND SellerID in ("+ sellerStr + ")",sellerStr,null),
                new Tuple<string, string, SugarParameter>( "AND MarketplaceName=@MarketplaceName",marketplaceName,new SugarParameter("@MarketplaceName", marketplaceName)),
                new Tuple<string, string, SugarParameter>( "AND (PurchaseOrderId like @OrderId OR CustomerOrderId like @OrderId)",orderId,new SugarParameter("@OrderId", $"%{orderId}%")),
                new Tuple<string, string, SugarParameter>( "AND Sku LIKE @Sku ",sku,new SugarParameter("@Sku", $"%{sku}%")),
                new Tuple<string, string, SugarParameter>( "AND ProductType LIKE @ProductType ",productType,new SugarParameter("@ProductType", $"%{productType}%")),
                new Tuple<string, string, SugarParameter>( "AND Brand LIKE @Brand ",brand,new SugarParameter("@Brand", $"%{brand}%")),
                new Tuple<string, string, SugarParameter>( "AND OrderStatus=@OrderStatus ",status,new SugarParameter("@OrderStatus",status)),
                new Tuple<string, string, SugarParameter>( "AND ProductName LIKE @ProductName ",productName,new SugarParameter("@ProductName", $"%{productName}%")),
                new Tuple<string, string, SugarParameter>( "AND ItemId LIKE @ItemId ",itemId,new SugarParameter("@ItemId", $"%{itemId}%")),

                new Tuple<string, string, SugarParameter>( "AND OrderDate>=@OrderDateFrom ",orderDateFrom,new SugarParameter("@OrderDateFrom", orderDateFrom)),
                new Tuple<string, string, SugarParameter>( "AND OrderDate<=@OrderDateEnd ",orderDateEnd,new SugarParameter("@OrderDateEnd", orderDateEnd))
            };

            // The match is a substring search for "," + currentUserId + "," in OpreationUser with a
            // comma appended, so OpreationUser is expected to hold comma-led ids; e.g. user 7
            // matches ",7" but not ",70".
            if (!isadmin)
            {
                dicWheres.Add(new Tuple<string, string, SugarParameter>("AND CHARINDEX(@OpreationUser,OpreationUser + ',')>0 ", currentUserId, new SugarParameter("@OpreationUser", "," + currentUserId + ",")));
            }


            // Clauses are appended in list order, and an entry is used only when its guard string
            // is non-empty. Its parameter is therefore added only when the SQL mentions it. The
            // OrderId parameter is referenced twice in its clause but bound once.
            dicWheres.ForEach(p =>
            {
                if (!string.IsNullOrEmpty(p.Item2))
                {
                    sql += " " + p.Item1;
                    if (p.Item3 != null)
                    {
                        models.Add(p.Item3);
                    }
                }
            });
            // Counts all matching orders by wrapping the filtered query, before paging is applied,
            // so totalCount is set before the page is read.
            totalCount = Db.Ado.GetInt("SELECT count(1) from (" + sql + ") as m", models.ToArray());

            // RowNumber starts at 1, so page n covers rows (n-1)*size+1 through n*size. For
            // example, pageIndex 3 and pageSize 20 keep RowNumber 41 to 60. The bounds are
            // integers concatenated into the text, not parameters.
            var pageSql = @"SELECT * FROM ( " + sql + ") AS m WHERE  m.RowNumber > " + (pageIndex - 1) * pageSize + " AND m.RowNumber <= " + pageSize * pageIndex;

            var pageData = Db.Ado.SqlQuery<JalvaviaOrdersQueryResponse>(pageSql, models.ToArray());
            return pageData.ToList();
        }
        #endregion

        #region 订单状态汇总 
        /// <summary>
        /// Counts orders per status under the same filters as the paged list and returns one row
        /// per OrderStatus value found. It takes no admin or user arguments, so no OpreationUser
        /// restriction applies here.
        /// </summary>
        public List<JalvaviaOrderStatusCountResponse> GetJalvaviaOrderStatusCount(string deliveryType, List<string> sellerIds, string marketplaceName, string orderId,
           string sku, string productType, string brand, string status, string itemId, string productName, string orderDateFrom, string orderDateEnd)
        {
            // Filters apply directly to the joined tables here rather than to a derived table. The
            // status counted is that of each order's first item line (rk = 1).
            var sql = @" SELECT COUNT(1) AS OrderCount,OrderStatus
                            FROM[Jalvavia_Orders] AS a
                                LEFT JOIN
                                (
                                    SELECT ROW_NUMBER() OVER (PARTITION BY PurchaseOrderId ORDER BY LineNumber ASC) AS rk,
                                           m.PurchaseOrderId,
                                           m.ProductName,
                                           m.Sku,
                                           m.OrderStatus,
                                           n.Brand,
                                           n.ProductType
                                    FROM[Jalvavia_OrderItems] AS m
                                        LEFT JOIN Jalvavia_Listing AS n
                                            ON m.Sku = n.Sku
                                ) AS b
                                    ON a.PurchaseOrderId = b.PurchaseOrderId
                                LEFT JOIN[Jalvavia_Account] AS c
                                    ON a.SellerID = c.SellerID
                            WHERE b.rk = 1 ";

            List<SugarParameter> models = new List<SugarParameter>();

            string sellerStr = string.Empty;
            // Same numbered-placeholder scheme as the paged query; an empty or null list skips the
            // seller clause.
            if (sellerIds != null && sellerIds.Count > 0)
            {
                sellerStr = string.Join(",", sellerIds.Select((t, i) => "@SellerId" + i).ToArray());
                models.AddRange(sellerIds.Select((t, i) => new SugarParameter("@SellerId" + i, t)));
            }
            // Same clause, guard and parameter scheme as the paged query. The seller clause
            // qualifies SellerID with a because the account table c, joined on that column, has it
            // too.
            var wheres = new List<Tuple<string, string, SugarParameter>>()
            {
                new Tuple<string, string, SugarParameter>( "AND ShipNode_Type=@DeliveryType",deliveryType,new SugarParameter("@DeliveryType", deliveryType)),
                new Tuple<string, string, SugarParameter>( "AND a.SellerID in ("+ sellerStr + ")",sellerStr,null),
                new Tuple<string, string, SugarParameter>( "AND MarketplaceName=@MarketplaceName",marketplaceName,new SugarParameter("@MarketplaceName", marketplaceName)),
                new Tuple<string, string, SugarParameter>( "AND (PurchaseOrderId LIKE @OrderId OR CustomerOrderId LIKE @OrderId)",orderId,new SugarParameter("@OrderId", $"%{orderId}%")),
                new Tuple<string, string, SugarParameter>( "AND Sku LIKE @Sku ",sku,new SugarParameter("@Sku", $"%{sku}%")),
                new Tuple<string, string, SugarParameter>( "AND ProductType LIKE @ProductType ",productType,new SugarParameter("@ProductType", $"%{productType}%")),
                new Tuple<string, string, SugarParameter>( "AND Brand LIKE @Brand ",brand,new SugarParameter("@Brand", $"%{brand}%")),
                new Tuple<string, string, SugarParameter>( "AND OrderStatus=@OrderStatus ",status,new SugarParameter("@OrderStatus",status)),
                new Tuple<string, string, SugarParameter>( "AND ProductName LIKE @ProductName ",productName,new SugarParameter("@ProductName", $"%{productName}%")),
                new Tuple<string, string, SugarParameter>( "AND ItemId LIKE @ItemId ",itemId,new SugarParameter("@ItemId", $"%{itemId}%")),
                new Tuple<string, string, SugarParameter>( "AND OrderDate>=@OrderDateFrom ",orderDateFrom,new SugarParameter("@OrderDateFrom", orderDateFrom)),
                new Tuple<string, string, SugarParameter>( "AND OrderDate<=@OrderDateEnd ",orderDateEnd,new SugarParameter("@OrderDateEnd", orderDateEnd))
            };
            wheres.ForEach(p =>
            {
                if (!string.IsNullOrEmpty(p.Item2))
                {
                    sql += " " + p.Item1;
                    if (p.Item3 != null)
                    {
                        models.Add(p.Item3);
                    }
                }
            });

            // The interpolation only inserts a space, so GROUP BY follows whatever filter clause
            // was appended last, or the rk condition when none was.
            sql += $@"{ " "} GROUP BY b.OrderStatus ";

            var pageData = Db.Ado.SqlQuery<JalvaviaOrderStatusCountResponse>(sql, models.ToArray());
            return pageData.ToList();
        }
        #endregion

        #region 获取订单的商品明细 
        /// <summary>
        /// Returns the item lines of one purchase order. Order-level fields (MethodCode,
        /// ShipNode_Type) are repeated on each row, and product name, image and Upc come from the
        /// listing matched on both Sku and SellerID.
        /// </summary>
        public List<JalvaviaOrderItemsResponse> GetJalvaviaOrderItems(string purchaseOrderId, ref int totalCount, int pageIndex = 1, int pageSize = 20)
        {
            var lstData = Db.Queryable<Jalvavia_Orders, Jalvavia_OrderItems, Jalvavia_Listing>((st, sc, sd) => new object[]{
                JoinType.Left,st.PurchaseOrderId == sc.PurchaseOrderId,
                JoinType.Left, sc.Sku == sd.Sku && sc.SellerID==sd.SellerID})
                   .Where((st, sc, sd) => st.PurchaseOrderId == purchaseOrderId)
                   .Select((st, sc, sd) => new JalvaviaOrderItemsResponse
                   {
                       Amount = sc.Amount,
                       ImageUrl = sd.ImageURL,
                       Weight = sc.Weight,
                       Unit = sc.Unit, Sku = sc.Sku, LineNumber = sc.LineNumber, ShipMethod = sc.ShipMethod, MethodCode = st.MethodCode, OrderStatus = sc.OrderStatus, ProductPrice = sc.ProductPrice, ProductPriceCurrency = sc.ProductPriceCurrency, ProductName = sd.ProductName, PurchaseOrderId = sc.PurchaseOrderId, Upc = sd.Upc, TrackingNumber = sc.TrackingNumber, Carrier = sc.Carrier, ShipNode_Type = st.ShipNode_Type, TrackingURL = sc.TrackingURL, ShipDateTime = sc.ShipDateTime
                   }).ToList();
            return lstData;
        }

        #endregion

        #region 获取订单的买家信息 
        /// <summary>
        /// Maps the order row for the given purchase order id to buyer and shipping details. The
        /// query has no ordering, so if several rows share the id, which one First returns is not
        /// fixed.
        /// </summary>
        public JalvaviaOrderBuyerInfoResponse GetOrderBuyerInfo(string purchaseOrderId)
        {
            var lstData = Db.Queryable<Jalvavia_Orders>().Where(t => t.PurchaseOrderId == purchaseOrderId)
                .Select(t => new JalvaviaOrderBuyerInfoResponse
                {
                    BuyerEmail = t.CustomerEmailId,
                    EstimatedDeliveryDate = t.EstimatedDeliveryDate,
                    OrderDate = t.OrderDate,
                    PurchaseOrderId = t.PurchaseOrderId,
                    ShippingAddress1 = t.ShippingAddress1,
                    ShippingAddress2 = t.ShippingAddress2,
                    ShippingCity = t.ShippingCity,
                    ShippingCountry = t.ShippingCountry,
                    ShippingName = t.ShippingName,
                    ShippingPhone = t.ShippingPhone,
                    ShippingPostalCode = t.ShippingPostalCode,
                    ShippingState = t.ShippingState,
                    ShipNode_Type = t.ShipNode_Type
                }).First();
            return lstData;
        }
        #endregion

        #region 获取订单的价格信息
        /// <summary>
        /// Builds one order's price breakdown by grouping its item lines by SKU, unit price and
        /// unit, with tax and shipping summed per group. Quantity is COUNT(Amount), the number of
        /// lines with a non-null Amount, not the sum of Amount. For example, two lines of SKU X at
        /// price 10 with tax 1 each give one row with TaxPrice 2 and Quantity 2. The same SKU at
        /// two prices gives two rows.
        /// </summary>
        public List<OrderItemDetailPrice> GetOrderPriceInfo(string purchaseOrderId)
        {
            var sqlPrice = @" SELECT sku AS Sku,
                                   SUM(TaxPrice) AS TaxPrice,
                                   SUM(shippingPrice) AS ShippingPrice,
                                   ProductPrice,
                                   COUNT(Amount) AS Quantity,
                                   UnitOfMeasurement as Unit
                            FROM[Jalvavia_OrderItems]
                            WHERE Purchaseorderid = @Purchaseorderid
                            GROUP BY sku,
                                     ProductPrice,
                                     UnitOfMeasurement; ";
            var pars = new SugarParameter[] { new SugarParameter("@Purchaseorderid", purchaseOrderId) };
            var priceList = Db.Ado.SqlQuery<OrderItemDetailPrice>(sqlPrice, pars).ToList();
            return priceList;
        }

        #endregion
    }
}
