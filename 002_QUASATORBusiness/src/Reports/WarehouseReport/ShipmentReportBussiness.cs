/*
 * Builds the shipment report and a platform-account picker list. GetDataTable assembles one T-SQL
 * batch that joins orders, order lines, tracking records and product items into a temp table. It
 * filters by the chosen date column and weighing state, plus optional seller, order type, store,
 * carrier and order ID. GetList reads the batch's count table and page table by index 0 and 1.
 * String inputs enter the SQL through EscapeSql for single values, SafeInList for IN lists, or a
 * pattern check for the sort clause. GetAllPlatformAcount is independent of the report and returns
 * per-platform header rows followed by active accounts, dropping platforms that have none.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using QUASATOR.DAL;
using QUASATOR.Common;
using QUASATOR.Model.Response;
using System.Data.SqlClient;
using QUASATOR.Model;
using System.Data.Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using QUASATOR.Model.CommonUtils;
using System.Text.RegularExpressions;


namespace QUASATOR.Business.Reports.WarehouseReport
{
    public class ShipmentReportBussiness : BaseBussiness
    {
        public ShipmentReportBussiness()
        {
            tokenResponse.DBconnstr = BaseBussiness.MainDBConn;
        }
        public ShipmentReportBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 出货报表列表
        /// </summary>
        public AllDataListResponse<Model.Reports.Dto.WarehouseReport.ShipmentReport.OutputDto, OtherDataDto> GetList(Model.Reports.Dto.WarehouseReport.ShipmentReport.InputDto input)
        {
            AllDataListResponse<Model.Reports.Dto.WarehouseReport.ShipmentReport.OutputDto, OtherDataDto> re = new AllDataListResponse<Model.Reports.Dto.WarehouseReport.ShipmentReport.OutputDto, OtherDataDto>();
            try
            {
                DataSet ds = GetDataTable(input);
                // The count is over joined rows, so an order with several lines or several
                // matching tracking rows counts more than once.
                re.Total = (int)ds.Tables[0].Rows[0]["TotalCount"];
                List<Model.Reports.Dto.WarehouseReport.ShipmentReport.OutputDto> list = ds.Tables[1].ToDataList<Model.Reports.Dto.WarehouseReport.ShipmentReport.OutputDto>();
                // No footer sums are built here, so OtherData stays at its default.
                re.List = list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return re;
        }

        /// <summary>
        /// 出货报表列表
        /// </summary>
        public DataSet GetDataTable(Model.Reports.Dto.WarehouseReport.ShipmentReport.InputDto input)
        {

            BaseBLL<Model.Reports.Dto.WarehouseReport.ShipmentReport.OutputDto> tableBll = new BaseBLL<Model.Reports.Dto.WarehouseReport.ShipmentReport.OutputDto>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            try
            {
                #region sql查询语句
                // The sort clause is used only when SortField is word characters and SortType is
                // asc or desc in any case; otherwise rows follow the GenerateDate alias in
                // #TotalData.
                string order = " GenerateDate ASC ";
                if (!string.IsNullOrEmpty(input.SortField) && !string.IsNullOrEmpty(input.SortType)
                    && Regex.IsMatch(input.SortField, @"^\w+$") && Regex.IsMatch(input.SortType.Trim(), "^(asc|desc)$", RegexOptions.IgnoreCase))
                {
                    order = input.SortField + " " + input.SortType;
                }
                // SearchDateType "1" filters on the label generation date; any other value filters
                // on the weighing date. Both use a half-open range ending the day after EndDate,
                // so a range ending on the 30th includes all of the 30th.
                string createTimeSql = "";
                if (input.SearchDateType == "1")//物流面单生成日期
                {
                    createTimeSql = $" and  t.Generate_date>= '{ input.StartDate.ToString("yyyy-MM-dd 00:00:00")}' and t.Generate_date < '{ input.EndDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}' ";
                }
                else//称重日期
                {
                    createTimeSql = $" and  t.PackageWeighDate>= '{ input.StartDate.ToString("yyyy-MM-dd 00:00:00")}' and t.PackageWeighDate < '{ input.EndDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}' ";
                }
                // WeightType "1" keeps only packages with a weigher ID, and "2" keeps only those
                // without one. Any other value adds no condition.
                string weightWhere = "";
                if (input.WeightType == "1")
                {
                    weightWhere = " and t.PackageWeighUserID is not null ";
                }else if(input.WeightType == "2")
                {
                    weightWhere = "  and t.PackageWeighUserID is  null  ";
                }

                // Tracking rows must match the order on carrier and on either the third-party ID
                // or the tracking number. The inner joins drop orders that lack line, tracking or
                // product rows. Optional filters are added only for non-empty inputs, and an
                // invalid store or carrier list becomes IN (NULL), which returns nothing. Rows are
                // then numbered, counted, and cut to the page unless exporting; page 2 of size 50
                // keeps rows 51 to 100. Temp tables are dropped before creation and again at the
                // end.
                string sql = $@" if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                        select s.order_id OrderID,s.SellerID SellerID,s.order_date OrderDate,t.Generate_date GenerateDate,s.country Country,s.Carrier Carrier,t.Tracking_number TrackingNumber,
                                        d.Productcode ProductCode,b.CName ProductName,s.order_status OrderStatus,t.PackageWeighUserID PackageWeighUserID,t.PackageWeighDate PackageWeighDate,s.weight Weight,
                                        t.PackageWeight PackageWeight,d.quantity ProductQty
                                        into #TotalData
                                         from Sa_Order s 
                                         inner join Sa_OrderDtl d on d.DtlID =s.order_id
                                         inner join TrackingNumber t on t.Order_ID =s.order_id and s.Carrier =t.TransportationMode  and ( s.TrackingNumber =t.ThirdPartyTxID or s.TrackingNumber =t.Tracking_number)
                                         inner join BizProductItem b on b.ProductCode =d.Productcode
                                         where 1=1 
                                        {createTimeSql}
                                        {(!string.IsNullOrEmpty(input.SellerID) ? $" and s.SellerID = '{EscapeSql(input.SellerID)}' " : "")}
                                        {(!string.IsNullOrEmpty(input.OrderType) ? $" and s.order_type = '{EscapeSql(input.OrderType)}' " : "")}
                                        {(!string.IsNullOrEmpty(input.Store) ? $" and s.StoreID in ({SafeInList(input.Store)}) " : "")}
                                        {(!string.IsNullOrEmpty(input.Carrier) ? $" and s.Carrier in ({SafeInList(input.Carrier)}) " : "")}
                                        {(!string.IsNullOrEmpty(input.OrderId) ? $" and s.order_id = '{EscapeSql(input.OrderId)}' " : "")}
                                        {weightWhere}

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                        select ROW_NUMBER() over(order by {order}) as RowNum,*
                                        into #AllPageData
                                        from #TotalData

                                        select count(*) TotalCount from #AllPageData

                                         if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData
                                        select s.* 
                                        into #PageData
                                        from #AllPageData s 
                                       {(!input.IsExport ? $" where s.RowNum BETWEEN {((input.PageNum - 1) * input.PageSize + 1).ToString()} and {(input.PageNum * input.PageSize).ToString()}" :"")} 

                                        select * from #PageData

                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                        if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#PageData'))  drop table  #PageData
                                        ";

                #endregion
                return tableBll.GetDataSetAll(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //获取所有平台下的账号
        public List<DataValueExtendDto> GetAllPlatformAcount()
        {
            // Uses the same decrypted connection string as the report queries.
            BaseBLL<DataValueExtendDto> tableBll = new BaseBLL<DataValueExtendDto>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Each platform contributes a header row, with Value "Platform || " and Name set to
            // the platform. It also adds one row per account whose IsValid is '1', named "--" plus
            // the SellerID. ORDER BY Value places each header directly before its accounts,
            // because the bare prefix sorts ahead of any longer value that starts with it. UNION
            // also removes duplicate rows.
            string sql = $@"select 'eBay || '+SellerID as Value,'--'+SellerID as Name,'eBay' as Type from eBayAccounts where IsValid ='1' 
                                union select 'eBay || ' as Value,'eBay' as Name,'eBay' as Type
                                union select 'Amazon || '+SellerID as Value,'--'+SellerID as Name,'Amazon' as Type from Amazon_Account where IsValid ='1'
                                union select 'Amazon || ' as Value,'Amazon' as Name,'Amazon' as Type
                                union select 'Wish || '+SellerID as Value,'--'+SellerID as Name,'Wish' as Type from Wish_Account where IsValid ='1'
                                union select 'Wish || ' as Value,'Wish' as Name,'Wish' as Type
                                union select 'Shopify || '+SellerID as Value,'--'+SellerID as Name,'Shopify' as Type from Shopify_Account where IsValid ='1' 
                                union select 'Shopify || ' as Value,'Shopify' as Name,'Shopify' as Type
                                union select 'AliExpress || '+SellerID as Value,'--'+SellerID as Name,'AliExpress' as Type from AliExpress_Account where IsValid ='1'
                                union select 'AliExpress || ' as Value,'AliExpress' as Name,'AliExpress' as Type order by Value asc
            ";
            List<DataValueExtendDto> list = tableBll.QueryDataTable(sql).ToDataList<DataValueExtendDto>();
            // A platform whose Type appears exactly once has only its header and no active
            // accounts, so that header is removed. For example, Wish with no valid account yields
            // one row and disappears, while one valid account makes two rows and both stay.
            List<string> platformList = new List<string>() { "eBay", "Amazon", "Wish", "AliExpress", "Shopify" };
            foreach (var platformName in platformList)
            {
                if (list.Where(x => x.Type == platformName).Count() == 1)
                {
                    // ToList copies the matches first, so removing items from list does not
                    // disturb the enumeration.
                    foreach (var line in list.Where(x => x.Type == platformName).ToList())
                    {
                        list.Remove(line);
                    }
                }               
            }
            return list;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote, so a'b becomes a''b and stays inside the quoted literal
            // it is placed in. Null is returned as null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 只允许逗号分隔的ID或带引号的值，否则返回不匹配任何记录的NULL
        /// </summary>
        private static string SafeInList(string value)
        {
            // Passes through only comma-separated word-and-dot tokens or single-quoted items
            // without inner quotes. Null, empty or any other text becomes "NULL", so the IN filter
            // matches no rows.
            if (value != null && Regex.IsMatch(value, @"^\s*('[^']*'|[\w.]+)(\s*,\s*('[^']*'|[\w.]+))*\s*$"))
            {
                return value;
            }
            return "NULL";
        }
    }
}
