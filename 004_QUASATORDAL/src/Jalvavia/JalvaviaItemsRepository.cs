/*
 * Queries and updates Jalvavia listings and the SKU-to-product mapping table ListingSkuRelational.
 * Listing searches go through SqlSugar's query builder with optional filters. The mapping queries
 * build raw SQL text but bind every value as a SugarParameter; only parameter names, fixed clause
 * text and integer page bounds are spliced into the strings. Writes run one parameterised
 * statement per call, or one per item, through the base Update or Db.Ado.ExecuteCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QUASATOR.DAL.SqlSugar;
using QUASATOR.Model.Jalvavia;
using QUASATOR.Model.Jalvavia.Items.Request;
using QUASATOR.Model.Jalvavia.Items.Response;
using QUASATOR.Model.Jalvavia.Orders.Response;
using SqlSugar;

namespace QUASATOR.DAL.Jalvavia
{
    public class JalvaviaItemsRepository : BaseRepository<Jalvavia_Listing>
    {
        public JalvaviaItemsRepository(string strConnectionString) : base(strConnectionString)
        { }

        #region 根据条件查询出订单列表
        /// <summary>
        /// 根据条件查询出订单列表
        /// </summary>
        /// <param name="sellerIds">卖家账号</param>
        /// <param name="marketplaceName">站点</param>
        /// <param name="itemId">itemId</param>
        /// <param name="sku">sku</param>
        /// <param name="productType">分类</param>
        /// <param name="brand">品牌</param>
        /// <param name="ShipNodeType">配送类型</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="totalCount">总记录数</param>
        /// <returns></returns>
        public List<Jalvavia_Listing> QueryJalvaviaItemsListByPage(List<string> sellerIds, string marketplaceName, string itemId, string sku, string productType, string brand, string shipNodeType, string publishedStatus, bool isAdmin, string currentUserId, ref int totalCount, int pageIndex = 1, int pageSize = 20)
        {
            // Listings whose seller has no account row get null account columns and fail the
            // IsValid test, so only listings tied to a valid account are returned.
            var query = Db.Queryable<Jalvavia_Listing, Jalvavia_Account>((st, sc) => new object[] {
                      JoinType.Left,st.SellerID == sc.SellerID })
                      .Where((st, sc) => sc.IsValid == "1");

            // Uses the same comma-wrapped match as the accounts query: the user id must sit
            // between commas in OpreationUser once a trailing comma is appended.
            if (!isAdmin)
                query = query.Where((st, sc) => SqlFunc.Contains(sc.OpreationUser + ",", "," + currentUserId + ","));

            // Each WhereIF is skipped when its argument is null or empty. The text filters match
            // anywhere in the column, except publishedStatus, which matches only as a prefix.
            query = query.WhereIF(sellerIds?.Count > 0, (st, sc) => sellerIds.Contains(sc.SellerID))
                         .WhereIF(!string.IsNullOrEmpty(marketplaceName), (st, sc) => sc.MarketplaceName.Contains(marketplaceName))
                         .WhereIF(!string.IsNullOrEmpty(itemId), (st, sc) => st.ItemId.Contains(itemId))
                         .WhereIF(!string.IsNullOrEmpty(sku), (st, sc) => st.Sku.Contains(sku))
                         .WhereIF(!string.IsNullOrEmpty(productType), (st, sc) => st.ProductType.Contains(productType))
                         .WhereIF(!string.IsNullOrEmpty(publishedStatus), (st, sc) => st.PublishedStatus.StartsWith(publishedStatus))
                         .WhereIF(!string.IsNullOrEmpty(brand), (st, sc) => st.Brand.Contains(brand))
                         .WhereIF(!string.IsNullOrEmpty(shipNodeType), (st, sc) => st.ShipNode_Type.Contains(shipNodeType))
                         .OrderBy((st, sc) => st.CInputDate, OrderByType.Desc);
            // Results come newest first by CInputDate; ToPageList fills totalCount with the full
            // filtered count and returns page pageIndex, counted from 1.
            return query.ToPageList(pageIndex, pageSize, ref totalCount);
        }

        #endregion

        #region 查询产品列表关联的产品Sku
        /// <summary>
        /// 查询产品列表关联的产品Sku
        /// </summary>
        /// <param name="skuList">Sku集合</param>
        /// <param name="sellerIds">卖家账号集合</param>
        /// <returns></returns>
        public List<ProductRelationalResponse> GetListingSkuRelational(List<string> skuList, List<string> sellerIds)
        {
            List<SugarParameter> sugarParameters = new List<SugarParameter>();
            // Parameter names are numbered by position: skuList ["A","B"] gives @Sku0,@Sku1, which
            // are joined into the IN list below while the values go in as parameters. Both lists
            // must be non-null and should hold at least one entry each, or the IN list is left
            // empty.
            List<string> skus = skuList.Select((t, i) => "@Sku" + i).ToList();
            List<string> sellerids = sellerIds.Select((t, i) => "@SellerID" + i).ToList();
            sugarParameters.AddRange(skuList.Select((t, i) => new SugarParameter("@Sku" + i, t)));
            sugarParameters.AddRange(sellerIds.Select((t, i) => new SugarParameter("@SellerID" + i, t)));
            // Returns only mappings for site 'Jalvavia' whose product is valid; the inner join
            // drops SKUs mapped to codes missing from BizProductItem.
            string sqlStr = $@"
                       SELECT a.ProductCode,
                               a.SellerID,
                               a.SKU,
                               a.Qty,
                               b.CName,
                               b.ImageUrl1
                        FROM ListingSkuRelational AS a
                            INNER JOIN BizProductItem AS b
                                ON a.ProductCode = b.ProductCode
                        WHERE a.Site = 'Jalvavia' and b.IsValid='1' and a.SellerID in ({string.Join(",", sellerids.ToArray())}) and a.SKU in ({string.Join(",", skus.ToArray())}) ";

            return Db.Ado.SqlQuery<ProductRelationalResponse>(sqlStr, sugarParameters.ToArray()).ToList();
        }

        #endregion

        #region 修改SalesMan
        /// <summary>
        /// 修改SalesMan
        /// </summary>
        /// <param name="sellerId">卖家账号</param>
        /// <param name="sku">Sku</param>
        /// <param name="salesmanUpdateDate">SalesmanUpdateDate</param>
        /// <param name="salesMan">最后一次修改人</param>
        /// <returns>bool</returns>
        public bool UpdateSalesMan(string sellerId, string sku, DateTime salesmanUpdateDate, string salesMan)
        {
            // Changes every listing row that shares this SellerID and Sku; the return value comes
            // from the base Update.
            string sqlStr = "update Jalvavia_Listing set Salesman=@Salesman,SalesmanUpdateDate=@SalesmanUpdateDate where SellerID =@SellerID and Sku =@Sku ";
            List<SugarParameter> sugarParameters = new List<SugarParameter>
                            {
                               new SugarParameter("@SellerID", sellerId),
                               new SugarParameter("@Sku", sku),
                               new SugarParameter("@SalesmanUpdateDate",salesmanUpdateDate),
                               new SugarParameter("@Salesman", salesMan)
                           };
            return Update(sqlStr, sugarParameters.ToArray());
        }

        #endregion

        #region 根据条件删除Sku映射产品关系
        /// <summary>
        /// 根据条件删除Sku映射产品关系
        /// </summary>
        /// <param name="deleteItems"></param>
        /// <returns></returns>
        public bool DeleteListingSkuRelationaList(List<DeleteItemsSkuRelationlRequest> deleteItems)
        {
            // Runs one DELETE per request, in list order. An empty list sends nothing and still
            // returns true, and true comes back however many rows matched, so the result reports
            // completion, not removal. An exception from any command ends the loop and propagates.
            deleteItems.ForEach(t =>
            {
                // All four columns must match, so only that exact site, seller, SKU and product
                // mapping is removed.
                var sql = " DELETE FROM ListingSkuRelational WHERE [Site]=@Site AND SellerID=@SellerID AND Sku=@Sku AND ProductCode=@ProductCode  ";

                var dbPar = new global::SqlSugar.SugarParameter[]{
                                      new global::SqlSugar.SugarParameter("@Site",t.Site),
                                      new global::SqlSugar.SugarParameter("@SellerID", t.SellerId),
                                      new global::SqlSugar.SugarParameter("@Sku", t.Sku),
                                      new global::SqlSugar.SugarParameter("@ProductCode", t.ProductCode)
                                 };

                Db.Ado.ExecuteCommand(sql, dbPar);
            });

            return true;
        }
        #endregion

        #region 根据条件查询同步账号Sku映射产品关系

        /// <summary>
        /// 根据条件查询同步账号Sku映射产品关系
        /// </summary>
        /// <param name="sku">SKU</param>
        /// <param name="site">站点</param>
        /// <param name="vendorid">供应商ID</param>
        /// <param name="productname">产品名称</param>
        /// <param name="productcode">产品编码</param>
        /// <param name="pageIndex">当前页数</param>
        /// <param name="pageSize">每页记录数</param>
        /// <param name="totalCount">总记录数</param>
        /// <returns></returns>
        public List<ItemsSkuRelationResponse> GetListingSkuRelationalList(string sku, string site, string vendorID, string productName, string productCode, ref int totalCount, int pageIndex = 1, int pageSize = 20)
        {
            // Row numbers are assigned over the filtered result by ProductCode descending and
            // drive the paging below; products must be valid and have Status '0'.
            string sqlBase = @"  SELECT
                                   ROW_NUMBER() OVER (ORDER BY b.ProductCode DESC) AS RowNumber,
                                   a.[Site],
                                   a.Sku,
                                   a.Qty,
                                   a.Remark,
                                   b.ProductCode,
                                   b.CName,
                                   b.VendorID
                            FROM dbo.ListingSkuRelational AS a
                                LEFT JOIN BizProductItem AS b
                                    ON a.ProductCode = b.ProductCode
                                OUTER APPLY (SELECT TOP 1 * FROM BizProductCandidateVendor
                                    WHERE PRecordID = b.RecordID) AS c
                            WHERE 1=1 
                                  AND b.IsValid = '1'
                                  AND b.Status = '0' ";

            List<SugarParameter> sugarParameters = new List<SugarParameter>();
            // Each tuple holds the clause to append, the raw value that decides whether to append
            // it, and the parameter to bind. The LIKE parameters wrap the value in % so that name
            // and code match anywhere.
            List<Tuple<string, string, SugarParameter>> conditions = new List<Tuple<string, string, SugarParameter>>{
                                    Tuple.Create("AND a.Sku=@Sku",sku,new SugarParameter("@Sku",sku)),
                                    Tuple.Create("AND Site =@Site",site,new SugarParameter("@Site",site)),
                                    Tuple.Create("AND b.VendorID=@VendorID",vendorID,new SugarParameter("@VendorID",vendorID)),
                                    Tuple.Create("AND b.CName like @ProductName",productName,new SugarParameter("@ProductName","%"+productName+"%")),
                                    Tuple.Create("AND b.ProductCode like @ProductCode",productCode,new SugarParameter("@ProductCode","%"+productCode+"%"))
                                };
            conditions.ForEach(p =>
            {
                // The clause and its parameter are added together, so the SQL never names a
                // missing parameter; for example, setting only sku appends "AND a.Sku=@Sku" with
                // one parameter.
                if (!string.IsNullOrEmpty(p.Item2))
                {
                    sqlBase += " " + p.Item1;
                    if (p.Item3 != null)
                        sugarParameters.Add(p.Item3);
                }
            });

            // Counts the same filtered query with the same parameters, so totalCount matches the
            // rows the pages are cut from.
            string sqlCount = $@"SELECT count(1) from ({sqlBase}) as m";
            totalCount = Db.Ado.GetInt(sqlCount, sugarParameters.ToArray());

            // Page bounds come from ints: pageIndex 3 with pageSize 20 selects RowNumber 41
            // through 60, while pageIndex 0 gives RowNumber > -20 and <= 0, so no rows.
            string sqlStr = "SELECT * FROM ( " + sqlBase + ") AS m WHERE  m.RowNumber > " + ((pageIndex - 1) * pageSize) + " AND m.RowNumber <= " + (pageSize * pageIndex);
            return Db.Ado.SqlQuery<ItemsSkuRelationResponse>(sqlStr, sugarParameters.ToArray()).ToList();
        }
        #endregion
    }
}
