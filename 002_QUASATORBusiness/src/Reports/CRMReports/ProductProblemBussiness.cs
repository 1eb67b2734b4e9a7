/*
 * Builds the paged product-problem report from order remarks that carry a problem note.
 * GetDataTable assembles one T-SQL batch. The batch joins each remark to its Amazon order,
 * tracking row and listing, and stores the result in a temp table. It then numbers the rows by the
 * chosen sort and returns a total-count table followed by one page, or every row on export.
 * GetList reads those two tables in that order, turns currency codes into symbols, and swaps user
 * IDs for user names. GetCodeNoteItem separately lists the active problem types, and BuildOrderBy
 * and BuildSellerIDList shape caller text before it is placed into the SQL.
 */
using SqlSugar;
using QUASATOR.Common;
using QUASATOR.Model;
using QUASATOR.Model.CommonUtils;
using QUASATOR.Model.Reports.Dto.CRMReports.ProductProblem;
using QUASATOR.Model.Response;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace QUASATOR.Business.Reports.CRMReports
{
    public class ProductProblemBussiness : BaseBussiness
    {
        /// <summary>
        /// Writes into the base class's tokenResponse rather than creating one, so BaseBussiness
        /// must already hold a non-null token; the report then runs against MainDBConn.
        /// </summary>
        public ProductProblemBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        /// <summary>
        /// Takes the caller's token whole, so both the connection string used by the SQL methods
        /// and the CompanyID used for user lookup come from it.
        /// </summary>
        public ProductProblemBussiness(TokenResponse token)
        {
            tokenResponse = token;
        }
        #region Functions for Functions/ApiServer
        /// <summary>
        /// 获取
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public DataListResponse<OutputDto> GetList(InputDto input)
        {
            DataListResponse<OutputDto> listResult = new DataListResponse<OutputDto>();
            try
            {

                var ds = GetDataTable(input);
                // Table 0 is the single-row result of select count(*) TotalCount, so the row
                // always exists; the count is over all filtered rows, not just the returned page.
                listResult.Total = (int)ds.Tables[0].Rows[0]["TotalCount"];
                // Table 1 holds only the requested page, or all rows when IsExport is set.
                var result = ds.Tables[1].ToDataList<OutputDto>();
                result.ForEach(x => x.OrderCurrency = CommonMethed.GetSymbolOfCurrency(x.OrderCurrency));
                // One user list for the token's company serves both the AddUser and lister lookups
                // below.
                var userList = new SystemBussiness().GetAllUserByCompanyID(tokenResponse.CompanyID);
                // AddUser becomes the user's name only when its value is one of the company's user
                // IDs; any other value is left as it was.
                result.ForEach(x => x.AddUser = userList.Select(z => z.UserID).ToList().Contains(x.AddUser) ? userList.Where(y => y.UserID.Trim() == x.AddUser).FirstOrDefault()?.UserName : x.AddUser);
                var outData = result.Where(x => !string.IsNullOrEmpty(x.lister)).ToList();
                foreach (var data in outData)
                {
                    // A lister value may hold several IDs separated by commas, for example "u1,
                    // u9": each part is trimmed and matched against the trimmed UserID. If only u1
                    // is found, the result is just u1's name, because unmatched IDs are dropped.
                    var ListerNameArr = data.lister.Split(',').ToList();
                    string NewListerNameArr = "";
                    foreach (var itemListerName in ListerNameArr)
                    {
                        if (userList != null && userList.Count() > 0)
                        {
                            var newname = userList.Where(x => x.UserID.Trim() == itemListerName.Trim()).FirstOrDefault();
                            if (newname != null)
                            {
                                NewListerNameArr += string.IsNullOrEmpty(NewListerNameArr) ? newname.UserName : ("," + newname.UserName);
                            }
                        }
                    }
                    // When no ID matched, the original lister text is kept rather than being
                    // blanked.
                    if (!string.IsNullOrEmpty(NewListerNameArr))
                    {
                        data.lister = NewListerNameArr;
                    }
                }
                listResult.List = result;
                return listResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Returns two tables in this order: table 0 is TotalCount and table 1 is the page of rows
        /// with a leading RowNum column. GetList depends on that order.
        /// </summary>
        public DataSet GetDataTable(InputDto input)
        {
            BaseBLL<OutputDto> dal = new BaseBLL<OutputDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                // Default ordering for ROW_NUMBER when the caller gives no sort, or gives only one
                // of SortField and SortType.
                string sortTemp = "OrderID,ID desc";
                if (!string.IsNullOrEmpty(input.SortField) && !string.IsNullOrEmpty(input.SortType))
                    sortTemp = BuildOrderBy(input.SortField, input.SortType);
                // ProductCode, ParentProductCode and ProductName use stuff(... for xml path(''))
                // to join every matching BizProductItem value with commas and drop the leading
                // comma. An item matches when its code equals the remark barcode, or when
                // ListingSkuRelational maps that barcode as an Amazon SKU of the same seller to
                // the item's code. The date window ends before midnight of the day after EndDate,
                // so the whole end day is included. Paging keeps RowNum from
                // (PageNum-1)*PageSize+1 to PageNum*PageSize; for example, page 3 of size 20 gives
                // rows 41 to 60.
                string sql = $@" if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                    select  R.ID,R.AddTime as RecordDate,A.SellerID,R.order_id as OrderID,A.OrderAmount ,A.OrderCurrency,
                                    T.PackageWeighDate as ShippingDate,T.TransportationMode as Carrier,T.Tracking_number as TrackingNumber,A.BuyerName ,
                                    R.barcode as SKU, stuff((select ',' +ProductCode from BizProductItem b where b.ProductCode =R.barcode or ( exists (select * from ListingSkuRelational l where l.ProductCode=b.ProductCode and l.Site ='Amazon' and l.SellerID =a.SellerID and l.SKU =R.barcode )) for xml path('')), 1, 1, '') as ProductCode, stuff((select ',' +ProductCode from BizProductItem p where p.RecordID in (select b.ParentRecordID from BizProductItem b where b.ProductCode =R.barcode or ( exists (select * from ListingSkuRelational l where l.ProductCode=b.ProductCode and l.Site ='Amazon' and l.SellerID =a.SellerID and l.SKU =R.barcode ))) for xml path('')), 1, 1, '') as ParentProductCode,stuff((select ',' +CName from BizProductItem b where b.ProductCode =R.barcode or ( exists (select * from ListingSkuRelational l where l.ProductCode=b.ProductCode and l.Site ='Amazon' and l.SellerID =a.SellerID and l.SKU =R.barcode )) for xml path('')), 1, 1, '') as ProductName, 
                                    R.NoteItem as Problem,ls.lister,R.Remark,R.AddUser 
                                    into #TotalData
                                    from  Order_Remark as R 
                                    left join TrackingNumber as T on R.order_id=T.Order_ID 
                                    inner join Amazon_Orders A on A.OrderId  =R.order_id 
                                    left join Amazon_Listing  ls on ls.SellerID =a.SellerID  and  ls.sellerSKU collate Chinese_PRC_CI_AS =r.barcode 
                                    where isNull(R.NoteItem,'')<>'' 
                                   and A.SellerID in ({BuildSellerIDList(input.SellerID)})
                                    {(!string.IsNullOrEmpty(input.SKU) ? $" and exists (Select * from Amazon_OrderItems where SellerSKU ='{ input.SKU.Trim().Replace("'", "''") }' and OrderID =R.order_id  ) " : "")}
                                    {(!string.IsNullOrEmpty(input.ASIN) ? $" and exists (Select * from Amazon_OrderItems where ASIN ='{ input.ASIN.Trim().Replace("'", "''") }' and OrderID =R.order_id  ) " : "")}
                                    {(!string.IsNullOrEmpty(input.ProblemType) ? $" and R.NoteItem = '{ input.ProblemType.Trim().Replace("'", "''") }' " : "")}
                                    {(!string.IsNullOrEmpty(input.Remark) ? $" and R.Remark like '%{ input.Remark.Trim().Replace("'", "''") }%' " : "")}
                                    {(!string.IsNullOrEmpty(input.ParentProductCode) ? $" and  exists(select * from BizProductItem p where p.RecordID in (select b.ParentRecordID from BizProductItem b where b.ProductCode =R.barcode or ( exists (select * from ListingSkuRelational l where l.ProductCode=b.ProductCode and l.Site ='Amazon'  and l.SellerID =a.SellerID and l.SKU =R.barcode ))) and p.ProductCode='{ input.ParentProductCode.Replace("'", "''") }') " : "")}
                                    and  R.AddTime >= '{input.StartDate.ToString("yyyy-MM-dd 00:00:00")}' and   R.AddTime < '{input.EndDate.AddDays(1).ToString("yyyy-MM-dd 00:00:00")}'

                                    if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                                select ROW_NUMBER() over(order by {sortTemp}) as RowNum,*
                                into #AllPageData
                                from #TotalData

                                select count(*) TotalCount from #AllPageData
                                select s.* from #AllPageData s  
                                {(!input.IsExport ? $" where s.RowNum BETWEEN {((input.PageNum - 1) * input.PageSize + 1).ToString()} and {(input.PageNum * input.PageSize).ToString()}" : "")}
                                order by s.RowNum asc
                                if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#TotalData'))  drop table  #TotalData
                                if exists(select * from tempdb..sysobjects where id = object_id('tempdb..#AllPageData'))  drop table  #AllPageData
                    ";
                // The temp-table drops and select ... into statements return no result sets, so
                // only the two final selects come back as tables.
                return dal.GetDataSetAll(sql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
        /// <summary>
        ///  获取问题类型下拉菜单
        /// </summary>
        public DataListResponse<DataValueDto> GetCodeNoteItem()
        {
            DataListResponse<DataValueDto> listResult = new DataListResponse<DataValueDto>();
            BaseBLL<DataValueDto> dal = new BaseBLL<DataValueDto>(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr));
            try
            {
                // Maps id to Name and problem_type to Value for the dropdown, newest id first and
                // only where is_valid is 1. The Value text is what the ProblemType filter in
                // GetDataTable compares against R.NoteItem.
                string sql = $@"select id Name,problem_type Value from CodeNoteItem where is_valid=1 order by id desc";
                var result = dal.GetDataSetAll(sql).Tables[0].ToDataList<DataValueDto>();
                listResult.List = result;
                return listResult;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Wraps the field in brackets and doubles any closing bracket inside it. Any sort type
        /// other than a case-insensitive "desc" becomes asc; for example, (" Problem ", "DESC")
        /// gives "[Problem] desc".
        /// </summary>
        private static string BuildOrderBy(string sortField, string sortType)
        {
            return "[" + sortField.Trim().Replace("]", "]]") + "] "
                + (string.Equals(sortType.Trim(), "desc", StringComparison.OrdinalIgnoreCase) ? "desc" : "asc");
        }

        /// <summary>
        /// Splits on commas, trims spaces and outer single quotes, skips empty parts, and re-quotes
        /// each ID with inner quotes doubled. For example, " A1,'B2', ,C'3" becomes
        /// 'A1','B2','C''3'. Null or blank input gives an empty string.
        /// </summary>
        private static string BuildSellerIDList(string sellerIDs)
        {
            return string.Join(",", (sellerIDs ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x => x.Trim().Trim('\''))
                .Where(x => x.Length > 0)
                .Select(x => "'" + x.Replace("'", "''") + "'"));
        }
    }
}
