/*
 * Builds, without running, the SQL text and parameters for deleting or updating single child
 * records of a product: candidate vendors, declared and clearance charges, combo products and
 * their details, intellectual-property entries and appendices, item descriptions, listing titles,
 * keywords and lowest sale prices. Each private method assembles one parameterised statement in a
 * StringBuilder, pairs it with its SqlParameter array in a new ExcuteData, and returns it, so only
 * members of this partial class can call them and run the result. Delete builders take key
 * strings; update builders read every value, including audit user and time, from a caller-supplied
 * DataRow. The methods share no state, so they can be called in any order and each result stands
 * alone.
 */
using QUASATOR.DAL;
using QUASATOR.Model;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace QUASATOR.Business.BaseData
{
    /// <summary>
    /// 产品资料管理业务
    /// </summary>
    public partial class ProductManageBussiness : BaseBussiness
    {

        #region 候选供应商信息
        /// <summary>
        /// 删除候选供应商信息
        /// </summary>
        private ExcuteData ReturnDeleteCandidateVendor(string RecordID)
        {
            // Every builder here follows the same three steps: append SQL fragments, build the
            // named parameter array, then pack both into a new ExcuteData; nothing touches the
            // database at this point.
            StringBuilder sbSql = new StringBuilder();
            // Each fragment carries a trailing or leading space so the joined text is valid SQL;
            // here it becomes "delete from BizProductCandidateVendor  where RecordID=@RecordID ",
            // and the doubled space is harmless.
            sbSql.Append("delete from BizProductCandidateVendor ");
            sbSql.Append(" where RecordID=@RecordID ");

            // The key parameter is given an explicit type, SqlDbType.Char with size 32, instead of
            // letting SqlClient infer it from the string, so the value is sent as a fixed-length
            // 32-character char.
            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", SqlDbType.Char,32)
                };
            // Value is set after construction; if RecordID is null, Value stays null, which
            // SqlClient treats as a parameter that was not supplied rather than as SQL NULL, so
            // running the statement raises an error instead of deleting nothing.
            parameters[0].Value = RecordID;

            // ExcuteSql and Paramters must stay paired: the array has to contain every @name used
            // in the text, because SqlClient binds parameters by name.
            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            // A RecordID that matches no row makes the delete affect zero rows; nothing in this
            // method checks whether the record exists.
            return ExData;
        }
        #endregion
        #region 候选供应商信息
        /// <summary>
        /// 更新候选供应商信息
        /// </summary>
        private ExcuteData ReturnUpdateCandidateVendor(System.Data.DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();

            // Each SET column is its own fragment; every fragment but the last ends in a comma,
            // and the last ends in a space so that " where" does not fuse with it, giving
            // "...UpdateTime=@UpdateTime  where RecordID=@RecordID".
            sbSql.Append("update BizProductCandidateVendor set ");
            sbSql.Append("PurchaseRMB=@PurchaseRMB,");
            sbSql.Append("PurchaseUSD=@PurchaseUSD,");
            sbSql.Append("DeliveryPeriod=@DeliveryPeriod,");
            // The audit values are taken from the row as they stand; this method does not stamp
            // the current user or time, so the caller must fill UpdateUserID and UpdateTime first.
            // This table's audit column is UpdateTime, while most other tables here use
            // UpdateDate.
            sbSql.Append("UpdateUserID=@UpdateUserID,");
            sbSql.Append("UpdateTime=@UpdateTime ");
            // Only rows whose RecordID equals the row's RecordID are changed, and columns not
            // named in the SET list keep their stored values.
            sbSql.Append(" where RecordID=@RecordID");

            // These parameters use the SqlParameter(name, value) constructor, so SqlClient infers
            // each type from the .NET type of the cell; a DBNull cell is written as SQL NULL, and
            // a column missing from the row's table makes the DataRow indexer throw
            // ArgumentException before any SQL is built.
            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@PurchaseRMB", row["PurchaseRMB"]),
                        new SqlParameter("@PurchaseUSD", row["PurchaseUSD"]),
                        new SqlParameter("@DeliveryPeriod", row["DeliveryPeriod"]),
                        new SqlParameter("@UpdateUserID", row["UpdateUserID"]),
                        new SqlParameter("@UpdateTime", row["UpdateTime"])};

            // The returned object carries the text and the same parameter array built above, so
            // any change to a column here means editing both the SET fragments and the array.
            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;

        }
        #endregion
        #region 申报价格维护
        /// <summary>
        /// 删除申报价格明细信息
        /// </summary>
        private ExcuteData ReturnDeleteDeclaredCharge(string RecordID)
        {
            StringBuilder sbSql = new StringBuilder();
            // Same delete shape as the candidate-vendor builder, aimed at DeclaredCharges and
            // keyed by a Char(32) RecordID.
            sbSql.Append("delete from DeclaredCharges ");
            sbSql.Append(" where RecordID=@RecordID ");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", SqlDbType.Char,32)
                };
            parameters[0].Value = RecordID;

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;
        }
        /// <summary>
        /// 删除清关费用
        /// </summary>
        private ExcuteData ReturnDeleteClearanceCharge(string RecordID)
        {
            StringBuilder sbSql = new StringBuilder();
            // Identical in shape to the declared-charge delete; only the table name differs.
            sbSql.Append("delete from ClearanceCharges ");
            sbSql.Append(" where RecordID=@RecordID ");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", SqlDbType.Char,32)
                };
            parameters[0].Value = RecordID;

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;
        }
        /// <summary>
        /// 更新申报价格明细信息
        /// </summary>
        private ExcuteData ReturnUpdateDeclaredCharge(System.Data.DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();

            // Writes country, HS code and declared value plus the audit pair, so the row's table
            // must have columns named Country, HSCODE, DeclaredValue, UpdateUserID, UpdateDate and
            // RecordID.
            sbSql.Append("update DeclaredCharges set ");
            sbSql.Append("Country=@Country,");
            sbSql.Append("HSCODE=@HSCODE,");
            sbSql.Append("DeclaredValue=@DeclaredValue,");
            sbSql.Append("UpdateUserID=@UpdateUserID,");
            sbSql.Append("UpdateDate=@UpdateDate ");
            sbSql.Append(" where RecordID=@RecordID");

            // DeclaredValue's parameter type follows the cell type, for example a decimal cell
            // becomes a Decimal parameter and a DBNull cell clears the stored value.
            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@Country", row["Country"]),
                        new SqlParameter("@HSCODE", row["HSCODE"]),
                        new SqlParameter("@DeclaredValue", row["DeclaredValue"]),
                        new SqlParameter("@UpdateUserID", row["UpdateUserID"]),
                        new SqlParameter("@UpdateDate", row["UpdateDate"])};

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;

        }
        /// <summary>
        /// 更新清关费用
        /// </summary>
        private ExcuteData ReturnUpdateClearanceCharge(System.Data.DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();

            // Mirrors the declared-charge update, with ClearanceCode and ClearanceValue in place
            // of HSCODE and DeclaredValue; both builders write Country and UpdateDate the same
            // way.
            sbSql.Append("update ClearanceCharges set ");
            sbSql.Append("Country=@Country,");
            sbSql.Append("ClearanceCode=@ClearanceCode,");
            sbSql.Append("ClearanceValue=@ClearanceValue,");
            sbSql.Append("UpdateUserID=@UpdateUserID,");
            sbSql.Append("UpdateDate=@UpdateDate ");
            sbSql.Append(" where RecordID=@RecordID");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@Country", row["Country"]),
                        new SqlParameter("@ClearanceCode", row["ClearanceCode"]),
                        new SqlParameter("@ClearanceValue", row["ClearanceValue"]),
                        new SqlParameter("@UpdateUserID", row["UpdateUserID"]),
                        new SqlParameter("@UpdateDate", row["UpdateDate"])};

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;

        }
        #endregion
        #region 组合商品信息
        /// <summary>
        /// 删除组合商品信息
        /// </summary>
        private ExcuteData ReturnDeleteBizComboProduct(string RecordID)
        {
            StringBuilder sbSql = new StringBuilder();
            // This statement removes only the BizComboProduct record; it deletes nothing from
            // BizComboProductDetail, whose rows are removed through
            // ReturnDeleteBizComboProductDetail.
            sbSql.Append("delete from BizComboProduct ");
            sbSql.Append(" where RecordID=@RecordID ");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", SqlDbType.Char,32)
                };
            parameters[0].Value = RecordID;

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;
        }
        /// <summary>
        /// 更新组合商品信息
        /// </summary>
        private ExcuteData ReturnUpdateBizComboProduct(System.Data.DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();

            // Only the audit columns are set, so running this records who last touched the combo
            // and when, without changing any other column of the record.
            sbSql.Append("update BizComboProduct set ");
            sbSql.Append("UpdateUserID=@UpdateUserID,");
            sbSql.Append("UpdateDate=@UpdateDate ");
            sbSql.Append(" where RecordID=@RecordID");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@UpdateUserID", row["UpdateUserID"]),
                        new SqlParameter("@UpdateDate", row["UpdateDate"])};

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;

        }
        #endregion

        #region 组合产品明细信息
        /// <summary>
        /// 删除组合产品明细信息
        /// </summary>
        private ExcuteData ReturnDeleteBizComboProductDetail(string RecordID)
        {
            StringBuilder sbSql = new StringBuilder();
            // Deletes one detail line by its own RecordID, not by the owning combo, so removing
            // all lines of a combo takes one statement per line.
            sbSql.Append("delete from BizComboProductDetail ");
            sbSql.Append(" where RecordID=@RecordID ");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", SqlDbType.Char,32)
                };
            parameters[0].Value = RecordID;

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;
        }
        /// <summary>
        /// 更新组合产品明细信息
        /// </summary>
        private ExcuteData ReturnUpdateBizComboProductDetail(System.Data.DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();

            // Unlike most builders here, this update writes no audit columns and reads no user or
            // date from the row; only quantity and sort position change.
            sbSql.Append("update BizComboProductDetail set ");
            sbSql.Append("ProductAmount=@ProductAmount,");
            sbSql.Append("SortNo=@SortNo ");
            sbSql.Append(" where RecordID=@RecordID");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@ProductAmount", row["ProductAmount"]),
                        new SqlParameter("@SortNo", row["SortNo"])};

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;

        }
        #endregion
        #region 产品知识产权
        /// <summary>
        /// 删除产品知识产权信息
        /// </summary>
        private ExcuteData ReturnDeleteBizProductIPRInfo(string RecordID)
        {
            StringBuilder sbSql = new StringBuilder();
            // Same Char(32) delete shape, aimed at BizProductIPRInfo.
            sbSql.Append("delete from BizProductIPRInfo ");
            sbSql.Append(" where RecordID=@RecordID ");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", SqlDbType.Char,32)
                };
            parameters[0].Value = RecordID;

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;
        }
        /// <summary>
        /// 更新产品知识产权信息
        /// </summary>
        private ExcuteData ReturnUpdateBizProductIPRInfo(System.Data.DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();

            sbSql.Append("update BizProductIPRInfo set ");
            // Writes country, trademark and patent fields with the audit pair; a DBNull
            // TrademarkInfo or PatentNumber cell clears that column in the stored record.
            sbSql.Append("Country=@Country,");
            sbSql.Append("TrademarkInfo=@TrademarkInfo,");
            sbSql.Append("PatentNumber=@PatentNumber,");
            sbSql.Append("UpdateUserID=@UpdateUserID,");
            sbSql.Append("UpdateDate=@UpdateDate ");
            sbSql.Append(" where RecordID=@RecordID");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@Country", row["Country"]),
                        new SqlParameter("@TrademarkInfo", row["TrademarkInfo"]),
                        new SqlParameter("@PatentNumber", row["PatentNumber"]),
                        new SqlParameter("@UpdateUserID", row["UpdateUserID"]),
                        new SqlParameter("@UpdateDate", row["UpdateDate"])};

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;

        }
        /// <summary>
        /// 删除产品知识产权附件信息
        /// </summary>
        private ExcuteData ReturnDeleteBizProductIPRAppendix(string RecordID)
        {
            StringBuilder sbSql = new StringBuilder();
            // Same delete shape for BizProductIPRAppendix; the statement does not look at
            // BizProductIPRInfo, so deleting an IPR entry and its appendices are separate
            // statements.
            sbSql.Append("delete from BizProductIPRAppendix ");
            sbSql.Append(" where RecordID=@RecordID ");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", SqlDbType.Char,32)
                };
            parameters[0].Value = RecordID;

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;
        }
        #endregion
        #region 产品基础信息(BizProductItemDescription)
        /// <summary>
        /// 更新产品基础信息
        /// </summary>
        private ExcuteData ReturnUpdateBizProductItemDescription(System.Data.DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();

            // Item descriptions are matched on the pair ProductCode and Language rather than on a
            // RecordID, so descriptions of the same product in other languages are left untouched.
            sbSql.Append("update BizProductItemDescription set ");
            sbSql.Append("ListingTitle=@ListingTitle,");
            sbSql.Append("EBayCategoryID=@EBayCategoryID,");
            sbSql.Append("Description=@Description,");
            sbSql.Append("Features=@Features,");
            sbSql.Append("Specification=@Specification,");
            sbSql.Append("PackageContents=@PackageContents,");
            sbSql.Append("AmazonCategoryID=@AmazonCategoryID,");
            sbSql.Append("AmazonItemType=@AmazonItemType,");
            // The five keyword and five bullet-point columns are fixed numbered slots and every
            // slot is always written, so an empty slot must be present in the row as DBNull or an
            // empty value or it overwrites the stored text with whatever the cell holds.
            sbSql.Append("Keyword1=@Keyword1,");
            sbSql.Append("Keyword2=@Keyword2,");
            sbSql.Append("Keyword3=@Keyword3,");
            sbSql.Append("Keyword4=@Keyword4,");
            sbSql.Append("Keyword5=@Keyword5,");
            sbSql.Append("AmazonBulletPoint1=@AmazonBulletPoint1,");
            sbSql.Append("AmazonBulletPoint2=@AmazonBulletPoint2,");
            sbSql.Append("AmazonBulletPoint3=@AmazonBulletPoint3,");
            sbSql.Append("AmazonBulletPoint4=@AmazonBulletPoint4,");
            sbSql.Append("AmazonBulletPoint5=@AmazonBulletPoint5,");
            sbSql.Append("UpdateUserID=@UpdateUserID,");
            sbSql.Append("UpdateDate=@UpdateDate ");
            // For a row with ProductCode "P1" and Language "en", every record with both values is
            // overwritten, while a "P1" record in "de" keeps its text.
            sbSql.Append(" where ProductCode=@ProductCode and Language=@Language ");

            // The array lists keywords and bullet points interleaved rather than in SET order;
            // this does not matter because SqlClient matches parameters by @name, not by position.
            SqlParameter[] parameters =
                {
                        new SqlParameter("@ProductCode", row["ProductCode"]),
                        new SqlParameter("@Language", row["Language"]),
                        new SqlParameter("@ListingTitle", row["ListingTitle"]),
                        new SqlParameter("@EBayCategoryID", row["EBayCategoryID"]),
                        new SqlParameter("@Description", row["Description"]),
                        new SqlParameter("@Features", row["Features"]),
                        new SqlParameter("@Specification", row["Specification"]),
                        new SqlParameter("@PackageContents", row["PackageContents"]),
                        new SqlParameter("@AmazonCategoryID", row["AmazonCategoryID"]),
                        new SqlParameter("@AmazonItemType", row["AmazonItemType"]),
                        new SqlParameter("@Keyword1", row["Keyword1"]),
                        new SqlParameter("@AmazonBulletPoint1", row["AmazonBulletPoint1"]),
                        new SqlParameter("@Keyword2", row["Keyword2"]),
                        new SqlParameter("@AmazonBulletPoint2", row["AmazonBulletPoint2"]),
                        new SqlParameter("@Keyword3", row["Keyword3"]),
                        new SqlParameter("@AmazonBulletPoint3", row["AmazonBulletPoint3"]),
                        new SqlParameter("@Keyword4", row["Keyword4"]),
                        new SqlParameter("@AmazonBulletPoint4", row["AmazonBulletPoint4"]),
                        new SqlParameter("@Keyword5", row["Keyword5"]),
                        new SqlParameter("@AmazonBulletPoint5", row["AmazonBulletPoint5"]),
                        new SqlParameter("@UpdateUserID", row["UpdateUserID"]),
                        new SqlParameter("@UpdateDate", row["UpdateDate"])};

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;

        }
        /// <summary>
        /// 删除产品基础信息
        /// </summary>
        private ExcuteData ReturnDeleteBizProductItemDescription(string productCode, string language)
        {
            StringBuilder sbSql = new StringBuilder();
            // Deletes by the same ProductCode and Language pair, so only that one language's
            // description is removed.
            sbSql.Append("delete from BizProductItemDescription ");
            sbSql.Append(" where ProductCode=@ProductCode and Language=@Language ");

            // These two parameters are created from the arguments without an explicit type, so
            // SqlClient infers them from the strings instead of using Char(32) as the RecordID
            // deletes do; a null argument leaves the parameter without a value, which SqlClient
            // reports as not supplied.
            SqlParameter[] parameters =
                {
                        new SqlParameter("@ProductCode", productCode),
                         new SqlParameter("@Language", language)
                };
           
            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;
        }
        #endregion
        #region  产品标题 
        /// <summary>
        /// 更新产品标题
        /// </summary>
        private ExcuteData ReturnUpdateBizProductItem_ListingTitle(System.Data.DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();

            // This table's audit columns are InputUserID and InputDate, not UpdateUserID and
            // UpdateDate, so the row passed in must carry the input columns.
            sbSql.Append("update BizProductItem_ListingTitle set ");
            sbSql.Append("ListingTitle=@ListingTitle,");
            sbSql.Append("InputUserID=@InputUserID,");
            sbSql.Append("InputDate=@InputDate ");
            sbSql.Append(" where RecordID=@RecordID");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@ListingTitle", row["ListingTitle"]),
                        new SqlParameter("@InputUserID", row["InputUserID"]),
                        new SqlParameter("@InputDate", row["InputDate"])};

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;

        }

        /// <summary>
        /// 删除产品标题
        /// </summary>
        private ExcuteData ReturnDeleteBizProductItem_ListingTitle(string RecordID)
        {
            StringBuilder sbSql = new StringBuilder();
            // Same Char(32) delete shape, aimed at BizProductItem_ListingTitle.
            sbSql.Append("delete from BizProductItem_ListingTitle ");
            sbSql.Append(" where RecordID=@RecordID ");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", SqlDbType.Char,32)
                };
            parameters[0].Value = RecordID;

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;
        }
        #endregion
        #region  产品关键词 
        /// <summary>
        /// 更新产品关键词
        /// </summary>
        private ExcuteData ReturnUpdateBizProductItem_Keywords(System.Data.DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();

            // Like the listing-title update, this one stamps InputUserID and InputDate taken from
            // the row.
            sbSql.Append("update BizProductItem_Keywords set ");
            sbSql.Append("Keyword=@Keyword,");
            sbSql.Append("IsRequired=@IsRequired,");
            sbSql.Append("InputUserID=@InputUserID,");
            sbSql.Append("InputDate=@InputDate ");
            sbSql.Append(" where RecordID=@RecordID");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@Keyword", row["Keyword"]),
                        new SqlParameter("@IsRequired", row["IsRequired"]),
                        new SqlParameter("@InputUserID", row["InputUserID"]),
                        new SqlParameter("@InputDate", row["InputDate"])};

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;

        }

        /// <summary>
        /// 删除产品关键词
        /// </summary>
        private ExcuteData ReturnDeleteBizProductItem_Keywords(string RecordID)
        {
            StringBuilder sbSql = new StringBuilder();
            // Same Char(32) delete shape, aimed at BizProductItem_Keywords; one call removes one
            // keyword record.
            sbSql.Append("delete from BizProductItem_Keywords ");
            sbSql.Append(" where RecordID=@RecordID ");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", SqlDbType.Char,32)
                };
            parameters[0].Value = RecordID;

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;
        }
        #endregion
        #region  最低销售价 
        /// <summary>
        /// 更新最低销售价
        /// </summary>
        private ExcuteData ReturnUpdateBizProductItem_LowestSalePrice(System.Data.DataRow row)
        {
            StringBuilder sbSql = new StringBuilder();

            // Only SalePrice and the audit pair change; the price is written as given, with its
            // parameter type inferred from the cell, for example a decimal cell becomes a Decimal
            // parameter.
            sbSql.Append("update BizProductItem_LowestSalePrice set ");
            sbSql.Append("SalePrice=@SalePrice,");
            sbSql.Append("UpdateUserID=@UpdateUserID,");
            sbSql.Append("UpdateDate=@UpdateDate ");
            sbSql.Append(" where RecordID=@RecordID");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", row["RecordID"]),
                        new SqlParameter("@SalePrice", row["SalePrice"]),
                        new SqlParameter("@UpdateUserID", row["UpdateUserID"]),
                        new SqlParameter("@UpdateDate", row["UpdateDate"])};

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;

        }

        /// <summary>
        /// 删除最低销售价
        /// </summary>
        private ExcuteData ReturnDeleteBizProductItem_LowestSalePrice(string RecordID)
        {
            StringBuilder sbSql = new StringBuilder();
            // Same Char(32) delete shape, aimed at BizProductItem_LowestSalePrice; a RecordID that
            // matches nothing makes the statement affect zero rows.
            sbSql.Append("delete from BizProductItem_LowestSalePrice ");
            sbSql.Append(" where RecordID=@RecordID ");

            SqlParameter[] parameters =
                {
                        new SqlParameter("@RecordID", SqlDbType.Char,32)
                };
            parameters[0].Value = RecordID;

            ExcuteData ExData = new ExcuteData();
            ExData.ExcuteSql = sbSql.ToString();
            ExData.Paramters = parameters;
            return ExData;
        }
        #endregion
    }
}
