/*
 * Reads the detail collections behind a product record with parameterized SQL queries and builds
 * one insert for the product's modify log. Some lookups key on the product's RecordID and others
 * on its ProductCode, so callers must pass the matching key. Every read runs on the connection
 * string from tokenResponse.DBconnstr after it goes through
 * DefaultFunction.ToDBConneactionDESDecrype, and only the first result table is mapped into typed
 * objects. The intellectual-property lookup calls the appendix lookup for each row it returns. The
 * modify-log method runs nothing itself: it hands back the SQL and parameters as an ExcuteData for
 * the caller to execute.
 */
using LumenWorks.Framework.IO.Csv;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace QUASATOR.Business.BaseData
{
    /// <summary>
    /// 产品管理
    /// </summary>
    public partial class ProductManageBussiness : BaseBussiness
    {
        #region 资料编辑-采购候选供应商

        /// <summary>
        /// 根据产品RecordID获取采购候选供应商明细
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public List<BizProductCandidateVendor> GetCandidateVendorListByProductRecordID(string recordId)
        {
            // The left join keeps candidate rows whose VendorID has no BizVendor match; their
            // Name, SimpleName and VendorPurchasers come back null. The vendor's Purchasers column
            // is aliased so it does not collide with a column of the same name in a.*.
            string strSql = @" select a.*,v.Name,v.SimpleName,v.Purchasers as VendorPurchasers from BizProductCandidateVendor a
                            left join BizVendor v on a.VendorID=v.VendorID
                            where a.PRecordID=@RecordID";
            // The ID is sent as a parameter, not joined into the SQL text, so its content cannot
            // change the statement.
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@RecordID",recordId)
            };
            // The stored connection string goes through the decrypt helper before each query and
            // is not cached between calls.
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            // Only Tables[0] is mapped. The statement runs a single select, so there is no second
            // table to read.
            return dt.ToDataList<BizProductCandidateVendor>();
        }

        #endregion

        #region 报关备案信息

        /// <summary>
        /// 根据SKU获取申报价值信息明细
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public List<DeclaredCharge> GetDeclaredChargeListByProductCode(string productCode)
        {
            // Declared values are matched to CodeDeclaredCountry by country code. Because the join
            // is left, a row whose Country has no code entry is still returned with CountryCName
            // null.
            string strSql = @" select a.*,b.CName as CountryCName from DeclaredCharges a left join CodeDeclaredCountry b on a.Country=b.Code  where a.ProductCode=@ProductCode ";
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@ProductCode",productCode)
            };
            // This is the same connection and first-table pattern as the other reads. Any database
            // error propagates to the caller unhandled.
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            return dt.ToDataList<DeclaredCharge>();
        }

        /// <summary>
        /// 根据SKU获取清关费用信息明细
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public List<ClearanceCharge> GetClearanceChargeListByProductCode(string productCode)
        {
            // This mirrors the declared-charge query, but against ClearanceCharges. The
            // country-name lookup and null behaviour are the same.
            string strSql = @" select a.*,b.CName as CountryCName from ClearanceCharges a left join CodeDeclaredCountry b on a.Country=b.Code  where a.ProductCode=@ProductCode ";
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@ProductCode",productCode)
            };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            return dt.ToDataList<ClearanceCharge>();
        }

        #endregion

        #region 配货关系

        /// <summary>
        /// 根据产品RecordID获取配货关系
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public List<ComboProductDetail> GetComboProductDetailByProductRecordID(string recordId)
        {
            // The subquery first finds the combo records owned by this product. The query then
            // returns their detail lines with each component's code and names. The inner join
            // drops any detail line whose component RecordID has no BizProductItem row. Results
            // are ordered by SortNo ascending.
            string strSql = @" select a.*,p.ProductCode,p.CName,p.EName from BizComboProductDetail a 
                            inner join BizProductItem p on a.PRecordID=p.RecordID 
                            where a.CRecordID in(select RecordID from BizComboProduct where PRecordID=@RecordID) order by a.SortNo asc ";
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@RecordID",recordId)
            };
            // If the product owns no combo record, the subquery matches nothing and the table has
            // no rows.
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            return dt.ToDataList<ComboProductDetail>();
        }

        #endregion

        #region 知识产权信息

        /// <summary>
        /// 根据产品RecordID获取知识产权信息明细
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public List<BizProductIPRInfo> GetBizProductIPRInfoByProductRecordID(string recordId)
        {
            // This only selects the top-level IPR rows. Their attachments are loaded separately in
            // the loop below.
            string strSql = @" select * from BizProductIPRInfo where PRecordID=@RecordID ";
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@RecordID",recordId)
            };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            // The rows are mapped first so each item's RecordID is available as the key for its
            // attachments.
            List<BizProductIPRInfo> dataList = dt.ToDataList<BizProductIPRInfo>();
            // Each IPR row costs one more database round trip. A product with 5 IPR rows therefore
            // makes 6 queries in total, run one after another.
            foreach (BizProductIPRInfo item in dataList)
            {
                // This overwrites Appendixes with whatever the appendix query returns for this IPR
                // record.
                item.Appendixes = GetBizProductIPRAppendixByPRecordID(item.RecordID);
            }
            // The list is returned only after every item's attachments have been filled in.
            return dataList;
        }
        /// <summary>
        /// 根据知识产权信息RecordID获取附件列表
        /// </summary>
        /// <param name="pRecordId"></param>
        /// <returns></returns>
        public List<BizProductIPRAppendix> GetBizProductIPRAppendixByPRecordID(string pRecordId)
        {
            // PRecordID here is the IPR record's RecordID, not the product's. This is how
            // GetBizProductIPRInfoByProductRecordID uses it.
            string strSql = @" select * from BizProductIPRAppendix where PRecordID=@PRecordID ";
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@PRecordID",pRecordId)
            };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            return dt.ToDataList<BizProductIPRAppendix>();
        }

        #endregion

        #region 产品描述
        /// <summary>
        /// 根据SKU获取产品描述列表
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public List<BizProductItemDescription> GetBizProductItemDescriptionByProductCode(string productCode)
        {
            // Descriptions are keyed by SKU. The a.* select returns every column of the
            // description table.
            string strSql = @" select a.* from BizProductItemDescription a 
                            where a.ProductCode=@ProductCode ";
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@ProductCode",productCode)
            };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            return dt.ToDataList<BizProductItemDescription>();
        }
        #endregion

        #region 刊登标题
        /// <summary>
        /// 根据产品RecordID获取刊登标题列表
        /// </summary>
        /// <param name="pRecordId"></param>
        /// <returns></returns>
        public List<BizProductItem_ListingTitle> GetBizProductItem_ListingTitleByPRecordID(string pRecordId)
        {
            // The column is written PrecordID while the parameter is @PRecordID. The key is the
            // product RecordID.
            string strSql = @" select * from BizProductItem_ListingTitle where PrecordID=@PRecordID ";
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@PRecordID",pRecordId)
            };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            return dt.ToDataList<BizProductItem_ListingTitle>();
        }
        #endregion

        #region 关键词
        /// <summary>
        /// 根据产品RecordID获取关键词列表
        /// </summary>
        /// <param name="pRecordId"></param>
        /// <returns></returns>
        public List<BizProductItem_Keywords> GetBizProductItem_KeywordsByPRecordID(string pRecordId)
        {
            // This uses the same shape as the listing-title query, applied to the keyword table.
            string strSql = @" select * from BizProductItem_Keywords where PrecordID=@PRecordID ";
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@PRecordID",pRecordId)
            };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            return dt.ToDataList<BizProductItem_Keywords>();
        }
        #endregion

        #region 资料编辑-变体关系
        /// <summary>
        /// 根据父配对RecordID获取子SKU关系列表
        /// </summary>
        /// <param name="parentRecordId"></param>
        /// <returns></returns>
        public List<VariationProduct> GetVariationProductListByParentRecordID(string parentRecordId)
        {
            // Child variations are rows of BizProductItem itself, linked through ParentRecordID.
            // Only the listed columns are selected, so any other VariationProduct property
            // receives no value from this query. Rows are sorted by VariationSort, and ProductCode
            // breaks ties.
            string strSql = @" select RecordID,ParentRecordID,ProductCode,Style1,Style1AttrName,Style2,Style2AttrName,VariationSort,
                                   Style3,Style3AttrName,CName,InputUserID,InputDate,UpdateUserID,UpdateDate from BizProductItem where ParentRecordID=@ParentRecordID order by VariationSort,ProductCode asc ";
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@ParentRecordID",parentRecordId)
            };
            // A parent with no children gives an empty table, because the filter matches nothing.
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            return dt.ToDataList<VariationProduct>();
        }
        #endregion

        #region 标准价设置

        /// <summary>
        /// 根据SKU获取标准价设置列表
        /// </summary>
        /// <param name="productCode"></param>
        /// <returns></returns>
        public List<BizProductItem_LowestSalePrice> GetBizProductItem_LowestSalePriceByProductCode(string productCode)
        {
            // Standard-price rows are matched by SKU, so every row with this ProductCode is
            // returned.
            string strSql = @" select a.* from BizProductItem_LowestSalePrice a 
                            where a.ProductCode=@ProductCode ";
            SqlParameter[] paras = new SqlParameter[] {
                new SqlParameter("@ProductCode",productCode)
            };
            DataTable dt = UserDbHelperSQL.Query(DefaultFunction.ToDBConneactionDESDecrype(tokenResponse.DBconnstr), strSql, paras).Tables[0];
            return dt.ToDataList<BizProductItem_LowestSalePrice>();
        }
        #endregion

        #region 资料编辑-变更纪录
        /// <summary>
        /// 添加变更记录
        /// </summary>
        /// <param name="pRecordId"></param>
        /// <param name="field"></param>
        /// <param name="beginValue"></param>
        /// <param name="endValue"></param>
        /// <param name="userId"></param>
        /// <param name="remark"></param>
        /// <returns></returns>
        public ExcuteData AddProductModifyLog(string pRecordId, string field, string beginValue, string endValue, string userId, string remark)
        {
            // The select-without-from form inserts exactly one row. OperateDate is taken from the
            // database server's GetDate() when the statement runs, not from the application's
            // clock.
            string strSql = @"insert into BizProductItemModifyLog(RecordID,PRecordID,Field,BeginValue,EndValue,OperateUserID,OperateDate,Remark)
                                   select @RecordID,@PRecordID,@Field,@BeginValue,@EndValue,@OperateUserID,GetDate(),@Remark";
            // A new GUID is generated on each call, so calling this twice with the same arguments
            // produces two separate log rows.
            SqlParameter[] paras = new SqlParameter[]
            {
                new SqlParameter("@RecordID",DefaultFunction.GetGuid()),
                new SqlParameter("@PRecordID",pRecordId),
                new SqlParameter("@Field",field),
                new SqlParameter("@BeginValue",beginValue),
                new SqlParameter("@EndValue",endValue),
                new SqlParameter("@OperateUserID",userId),
                new SqlParameter("@Remark",remark)
            };
            // The statement is only packaged here, not executed. Nothing is written until the
            // caller runs the returned ExcuteData.
            ExcuteData excuteData = new ExcuteData(strSql, paras);
            return excuteData;
        }
        #endregion
    }
}
