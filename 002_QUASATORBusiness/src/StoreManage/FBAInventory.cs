/*
 * Serves the FBA stock screens by building SQL Server batches, running each through a BaseBLL made
 * from the token's connection string, and mapping the returned DataTables or DataSets onto
 * response models. Request values reach the SQL as SugarParameters, with IN lists expanded by
 * AddInParameters. The only text spliced in is fixed SQL, a sort chosen from a whitelist and the
 * paging clause. Paged lists return two result sets: a count of every matching row, then one page
 * cut by row_number through PageWhere. Address writes and template inserts stamp
 * tokenResponse.UserID, and removals only clear IsValid.
 */
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Models.StoreManage.Request;
using QUASATOR.Models.StoreManage.Response;
using SqlSugar;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace QUASATOR.Business.StoreManage
{
    /// <summary>
    /// FBA库存：库存列表、仓储容量与库存绩效、FNSKU标签打印设置、UK/欧洲地址、自定义标签模板
    /// </summary>
    /// <remarks>
    /// Stock rows are Amazon_FBA_Inventory with their listing, product relation, local stock,
    /// purchase and FBA shipments in transit, 30-day sales and the latest inventory-age snapshot.
    /// Capacity rows are FBAStorageCapacity. The label setting is the FBALabelPrintSetting row;
    /// addresses and custom templates are kept in FBAUKEuropeAddress and FBAFNSKULabelTemplate,
    /// whose rows are dropped by setting IsValid to 0. A custom template is offered for printing
    /// once it is checked (CheckStatus 1) and enabled (Status 1).
    /// </remarks>
    public class FBAInventory : BaseBussiness
    {
        /// <summary>
        /// The token is kept for later use: its DBconnstr opens every query through NewBLL, and its
        /// UserID is written into address and template rows.
        /// </summary>
        public FBAInventory(TokenResponse token)
        {
            this.tokenResponse = token;
        }

        /// <summary>
        /// Whitelist for GetOrderBy, built once from the property names of FBAInventoryResponse; a
        /// SortField not in it falls back to the default order, so free text never reaches the
        /// ORDER BY. A name used for sorting must also be a column of #Rows in the list query,
        /// since the row_number runs over that table.
        /// </summary>
        private static readonly string[] InventorySortColumns = typeof(FBAInventoryResponse).GetProperties().Select(x => x.Name).ToArray();

        /// <summary>
        /// FBA库存列表
        /// </summary>
        /// <remarks>
        /// The stock of the sellers in SellerIDList whose SearchMode column (SKU, FNSKU,
        /// productName or asin) contains KeyWords; with IsStaSales 1 only those sold in the last 30
        /// days, with IsStaStoreOnRoad 1 only those with FBA shipments in transit. One page, or
        /// every row for an export.
        /// </remarks>
        public DataListResponse<FBAInventoryResponse> QueryFBAInventoryList(FBAInventoryRequest request)
        {
            // Midnight today less 29 days, so SoldQty counts today plus the 29 days before it: 30
            // calendar days, with today still partial.
            List<SugarParameter> parameters = new List<SugarParameter> { new SugarParameter("@SoldFrom", DateTime.Now.Date.AddDays(-29)) };
            // Each seller ID becomes its own parameter; an empty or null list yields "in (NULL)",
            // which matches nothing, giving Total 0 and an empty page.
            string where = "a.sellerID in (" + AddInParameters(parameters, request.SellerIDList, "@SellerID") + ")";
            // SearchMode is trimmed and lowercased before the lookup, so "ASIN " and "asin" both
            // pick a.asin; any other mode yields null, and the keyword is then ignored.
            string searchColumn = new Dictionary<string, string> { { "sku", "a.sku" }, { "fnsku", "a.fnsku" }, { "productname", "a.productName" }, { "asin", "a.asin" } }
                .FirstOrDefault(x => x.Key == (request.SearchMode ?? "").Trim().ToLower()).Value;
            if (searchColumn != null && !string.IsNullOrWhiteSpace(request.KeyWords))
            {
                where += " and " + searchColumn + " like @KeyWords";
                // The percent signs on both sides make the LIKE a contains match on the trimmed
                // keyword.
                parameters.Add(new SugarParameter("@KeyWords", "%" + request.KeyWords.Trim() + "%"));
            }
            // These filters test computed columns, so they can only run against #Rows, after
            // SoldQty and AllotQty exist; they go into both the count and the page, so Total
            // agrees with the filtered rows.
            string rowsWhere = (request.IsStaSales == 1 ? " and SoldQty > 0" : "") + (request.IsStaStoreOnRoad == 1 ? " and AllotQty > 0" : "");
            // "SellerID, Sku" is the order whenever SortField or SortType is missing or not
            // accepted.
            string orderBy = GetOrderBy(request.SortField, request.SortType, InventorySortColumns, "SellerID, Sku");

            // Two temp-table passes, each dropped first if left over on the connection. #Inv holds
            // the stock rows, ProductCode (the lowest-ItemIndex amazon relation, else the SKU) and
            // the age buckets of the newest snapshot for the account's MerchantId. #Rows adds
            // StoreQty from BizStore in the account's CorStoreID and extra warehouses; PurOnroad
            // as OrderAmount less ReleaseAmount plus ReturnAmount over valid, still-positive
            // purchase lines; SoldQty over non-cancelled orders since @SoldFrom; AllotQty as
            // unreceived FBA shipment quantity, skipping shipment IDs containing 初始化; and
            // FBARoadQty as the three inbound figures summed.
            string sql = @"if object_id('tempdb..#Inv') is not null drop table #Inv
                        select a.ID, a.asin, a.sku Sku, a.fnsku, a.sellerID SellerID, a.productName,
                        isnull((select top 1 R.ProductCode from ListingSkuRelational R where R.SellerID = a.sellerID and R.SKU = a.sku and R.site = 'amazon' order by R.ItemIndex), a.sku) ProductCode,
                        ac.MarketplaceName, isnull(a.afnInboundShippedQuantity, 0) afnInboundShippedQuantity, isnull(a.afnFulfillableQuantity, 0) afnFulfillableQuantity,
                        isnull(a.afnUnsellableQuantity, 0) afnUnsellableQuantity, isnull(a.afnInboundWorkingQuantity, 0) afnInboundWorkingQuantity,
                        isnull(a.afnReservedQuantity, 0) afnReservedQuantity, isnull(a.afnInboundReceivingQuantity, 0) afnInboundReceivingQuantity,
                        isnull(a.afnTotalQuantity, 0) afnTotalQuantity, L.SmallImageUrl, L.Lister,
                        isnull(g.invage0to90days, 0) invage0to90days, isnull(g.invage91to180days, 0) invage91to180days, isnull(g.invage181to270days, 0) invage181to270days,
                        isnull(g.invage271to365days, 0) invage271to365days, isnull(g.invage365plusdays, 0) invage365plusdays
                        into #Inv
                        from Amazon_FBA_Inventory a
                        left join Amazon_Account ac on ac.SellerID = a.sellerID
                        outer apply (select top 1 SmallImageUrl, Lister from Amazon_Listing where SellerID = a.sellerID and SellerSKU = a.sku) L
                        outer apply (select top 1 invage0to90days, invage91to180days, invage181to270days, invage271to365days, invage365plusdays from AmazonFBAInventoryAge
                            where MerchantId = ac.MerchantId and sku = a.sku order by snapshotdate desc) g
                        where " + where + @"
                        if object_id('tempdb..#Rows') is not null drop table #Rows
                        select i.*,
                        isnull((select sum(b.Qty) from BizStore b where b.ProductCode = i.ProductCode and b.StoreID in (select CorStoreID from Amazon_Account where SellerID = i.SellerID
                            union select t1.StoreID from Amazon_AcMoreWarehouse t1 inner join Amazon_Account t2 on t2.RecordID = t1.PRecordID where t2.SellerID = i.SellerID)), 0) StoreQty,
                        isnull((select sum(d.OrderAmount - isnull(d.ReleaseAmount, 0) + isnull(d.ReturnAmount, 0)) from BizOrderDetail d inner join BizOrder o on d.PRecordID = o.RecordID
                            where o.IsValid = '1' and d.OrderAmount - isnull(d.ReleaseAmount, 0) + isnull(d.ReturnAmount, 0) > 0 and d.ProductCode = i.ProductCode), 0) PurOnroad,
                        isnull((select sum(oi.OrderedQuantity) from Amazon_Orders o inner join Amazon_OrderItems oi on oi.OrderID = o.OrderId
                            where o.SellerID = i.SellerID and oi.SellerSKU = i.Sku and o.PurchaseDate >= @SoldFrom and o.OrderStatus != 'Canceled'), 0) SoldQty,
                        isnull((select sum(d.OriginalQty - isnull(d.ReceivedQty, 0)) from FBAStoreOutDetail d inner join FBAStoreOut c on d.PRecordID = c.RecordID
                            where c.IsValid = '1' and charindex('初始化', c.ShipmentID) = 0 and c.SellerID = i.SellerID and d.SKU = i.Sku and d.OriginalQty - isnull(d.ReceivedQty, 0) > 0), 0) AllotQty,
                        i.afnInboundWorkingQuantity + i.afnInboundShippedQuantity + i.afnInboundReceivingQuantity FBARoadQty
                        into #Rows
                        from #Inv i
                        select count(*) from #Rows where 1 = 1" + rowsWhere + @"
                        select * from (select row_number() over(order by " + orderBy + @") RowNum, x.* from #Rows x where 1 = 1" + rowsWhere + ") p " + PageWhere(parameters, request.PageNum, request.PageSize, request.IsExcel) + " order by RowNum";
            // The select-into statements return no result set, so Tables[0] is the single-cell
            // count and Tables[1] the requested page ordered by RowNum.
            DataSet ds = NewBLL().GetDataSetAll(sql, parameters);
            return new DataListResponse<FBAInventoryResponse>
            {
                Total = Convert.ToInt32(ds.Tables[0].Rows[0][0]),
                List = ds.Tables[1].ToDataList<FBAInventoryResponse>()
            };
        }

        /// <summary>
        /// FBA库存最近更新时间
        /// </summary>
        /// <returns>The latest lastUpdateTime of the seller's FBA stock as yyyy-MM-dd HH:mm:ss, or "" when it has none.</returns>
        public string QueryFBAInventoryListLastUpdate(FBAInventoryRequest request)
        {
            // max over no rows is NULL, read back as DBNull, hence the empty-string result; a null
            // SellerID is sent as an empty string.
            object value = NewBLL().QueryDataObject("select max(lastUpdateTime) from Amazon_FBA_Inventory where sellerID = @SellerID", new SugarParameter("@SellerID", request.SellerID ?? ""));
            return value == null || value == DBNull.Value ? "" : Convert.ToDateTime(value).ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// FBA仓储容量列表
        /// </summary>
        /// <remarks>The sellers' capacity rows, newest first; one page, or every row when isExport.</remarks>
        public DataListResponse<FBAInventoryCapacityResponse> QueryFBAInventoryCapacityList(PageBaseModelRequest request, bool isExport)
        {
            // Uses the request's SellerIDList; an empty list matches no seller and gives Total 0.
            return QueryCapacity(request.SellerIDList, request.PageNum, request.PageSize, isExport);
        }

        /// <summary>
        /// FBA库存绩效
        /// </summary>
        /// <returns>The seller's latest capacity row, or null when it has none.</returns>
        public FBAInventoryCapacityResponse QueryFBAInventoryPerformanceInfo(PageBaseModelRequest request)
        {
            // Capacity rows come newest first, so page 1 of size 1 is the seller's row with the
            // latest SynDate; an empty page makes FirstOrDefault return null.
            return QueryCapacity(new List<string> { request.SellerID }, 1, 1, false).List.FirstOrDefault();
        }

        /// <summary>
        /// 需要打印标签的FBA库存
        /// </summary>
        /// <returns>ID, SKU, fnsku, productName, condition and SellerID of the stock rows, with the seller's AddressUK and AddressE.</returns>
        public DataTable QueryFBAInventoryListByID(string[] ids)
        {
            // The IDs fill an IN list; with none, "in (NULL)" returns an empty table. The address
            // comes from one valid FBAUKEuropeAddress row of the seller, and both address columns
            // are NULL when the seller has none.
            List<SugarParameter> parameters = new List<SugarParameter>();
            string sql = @"select a.ID, a.sku SKU, a.fnsku, a.productName, a.condition, a.sellerID SellerID, e.AddressUK, e.AddressE
                        from Amazon_FBA_Inventory a
                        outer apply (select top 1 AddressUK, AddressE from FBAUKEuropeAddress where SellerID = a.sellerID and IsValid = '1') e
                        where a.ID in (" + AddInParameters(parameters, ids, "@ID") + ")";
            return NewBLL().QueryDataTable(sql, parameters);
        }

        /// <summary>
        /// FBA库存对应的产品信息
        /// </summary>
        /// <returns>SKU, ProductCode, EName, Specs, ProductUse and CustomsTitleEN of the product each stock row's SKU relates to.</returns>
        public DataTable GetProductInfoByFBAInventoryID(string[] ids)
        {
            // ProductCode resolves as in the stock list: the lowest-ItemIndex amazon relation for
            // the seller and SKU, else the SKU. Through the inner join, a stock row whose code has
            // no BizProductItem is left out, and a code with several BizProductItem rows gives one
            // output row for each.
            List<SugarParameter> parameters = new List<SugarParameter>();
            string sql = @"select a.sku SKU, p.ProductCode, p.EName, p.Specs, p.ProductUse, p.CustomsTitleEN
                        from Amazon_FBA_Inventory a
                        inner join BizProductItem p on p.ProductCode = isnull((select top 1 R.ProductCode from ListingSkuRelational R
                            where R.SellerID = a.sellerID and R.SKU = a.sku and R.site = 'amazon' order by R.ItemIndex), a.sku)
                        where a.ID in (" + AddInParameters(parameters, ids, "@ID") + ")";
            return NewBLL().QueryDataTable(sql, parameters);
        }

        /// <summary>
        /// FNSKU标签打印设置
        /// </summary>
        /// <returns>The saved setting; without one, only the title is printed.</returns>
        public QUASATOR.Model.StoreManage.FBALabelPrintSetting GetFBALabelPrintSettingInfo()
        {
            // The lowest-ID row is read, the same row the save updates, and the nullable flags of
            // the stored model are mapped onto the plain one below.
            var row = NewBLL().QueryDataTable("select top 1 * from FBALabelPrintSetting order by ID").ToDataList<QUASATOR.Model.FBALabelPrintSetting>().FirstOrDefault();
            if (row == null)
            {
                // With no saved row, only the title flag is on and the name type is empty.
                return new QUASATOR.Model.StoreManage.FBALabelPrintSetting { IsPrintTitle = true, PrintNameType = "" };
            }
            return new QUASATOR.Model.StoreManage.FBALabelPrintSetting
            {
                ID = row.ID,
                IsPrintMadeBy = row.IsPrintMadeBy ?? false,
                MadeByName = row.MadeByName,
                IsPrintStoreName = row.IsPrintStoreName ?? false,
                IsPrintTitle = row.IsPrintTitle,
                IsPrintShipmentID = row.IsPrintShipmentID ?? false,
                IsPrintSKUOrProductCode = row.IsPrintSKUOrProductCode ?? false,
                PrintNameType = row.PrintNameType ?? ""
            };
        }

        /// <summary>
        /// 保存FNSKU标签打印设置
        /// </summary>
        /// <returns>The number of rows written: the setting row is updated, or inserted when there is none.</returns>
        public int UpdateFBALabelPrintSettingInfo(QUASATOR.Model.StoreManage.FBALabelPrintSetting setting)
        {
            // The table holds one setting: while any row exists only the lowest ID is updated,
            // matching the read in GetFBALabelPrintSettingInfo, so an insert happens only when the
            // table is empty.
            string sql = @"if exists(select 1 from FBALabelPrintSetting)
                            update FBALabelPrintSetting set IsPrintMadeBy = @IsPrintMadeBy, MadeByName = @MadeByName, IsPrintStoreName = @IsPrintStoreName,
                            IsPrintSKUOrProductCode = @IsPrintSKUOrProductCode, PrintNameType = @PrintNameType, IsPrintTitle = @IsPrintTitle, IsPrintShipmentID = @IsPrintShipmentID
                            where ID = (select min(ID) from FBALabelPrintSetting)
                        else
                            insert into FBALabelPrintSetting(IsPrintMadeBy, MadeByName, IsPrintStoreName, IsPrintSKUOrProductCode, PrintNameType, IsPrintTitle, IsPrintShipmentID)
                            values(@IsPrintMadeBy, @MadeByName, @IsPrintStoreName, @IsPrintSKUOrProductCode, @PrintNameType, @IsPrintTitle, @IsPrintShipmentID)";
            // Null strings are sent as DBNull, so the columns store NULL.
            return NewBLL().ExecuteNonQuery(sql,
                new SugarParameter("@IsPrintMadeBy", setting.IsPrintMadeBy),
                new SugarParameter("@MadeByName", (object)setting.MadeByName ?? DBNull.Value),
                new SugarParameter("@IsPrintStoreName", setting.IsPrintStoreName),
                new SugarParameter("@IsPrintSKUOrProductCode", setting.IsPrintSKUOrProductCode),
                new SugarParameter("@PrintNameType", (object)setting.PrintNameType ?? DBNull.Value),
                new SugarParameter("@IsPrintTitle", setting.IsPrintTitle),
                new SugarParameter("@IsPrintShipmentID", setting.IsPrintShipmentID));
        }

        /// <summary>
        /// UK/欧洲地址列表
        /// </summary>
        /// <remarks>The valid addresses, of the sellers in SellerIDList when it is given, newest first; PageNum 0 gives every row.</remarks>
        public DataListResponse<FBAUKEuropeAddress> QueryFBAUKEuropeAddressList(PageBaseModelRequest request)
        {
            // Unlike the stock list, an empty or missing SellerIDList here drops the seller filter
            // and lists the valid addresses of every seller.
            List<SugarParameter> parameters = new List<SugarParameter>();
            string where = request.SellerIDList != null && request.SellerIDList.Count > 0 ? " and SellerID in (" + AddInParameters(parameters, request.SellerIDList, "@SellerID") + ")" : "";
            // SellerID breaks ties on InputDate; PageNum 0 sets allRows, so no RowNum range is
            // added.
            string sql = @"select count(*) from FBAUKEuropeAddress where IsValid = '1'" + where + @"
                        select * from (select row_number() over(order by InputDate desc, SellerID) RowNum, * from FBAUKEuropeAddress where IsValid = '1'" + where + ") p "
                        + PageWhere(parameters, request.PageNum, request.PageSize, request.PageNum == 0) + " order by RowNum";
            DataSet ds = NewBLL().GetDataSetAll(sql, parameters);
            return new DataListResponse<FBAUKEuropeAddress>
            {
                Total = Convert.ToInt32(ds.Tables[0].Rows[0][0]),
                List = ds.Tables[1].ToDataList<FBAUKEuropeAddress>()
            };
        }

        /// <summary>
        /// 店铺是否已有UK/欧洲地址
        /// </summary>
        public bool IsExistsFBAUKEuropeAddress(string sellerID)
        {
            // Only valid rows count, so a deleted address is not seen as existing.
            return NewBLL().QueryDataTable("select top 1 RecordID from FBAUKEuropeAddress where SellerID = @SellerID and IsValid = '1'", new SugarParameter("@SellerID", sellerID ?? "")).Rows.Count > 0;
        }

        /// <summary>
        /// 新增UK/欧洲地址
        /// </summary>
        public int InsertFBAUKEuropeAddressInfo(FBAUKEuropeAddress address)
        {
            // The same @UserID fills both the input and update user columns, and both dates come
            // from the database clock through getdate().
            string sql = @"insert into FBAUKEuropeAddress(RecordID, SellerID, AddressUK, AddressE, ManufacturersAddress, InputUserID, InputDate, UpdateUserID, UpdateDate, IsValid)
                        values(@RecordID, @SellerID, @AddressUK, @AddressE, @ManufacturersAddress, @UserID, getdate(), @UserID, getdate(), '1')";
            // A new GUID becomes the RecordID; AddressParameters takes it apart from the model so
            // the update can pass the row's own ID instead.
            return NewBLL().ExecuteNonQuery(sql, AddressParameters(address, DefaultFunction.GetGuid()));
        }

        /// <summary>
        /// 修改UK/欧洲地址
        /// </summary>
        public int UpdateFBAUKEuropeAddressInfo(FBAUKEuropeAddress address)
        {
            string sql = @"update FBAUKEuropeAddress set SellerID = @SellerID, AddressUK = @AddressUK, AddressE = @AddressE, ManufacturersAddress = @ManufacturersAddress,
                        UpdateUserID = @UserID, UpdateDate = getdate() where RecordID = @RecordID";
            // The row is found by RecordID; SellerID is rewritten too, so an address can be moved
            // to another seller.
            return NewBLL().ExecuteNonQuery(sql, AddressParameters(address, address.RecordID));
        }

        /// <summary>
        /// 删除UK/欧洲地址
        /// </summary>
        public int DeleteFBAUKEuropeAddressInfo(FBAUKEuropeAddress address)
        {
            // The row stays with IsValid '0'; the address reads here filter on IsValid '1', so it
            // drops out of lists, label lookups and existence checks.
            return NewBLL().ExecuteNonQuery("update FBAUKEuropeAddress set IsValid = '0', UpdateUserID = @UserID, UpdateDate = getdate() where RecordID = @RecordID",
                new SugarParameter("@RecordID", address.RecordID ?? ""), new SugarParameter("@UserID", tokenResponse.UserID ?? ""));
        }

        /// <summary>
        /// 自定义FNSKU标签模板列表
        /// </summary>
        /// <param name="onlyUsable">Only the templates that are checked and enabled, as offered for printing.</param>
        public List<FBAFNSKULabelTemplate> GetFBAFNSKULabelTemplateList(bool onlyUsable)
        {
            // Deleted templates (IsValid 0) are left out in both modes; onlyUsable adds the check
            // and enable conditions. Newest InputDateTime first.
            string sql = "select * from FBAFNSKULabelTemplate where IsValid = 1" + (onlyUsable ? " and CheckStatus = 1 and Status = 1" : "") + " order by InputDateTime desc";
            return NewBLL().QueryDataTable(sql).ToDataList<FBAFNSKULabelTemplate>();
        }

        /// <summary>
        /// 自定义FNSKU标签模板
        /// </summary>
        /// <returns>The template with that RecordID, or null.</returns>
        public FBAFNSKULabelTemplate GetFBAFNSKULabelTemplateByRecordID(string recordID)
        {
            // A null recordID is sent as an empty string, and a deleted or unknown record yields
            // null through FirstOrDefault.
            return NewBLL().QueryDataTable("select * from FBAFNSKULabelTemplate where RecordID = @RecordID and IsValid = 1", new SugarParameter("@RecordID", recordID ?? ""))
                .ToDataList<FBAFNSKULabelTemplate>().FirstOrDefault();
        }

        /// <summary>
        /// 自定义FNSKU标签模板（按RecordID）
        /// </summary>
        public FBAFNSKULabelTemplate GetFBAFNSKULabelTemplateInfo(FBAFNSKULabelTemplate template)
        {
            // Only the RecordID of the passed template is used.
            return GetFBAFNSKULabelTemplateByRecordID(template.RecordID);
        }

        /// <summary>
        /// 是否已有同名的自定义FNSKU标签模板
        /// </summary>
        public bool IsExistsFBAFNSKULabelTemplateName(string name)
        {
            // The name test spans valid templates only, so a deleted template's name can be used
            // again.
            return NewBLL().QueryDataTable("select top 1 RecordID from FBAFNSKULabelTemplate where Name = @Name and IsValid = 1", new SugarParameter("@Name", name ?? "")).Rows.Count > 0;
        }

        /// <summary>
        /// 新增自定义FNSKU标签模板
        /// </summary>
        /// <remarks>A new template is enabled and waits to be checked (CheckStatus 0).</remarks>
        public int InsertFBAFNSKULabelTemplateInfo(FBAFNSKULabelTemplate template)
        {
            // CheckStatus 0 and Status 1 are fixed here, so a new template stays out of the usable
            // list until it is checked; the RecordID is a fresh GUID.
            string sql = @"insert into FBAFNSKULabelTemplate(RecordID, Name, DateType, CheckStatus, Status, ContentData, InputUserID, InputDateTime, IsValid)
                        values(@RecordID, @Name, @DateType, 0, 1, @ContentData, @UserID, getdate(), 1)";
            return NewBLL().ExecuteNonQuery(sql,
                new SugarParameter("@RecordID", DefaultFunction.GetGuid()),
                new SugarParameter("@Name", template.Name ?? ""),
                new SugarParameter("@DateType", template.DateType),
                new SugarParameter("@ContentData", template.ContentData ?? ""),
                new SugarParameter("@UserID", tokenResponse.UserID ?? ""));
        }

        /// <summary>
        /// 启用或停用自定义FNSKU标签模板
        /// </summary>
        public int SetFBAFNSKULabelTemplateStatus(FBAFNSKULabelTemplate template)
        {
            // Only Status changes; CheckStatus and IsValid keep their values, so a disabled
            // template stays checked and comes back usable once enabled.
            return NewBLL().ExecuteNonQuery("update FBAFNSKULabelTemplate set Status = @Status where RecordID = @RecordID",
                new SugarParameter("@Status", template.Status), new SugarParameter("@RecordID", template.RecordID ?? ""));
        }

        /// <summary>
        /// 删除自定义FNSKU标签模板
        /// </summary>
        public int DeleteFBAFNSKULabelTemplateInfo(FBAFNSKULabelTemplate template)
        {
            // The row remains, but each template read here skips IsValid 0.
            return NewBLL().ExecuteNonQuery("update FBAFNSKULabelTemplate set IsValid = 0 where RecordID = @RecordID", new SugarParameter("@RecordID", template.RecordID ?? ""));
        }

        #region 私有方法
        private BaseBLL<object> NewBLL()
        {
            // A new BaseBLL is built on each call, from tokenResponse.DBconnstr passed through
            // DefaultFunction.ToDBConneactionDESDecrype.
            return new BaseBLL<object>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), false);
        }

        /// <summary>
        /// Adds one parameter per value and returns their names for an IN list; no value gives
        /// NULL, which matches nothing.
        /// </summary>
        private static string AddInParameters(List<SugarParameter> parameters, IEnumerable<string> values, string name)
        {
            List<string> names = new List<string>();
            // A null values list is treated as empty.
            foreach (string value in values ?? new List<string>())
            {
                // Names are numbered by position: values " A" and "B " with name @SellerID give
                // "@SellerID0,@SellerID1", bound to "A" and "B"; a null value is bound as an empty
                // string.
                names.Add(name + names.Count);
                parameters.Add(new SugarParameter(names.Last(), (value ?? "").Trim()));
            }
            return names.Count > 0 ? string.Join(",", names) : "NULL";
        }

        /// <summary>
        /// "where RowNum between" the rows of page pageNum (1 when below 1) of pageSize rows, or ""
        /// for every row.
        /// </summary>
        private static string PageWhere(List<SugarParameter> parameters, int pageNum, int pageSize, bool allRows)
        {
            // allRows serves exports and the PageNum 0 address list.
            if (allRows)
            {
                return "";
            }
            // Example: pageNum 3 and pageSize 20 give lower 41 and upper 60. A pageSize of 0 gives
            // lower 1 and upper 0, a range no row falls in.
            int lower = (Math.Max(pageNum, 1) - 1) * pageSize + 1;
            // The bounds go in as parameters, so only the fixed clause text is spliced into the
            // SQL.
            parameters.Add(new SugarParameter("@lower", lower));
            parameters.Add(new SugarParameter("@upper", lower + pageSize - 1));
            return "where RowNum between @lower and @upper";
        }

        /// <summary>
        /// The ORDER BY of a list: sortField when it is one of the columns, with sortType asc or
        /// desc (asc when not set), else defaultSort.
        /// </summary>
        private static string GetOrderBy(string sortField, string sortType, string[] columns, string defaultSort)
        {
            // The match ignores case and surrounding spaces and returns the name as spelt in the
            // whitelist: with "Sku" in columns, sortField " sku" and sortType "DESC " give "Sku
            // desc".
            string column = columns.FirstOrDefault(x => x.Equals((sortField ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
            string direction = string.IsNullOrWhiteSpace(sortType) ? "asc" : sortType.Trim().ToLower();
            // Any other direction, such as "up", discards the field too and yields defaultSort, so
            // only whitelisted names with asc or desc reach the SQL.
            return column == null || (direction != "asc" && direction != "desc") ? defaultSort : column + " " + direction;
        }

        private SugarParameter[] AddressParameters(FBAUKEuropeAddress address, string recordID)
        {
            return new[]
            {
                new SugarParameter("@RecordID", recordID ?? ""),
                new SugarParameter("@SellerID", address.SellerID ?? ""),
                new SugarParameter("@AddressUK", (object)address.AddressUK ?? DBNull.Value),
                new SugarParameter("@AddressE", (object)address.AddressE ?? DBNull.Value),
                new SugarParameter("@ManufacturersAddress", (object)address.ManufacturersAddress ?? DBNull.Value),
                new SugarParameter("@UserID", tokenResponse.UserID ?? "")
            };
        }

        /// <summary>
        /// The sellers' FBAStorageCapacity rows, newest first, with the week and year of SynDate,
        /// each index's change from the seller's previous row (0 for its first row), the used,
        /// limit and remaining (limit less used) figures of each storage type as text, and the
        /// unit of the volumes (cubic feet).
        /// </summary>
        private DataListResponse<FBAInventoryCapacityResponse> QueryCapacity(List<string> sellerIDList, int pageNum, int pageSize, bool allRows)
        {
            List<SugarParameter> parameters = new List<SugarParameter>();
            // An empty seller list gives "in (NULL)", so an empty page with Total 0.
            string where = "c.SellerID in (" + AddInParameters(parameters, sellerIDList, "@SellerID") + ")";
            // For each of the four index columns this adds one named after it plus "OffSet", such
            // as ReduceExcessInventoryOffSet: with a current value 7 and a previous value 4 it is
            // 3, and a NULL on either side counts as 0.
            string offsets = string.Concat(new[] { "ReduceExcessInventory", "ImproveSellThrough", "FixListings", "RestockToday" }
                .Select(x => ", case when p.ID is null then 0 else isnull(c." + x + ", 0) - isnull(p." + x + ", 0) end " + x + "OffSet"));
            // The outer apply picks the seller's row with the nearest earlier SynDate; when none
            // exists p.ID is NULL and every offset is 0. Rows are numbered by SynDate desc then
            // SellerID, so page 1 starts with the newest, and WeekNum and YearNum come from
            // datepart(week) and year() of SynDate.
            string sql = "select count(*) from FBAStorageCapacity c where " + where + @"
                        select * from (select row_number() over(order by c.SynDate desc, c.SellerID) RowNum, c.*, datepart(week, c.SynDate) WeekNum, year(c.SynDate) YearNum" + offsets + @"
                        from FBAStorageCapacity c
                        outer apply (select top 1 ID, ReduceExcessInventory, ImproveSellThrough, FixListings, RestockToday from FBAStorageCapacity
                            where SellerID = c.SellerID and SynDate < c.SynDate order by SynDate desc) p
                        where " + where + ") r " + PageWhere(parameters, pageNum, pageSize, allRows) + " order by RowNum";
            DataSet ds = NewBLL().GetDataSetAll(sql, parameters);
            List<FBAInventoryCapacityResponse> list = ds.Tables[1].ToDataList<FBAInventoryCapacityResponse>();
            foreach (FBAInventoryCapacityResponse c in list)
            {
                decimal limitValue;
                // LimitValue is text, so it is parsed before subtracting; when it is not a number
                // the remaining volume is left empty while the raw text is still shown as the
                // limit.
                bool hasLimit = decimal.TryParse(c.LimitValue, out limitValue);
                // Each storage type gets its used figure, its limit and limit less used as
                // remaining, all as strings; a type over its limit shows a negative remaining.
                c.ltlQuantityUtilizationValue = c.QuantityUtilizationValue.ToString();
                c.ltlQuantityLimitValue = c.QuantityLimitValue.ToString();
                c.ltlQuantityQtyRemaining = (c.QuantityLimitValue - c.QuantityUtilizationValue).ToString();
                c.ltlUtilizationValue = c.UtilizationValue.ToString();
                c.ltlLimitValue = c.LimitValue;
                // Example: LimitValue "500.5" and UtilizationValue 120 give "380.5".
                c.ltlQuantityVolRemaining = hasLimit ? (limitValue - c.UtilizationValue).ToString() : "";
                c.ltlBulkyGoodsQty = c.BulkyGoodsQty.ToString();
                c.ltlBulkyGoodsQtyLimit = c.BulkyGoodsQtyLimit.ToString();
                c.ltlBulkyGoodsQtyRemaining = (c.BulkyGoodsQtyLimit - c.BulkyGoodsQty).ToString();
                c.ltlBulkyGoodsVol = c.BulkyGoodsVol.ToString();
                c.ltlBulkyGoodsVolLimit = c.BulkyGoodsVolLimit.ToString();
                c.ltlBulkyGoodsVolRemaining = (c.BulkyGoodsVolLimit - c.BulkyGoodsVol).ToString();
                c.ltlApparelQty = c.ApparelQty.ToString();
                c.ltlApparelQtyLimit = c.ApparelQtyLimit.ToString();
                c.ltlApparelQtyRemaining = (c.ApparelQtyLimit - c.ApparelQty).ToString();
                c.ltlApparelVol = c.ApparelVol.ToString();
                c.ltlApparelVolLimit = c.ApparelVolLimit.ToString();
                c.ltlApparelVolRemaining = (c.ApparelVolLimit - c.ApparelVol).ToString();
                c.ltlFootwearQty = c.FootwearQty.ToString();
                c.ltlFootwearQtyLimit = c.FootwearQtyLimit.ToString();
                c.ltlFootwearQtyRemaining = (c.FootwearQtyLimit - c.FootwearQty).ToString();
                c.ltlFootwearVol = c.FootwearVol.ToString();
                c.ltlFootwearVolLimit = c.FootwearVolLimit.ToString();
                c.ltlFootwearVolRemaining = (c.FootwearVolLimit - c.FootwearVol).ToString();
                // A fixed unit label for the volume figures: cubic feet.
                c.Unit = "立方英尺";
            }
            return new DataListResponse<FBAInventoryCapacityResponse> { Total = Convert.ToInt32(ds.Tables[0].Rows[0][0]), List = list };
        }
        #endregion
    }
}
