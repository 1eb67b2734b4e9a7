/*
 * Builds an Amazon sales-quantity report that pivots products into rows and sellers into columns
 * for a chosen date range. GetList is the paged entry point, and GetDataTable does the work.
 * GetDataTable turns the search, sort and paging inputs into one batch of SQL Server statements
 * and runs it through BaseBLL on the connection string held in tokenResponse. It then reshapes the
 * returned tables into a DataTable plus column and footer metadata for the client grid. The
 * TokenResponse constructor replaces the inherited token, while the default constructor keeps it
 * and only points its connection string at MainDBConn.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSalesStatics;
using QUASATOR.Model.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;

namespace QUASATOR.Business.Reports.AmazonSaleStatisticsMain
{
    /// <summary>
    /// 亚马逊销售统计-销量统计
    /// </summary>
    public class AmazonSalesStaticsBussiness : BaseBussiness
    {
        /// <summary>
        /// Reuses the inherited tokenResponse object and changes only its DBconnstr, setting it to
        /// MainDBConn.
        /// </summary>
        public AmazonSalesStaticsBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        /// <summary>
        /// Replaces the inherited token entirely, so GetDataTable later opens whatever database
        /// this token's DBconnstr names.
        /// </summary>
        public AmazonSalesStaticsBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }
        #region 销量统计
        /// <summary>
        /// 销量统计列表
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public AllDataListResponse<object, OtherDataNewDto> GetList(QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSalesStatics.InputDto input)
        {
            AllDataListResponse<object, OtherDataNewDto> result = new AllDataListResponse<object, OtherDataNewDto>();
            try
            {
                // Runs with IsReport false so the requested page and page size are kept. TableData
                // is flattened to dynamic objects for the response, and Total carries the count of
                // all ranked products, not just this page.
                var dt = GetDataTable(input, false);
                result.List = CommonMethed.TransformDataTableToDynamicObject(dt.TableData);
                result.OtherData = dt.OtherDataNew;
                result.Total = dt.TotalCount;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// 销量统计 - 返回DataTable
        /// </summary>
        /// <param name="input"></param>
        /// <param name="IsReport"></param>
        /// <returns></returns>
        public ExportDataTableDto GetDataTable(QUASATOR.Model.Reports.Dto.AmazonSaleStatisticsMain.AmazonSalesStatics.InputDto input, bool IsReport)
        {
            ExportDataTableDto result = new ExportDataTableDto();
            // The connection string passes through DefaultFunction.ToDBConneactionDESDecrype
            // before BaseBLL uses it, so whichever constructor ran decides the target database.
            BaseBLL<object> DAL = new BaseBLL<object>(QUASATOR.Common.DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
            try
            {
                string searchSKU = "";
                string searchAsin = "";
                string searchProductCode = "";
                string searchCName = "";
                string searchEName = "";
                // At most one text filter is set per request. SearchType chooses which of the five
                // strings receives SearchContent, and an unrecognised type leaves all five empty,
                // so no text filter is applied.
                if (!string.IsNullOrEmpty(input.SearchContent))
                {
                    if (input.SearchType == "SKU")
                    {
                        searchSKU = input.SearchContent;
                    }
                    else if (input.SearchType == "ASIN")
                    {
                        searchAsin = input.SearchContent;
                    }
                    else if (input.SearchType == "产品编号")
                    {
                        searchProductCode = input.SearchContent;
                    }
                    else if (input.SearchType == "产品名称")
                    {
                        searchCName = input.SearchContent;
                    }
                    else if (input.SearchType == "产品中文名")
                    {
                        searchEName = input.SearchContent;
                    }
                }
                //查询条件天数
                int daysCount = (input.EndTime - input.StartTime).Days + 1;
                //排序
                string orderField = "";
                string orderFields = "";
                string sortDirection = ToSortDirection(input.SortType);
                // orderField feeds ROW_NUMBER in a query grouped by ProductCode, so it must be an
                // aggregate. Product columns use max(), and every other sort uses sum(SaleQty).
                // With no SortField, products rank by total quantity, highest first.
                if (string.IsNullOrEmpty(input.SortField))
                {
                    orderField = " sum(SaleQty) desc ";
                } else if (input.SortField == "ProductCode")
                {
                    orderField = " max(ProductCode) " + sortDirection;
                } else if (input.SortField == "ProductCName")
                {
                    orderField = " max(ProductCName) " + sortDirection;
                }else
                {
                    orderField = " sum(SaleQty) " + sortDirection;
                    // Any other SortField except the two total columns is taken as a seller ID.
                    // The where clause then keeps only that seller's rows when ranking, so
                    // products that seller never sold drop out of the ranking, the page and
                    // TotalCount.
                    if (input.SortField != "SubSalesQty" && input.SortField != "AvgSalesQty")
                    {
                        orderFields = "where SellerID = '" + input.SortField.Replace("'", "''") + "'" ;
                    }
                }
                #region sql
                // Exports force one very large first page, so the BETWEEN filter on rows lets
                // every ranked product through.
                if (IsReport)
                {
                    input.PageNum = 1;
                    input.PageSize = 10000000;
                }
                // Quotes each seller ID and doubles embedded single quotes for the IN list, and a
                // null entry becomes an empty literal. For example, IDs A1 and B'2 give
                // 'A1','B''2'.
                string sellerIdInList = string.Join(",", (input.SellerIDList ?? new List<string>()).Select(x => "'" + (x ?? "").Replace("'", "''") + "'"));
                // The temp tables are dropped before they are created, so a second run on the same
                // pooled connection does not fail on an existing #QtySales. The query returns
                // four result sets in a fixed order: seller rows for the page, product rows for
                // the page, the grand totals, then the product count. The reads below take them by index, so a new or
                // reordered SELECT shifts every table.
                string sql = $@"if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#QtySales')) 
                                drop table  #QtySales 
                                --销量 
                                select s.SellerID ,ISNULL(l.ProductCode, d.SellerSKU) ProductCode,max(b.CName) ProductCName,sum(ISNULL(l.Qty,1)*d.OrderedQuantity) SaleQty 
                                into #QtySales 
                                from Amazon_OrderItems d   
                                inner join  Amazon_Orders s on s.OrderId =d.OrderID  
                                left join ListingSkuRelational l on d.SellerSKU=l.SKU and s.SellerID=l.SellerID 
                                left join BizProductItem b on b.ProductCode = l.Productcode 
                                where s.OrderStatus not in ('Canceled','Cancelled') 
                                and s.PurchaseDate >='{input.StartTime.ToString("yyyy-MM-dd 00:00:00")}' and s.PurchaseDate <'{input.EndTime.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'
                                and s.SellerID in ({sellerIdInList})
                                {(!string.IsNullOrEmpty(searchSKU) ? " and d.SellerSKU like '%" + searchSKU.Trim().Replace("'", "''") + "%'" : "")}
                                {(!string.IsNullOrEmpty(searchAsin) ? " and d.ASIN = '" + searchAsin.Trim().Replace("'", "''") + "'" : "")}
                                {(!string.IsNullOrEmpty(searchProductCode) ? " and l.Productcode like '%" + searchProductCode.Trim().Replace("'", "''") + "%'" : "")}
                                {(!string.IsNullOrEmpty(searchCName) ? " and b.CName like '%" + searchCName.Trim().Replace("'", "''") + "%'" : "")}
                                {(!string.IsNullOrEmpty(searchEName) ? " and b.EName like '%" + searchEName.Trim().Replace("'", "''") + "%'" : "")}
                                group by s.SellerID ,ISNULL(l.ProductCode, d.SellerSKU) 

                                if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#TotalPageData')) drop table #TotalPageData
								 select ROW_NUMBER() over(order by {orderField}) as rows,s.ProductCode
								 into #TotalPageData
								 from #QtySales s
                                {orderFields}
								 group by s.ProductCode

								 if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#ThisPageData')) drop table #ThisPageData
								 select * 
								 into #ThisPageData
								 from #TotalPageData s
								 where s.rows between  {(input.PageNum - 1) * input.PageSize + 1} and {input.PageNum * input.PageSize}

                                --当前页店铺产品数据
                                select s.* from #ThisPageData t
								inner join #QtySales s on t.ProductCode = s.ProductCode

                                --当前页产品数据
                                select s.ProductCode,max(ProductCName) ProductCName,sum(SaleQty) SubSalesQty,cast(CAST(isnull(sum(SaleQty),0) as decimal(18,2))/{daysCount} as decimal(18,2)) AvgSalesQty
                                from #ThisPageData t
								inner join #QtySales s on t.ProductCode = s.ProductCode
                                group by s.Productcode  
                                order by max(t.rows) asc
								
								--总计行
                                select SellerID,sum(SaleQty) SaleQty
								from #QtySales
                                group by SellerID                 
                                select count(1) TotalCount from #TotalPageData
             ";
                #endregion
                // Per seller and product, quantity is ISNULL(l.Qty,1) * OrderedQuantity, so a
                // listing mapped with Qty 2 and ordered 3 times counts 6 units. Unmapped SKUs
                // count one unit each and use their SellerSKU as ProductCode. Cancelled orders are
                // excluded. The window runs from StartTime midnight up to, but not including, the
                // midnight after EndTime. Page 3 of size 20 selects ranks 41 to 60.
                var query = DAL.GetDataSetAll(sql);
                /** 当前页店铺产品数据 */
                List<SellerProductSaleDto> TotalSaleQtyBySeller = new List<SellerProductSaleDto>();
                // Seller-by-product quantities for the products on this page, covering every
                // seller that sold them, even when the ranking used a single seller.
                TotalSaleQtyBySeller = query.Tables[0].ToDataList<SellerProductSaleDto>();
                /** 当前页产品数据 */
                List<SmallSumDto> TotalSaleQtyByProduct = new List<SmallSumDto>();
                // One row per product on the page, already in rank order, which becomes the row
                // order of the output table. The average is cast to decimal before dividing, so 15
                // units over 7 days gives 2.142857, stored as 2.14.
                TotalSaleQtyByProduct = query.Tables[1].ToDataList<SmallSumDto>();
                /** 总计行 */
                List<SellerTotalSumDto> ToatlRowSumData = new List<SellerTotalSumDto>();
                // Totals per seller across every product that matches the date range and filters,
                // not just the page, so the footers stay the same as the user pages.
                ToatlRowSumData = query.Tables[2].ToDataList<SellerTotalSumDto>();
                // COUNT without grouping returns one row even when nothing matched, so Rows[0]
                // then holds 0.
                result.TotalCount = Convert.ToInt32(query.Tables[3].Rows[0][0]);
                // Output columns are ProductCode, then ProductCName, then one decimal column per
                // requested seller in SellerIDList order, then SubSalesQty and AvgSalesQty.
                // DynamicColumns lists the seller and total columns in that same order.
                DataTable dtTarget = new DataTable();
                dtTarget.Columns.Add("ProductCode"); 
                dtTarget.Columns.Add("ProductCName");
                OtherDataNewDto otherNewData = new OtherDataNewDto();
                otherNewData.DynamicColumns = new List<DynamicColumnDto>();
                otherNewData.FooterColumns = new List<FooterSumColumnDto>();
                /** 店铺多列处理 */
                foreach (var itemSellerId in input.SellerIDList)
                {
                    // Seller IDs become column names, so SellerIDList must hold distinct values,
                    // because DataTable throws DuplicateNameException on a repeated name.
                    dtTarget.Columns.Add(itemSellerId, typeof(decimal));
                    //动态列 １
                    DynamicColumnDto dynamicColumn = new DynamicColumnDto();
                    dynamicColumn.dataIndex = itemSellerId;
                    dynamicColumn.slotName = "slotValue";
                    dynamicColumn.sorter = 1;
                    dynamicColumn.title = itemSellerId;
                    dynamicColumn.tips = "";
                    dynamicColumn.width = 100;
                    otherNewData.DynamicColumns.Add(dynamicColumn);
                    //footer统计行1
                    FooterSumColumnDto footerColumn = new FooterSumColumnDto();
                    footerColumn.ColumnName = itemSellerId;
                    // A seller with no sales in the range has no totals row, so its footer shows
                    // "0".
                    var totalRowSumValue = ToatlRowSumData.Where(x => x.SellerID == itemSellerId).FirstOrDefault();
                    footerColumn.SumValue = (totalRowSumValue != null ? totalRowSumValue.SaleQty.ToString() : "0");
                    otherNewData.FooterColumns.Add(footerColumn);
                }
                dtTarget.Columns.Add("SubSalesQty", typeof(decimal));
                dtTarget.Columns.Add("AvgSalesQty", typeof(decimal));
                /** 小计行2 */
                DynamicColumnDto dynamicColumn1 = new DynamicColumnDto();
                dynamicColumn1.dataIndex = "SubSalesQty";
                dynamicColumn1.slotName = "slotValue";
                dynamicColumn1.sorter = 1;
                dynamicColumn1.title = "合计";
                dynamicColumn1.tips = "";
                dynamicColumn1.width = 80;
                otherNewData.DynamicColumns.Add(dynamicColumn1);
                DynamicColumnDto dynamicColumn2 = new DynamicColumnDto();
                dynamicColumn2.dataIndex = "AvgSalesQty";
                dynamicColumn2.slotName = "slotValue";
                dynamicColumn2.sorter = 1;
                dynamicColumn2.title = "平均销量";
                dynamicColumn2.tips = "平均销量 = 合计 / 天数";
                dynamicColumn2.width = 100;
                otherNewData.DynamicColumns.Add(dynamicColumn2);
                /** 小计行footer统计行2 */
                FooterSumColumnDto footerColumn1 = new FooterSumColumnDto();
                footerColumn1.ColumnName = "SubSalesQty";
                // The SubSalesQty footer adds up every seller's total, giving the grand total of
                // units across all matching products.
                footerColumn1.SumValue = (ToatlRowSumData != null ? ToatlRowSumData.Sum(x => x.SaleQty).ToString() : "0");
                otherNewData.FooterColumns.Add(footerColumn1);
                FooterSumColumnDto footerColumn2 = new FooterSumColumnDto();
                footerColumn2.ColumnName = "AvgSalesQty";
                // The average footer divides that grand total by daysCount and rounds to two
                // decimals. The daysCount > 0 check yields "0" when EndTime is on or before the
                // day before StartTime, so it never divides by zero or a negative count.
                footerColumn2.SumValue = (ToatlRowSumData != null && daysCount > 0 ? Math.Round(decimal.Parse((ToatlRowSumData.Sum(x => x.SaleQty) / daysCount).ToString()), 2).ToString() : "0");
                otherNewData.FooterColumns.Add(footerColumn2);
                /** 数据集合设置  */
                foreach (var item in TotalSaleQtyByProduct)
                {
                    DataRow dr = dtTarget.NewRow();
                    dr["ProductCode"] = item.ProductCode;
                    dr["ProductCName"] = item.ProductCName;
                    dr["SubSalesQty"] = item.SubSalesQty;
                    dr["AvgSalesQty"] = item.AvgSalesQty;
                    foreach (var itemSellerId in input.SellerIDList)
                    {
                        var curProductSeller = TotalSaleQtyBySeller.Where(x => x.SellerID == itemSellerId && x.ProductCode == item.ProductCode).FirstOrDefault();
                        dr[itemSellerId] = (curProductSeller != null ? curProductSeller.SaleQty : 0);
                    }
                    dtTarget.Rows.Add(dr);
                }
                result.TableData = dtTarget;
                result.OtherDataNew = otherNewData;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }
        /// <summary>
        /// Only "asc" or "desc", in any case and trimmed, can reach the ORDER BY text. Anything
        /// else yields an empty string, which leaves SQL Server's default ascending order.
        /// </summary>
        private static string ToSortDirection(string sortType)
        {
            if (string.IsNullOrWhiteSpace(sortType))
                return "";
            string s = sortType.Trim();
            if (s.Equals("desc", StringComparison.OrdinalIgnoreCase))
                return "desc";
            if (s.Equals("asc", StringComparison.OrdinalIgnoreCase))
                return "asc";
            return "";
        }
        /// <summary>
        /// 分页展示datatable数据
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="PageIndex"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        protected DataTable SplitDataTable(DataTable dt, int PageIndex, int PageSize)
        {
            // A PageIndex of 0 means no paging and returns the same DataTable instance, not a
            // copy.
            if (PageIndex == 0)
                return dt;
            // Clone copies only the schema, so a page past the end still returns an empty table
            // with the right columns.
            DataTable newdt = dt.Clone();
            // Maps a 1-based page to a 0-based row range. For example, page 2 of size 10 on 15
            // rows clamps rowend from 20 to 15 and copies rows 10 to 14.
            int rowbegin = (PageIndex - 1) * PageSize;
            int rowend = PageIndex * PageSize;
            if (rowbegin >= dt.Rows.Count)
            {
                return newdt;
            }
            if (rowend > dt.Rows.Count)
            {
                rowend = dt.Rows.Count;
            }
            for (int i = rowbegin; i <= rowend - 1; i++)
            {
                DataRow newdr = newdt.NewRow();
                DataRow dr = dt.Rows[i];
                foreach (DataColumn column in dt.Columns)
                {
                    newdr[column.ColumnName] = dr[column.ColumnName];
                }
                newdt.Rows.Add(newdr);
            }
            return newdt;
        }
        #endregion

    }
}
