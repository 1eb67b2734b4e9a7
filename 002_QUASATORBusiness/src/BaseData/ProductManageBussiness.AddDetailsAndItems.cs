/*
 * Turns a product record and its child tables into parameterized INSERT statements, and reads the
 * same product back out of the database. ProductItemAdd takes the header from the first
 * BizProductItem row and each newly added row of the eleven child tables. It maps them through the
 * private Return* builders into one list of ExcuteData. That list then goes to
 * ExcuteData.ExecuteSqlTrans in a single call. GetProductByRecordID loads the product into a
 * DataSet whose tables use the names ProductItemAdd reads. GetProductItemByRecordID fills a
 * ProductItem model and calls per-list loader methods for its child collections.
 */
using System;
using System.Collections.Generic;
using System.Data;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.DAL;
using QUASATOR.Model.BaseData;
using QUASATOR.Common;
using System.Text;
using System.Data.SqlClient;
using System.Linq;

namespace QUASATOR.Business.BaseData
{
    public partial class ProductManageBussiness : BaseBussiness
    {
        #region 对象转换

        /// <summary>
        /// Builds the insert for one candidate-vendor row; the row must have every column named
        /// below or the indexer throws. Row values go in as-is, so a DBNull cell is sent as SQL
        /// NULL and the SqlParameter type is taken from each value's runtime type.
        /// </summary>
        private ExcuteData ReturnAddCandidateVendor(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizProductCandidateVendor(");
            strSql.Append("RecordID,PRecordID,VendorID,PurchaseRMB,DeliveryPeriod,InputDate,InputUserID,UpdateTime,UpdateUserID,PurchaseUSD)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@PRecordID,@VendorID,@PurchaseRMB,@DeliveryPeriod,@InputDate,@InputUserID,@UpdateTime,@UpdateUserID,@PurchaseUSD)");
            // Values are bound by parameter name, not by position, so the array order need not
            // follow the column list.
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@RecordID",row["RecordID"]),
               new SqlParameter("@PRecordID",row["PRecordID"]) ,
               new SqlParameter("@VendorID",row["VendorID"]) ,
               new SqlParameter("@PurchaseRMB",row["PurchaseRMB"]) ,
               new SqlParameter("@DeliveryPeriod",row["DeliveryPeriod"]) ,
               new SqlParameter("@InputDate",row["InputDate"]) ,
               new SqlParameter("@InputUserID",row["InputUserID"]) ,
               new SqlParameter("@UpdateTime",row["UpdateTime"]) ,
               new SqlParameter("@UpdateUserID",row["UpdateUserID"]),
               new SqlParameter("@PurchaseUSD",row["PurchaseUSD"]) 
            };
            // Only the command text and parameters are returned; nothing runs until the list
            // reaches ExecuteSqlTrans in ProductItemAdd.
            return new ExcuteData(strSql.ToString(), parameters);
        }
        
        /// <summary>
        /// Declared-charge rows link to the product through ProductCode rather than a PRecordID
        /// column, so the ProductCode in the row must match the header's code for
        /// GetProductByRecordID to find them again.
        /// </summary>
        private ExcuteData ReturnAddDeclaredCharge(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into DeclaredCharges(");
            strSql.Append("RecordID,ProductCode,Country,HSCODE,DeclaredValue,InputDate,InputUserID,UpdateDate,UpdateUserID)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@ProductCode,@Country,@HSCODE,@DeclaredValue,@InputDate,@InputUserID,@UpdateDate,@UpdateUserID)");
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@RecordID",row["RecordID"]),
               new SqlParameter("@ProductCode",row["ProductCode"]) ,
               new SqlParameter("@Country",row["Country"]) ,
               new SqlParameter("@HSCODE",row["HSCODE"]) ,
               new SqlParameter("@DeclaredValue",row["DeclaredValue"]) ,
               new SqlParameter("@InputDate",row["InputDate"]) ,
               new SqlParameter("@InputUserID",row["InputUserID"]) ,
               new SqlParameter("@UpdateDate",row["UpdateDate"]) ,
               new SqlParameter("@UpdateUserID",row["UpdateUserID"])
            };
            return new ExcuteData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Same layout as the declared-charge builder but for the ClearanceCharges table, again
        /// linked to the product by ProductCode.
        /// </summary>
        private ExcuteData ReturnAddClearanceCharge(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into ClearanceCharges(");
            strSql.Append("RecordID,ProductCode,Country,ClearanceCode,ClearanceValue,InputDate,InputUserID,UpdateDate,UpdateUserID)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@ProductCode,@Country,@ClearanceCode,@ClearanceValue,@InputDate,@InputUserID,@UpdateDate,@UpdateUserID)");
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@RecordID",row["RecordID"]),
               new SqlParameter("@ProductCode",row["ProductCode"]) ,
               new SqlParameter("@Country",row["Country"]) ,
               new SqlParameter("@ClearanceCode",row["ClearanceCode"]) ,
               new SqlParameter("@ClearanceValue",row["ClearanceValue"]) ,
               new SqlParameter("@InputDate",row["InputDate"]) ,
               new SqlParameter("@InputUserID",row["InputUserID"]) ,
               new SqlParameter("@UpdateDate",row["UpdateDate"]) ,
               new SqlParameter("@UpdateUserID",row["UpdateUserID"])
            };
            return new ExcuteData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Combo header row: linked to the product by PRecordID; BizComboProductDetail rows point
        /// back at its RecordID through CRecordID.
        /// </summary>
        private ExcuteData ReturnAddBizComboProduct(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizComboProduct(");
            strSql.Append("RecordID,PRecordID,InputUserID,InputDate,UpdateDate,UpdateUserID,Remark,IsValid)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@PRecordID,@InputUserID,@InputDate,@UpdateDate,@UpdateUserID,@Remark,@IsValid)");
            // Parameters are listed in a different order from the column list (InputDate before
            // InputUserID); this works only because binding is by name.
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@RecordID",row["RecordID"]),
               new SqlParameter("@PRecordID",row["PRecordID"]) ,
               new SqlParameter("@InputDate",row["InputDate"]) ,
               new SqlParameter("@InputUserID",row["InputUserID"]) ,
               new SqlParameter("@UpdateDate",row["UpdateDate"]) ,
               new SqlParameter("@UpdateUserID",row["UpdateUserID"]) ,
               new SqlParameter("@Remark",row["Remark"]),
               new SqlParameter("@IsValid",row["IsValid"]) 
            };
            return new ExcuteData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Each detail row carries both CRecordID (its combo header) and PRecordID;
        /// GetProductByRecordID reloads these by CRecordID and sorts them by SortNo.
        /// </summary>
        private ExcuteData ReturnAddBizComboProductDetail(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizComboProductDetail(");
            strSql.Append("RecordID,CRecordID,PRecordID,ProductAmount,SortNo)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@CRecordID,@PRecordID,@ProductAmount,@SortNo)");
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@RecordID",row["RecordID"]),
               new SqlParameter("@CRecordID",row["CRecordID"]) ,
               new SqlParameter("@PRecordID",row["PRecordID"]) ,
               new SqlParameter("@ProductAmount",row["ProductAmount"]) ,
               new SqlParameter("@SortNo",row["SortNo"])
            };
            return new ExcuteData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// IPR rows hang off the product by PRecordID; appendix rows in turn point at an IPR row's
        /// RecordID.
        /// </summary>
        private ExcuteData ReturnAddBizProductIPRInfo(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizProductIPRInfo(");
            strSql.Append("RecordID,PRecordID,InputUserID,InputDate,UpdateDate,UpdateUserID,Country,Type,TrademarkInfo,PatentNumber)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@PRecordID,@InputUserID,@InputDate,@UpdateDate,@UpdateUserID,@Country,@Type,@TrademarkInfo,@PatentNumber)");
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@RecordID",row["RecordID"]),
               new SqlParameter("@PRecordID",row["PRecordID"]) ,
               new SqlParameter("@InputDate",row["InputDate"]) ,
               new SqlParameter("@InputUserID",row["InputUserID"]) ,
               new SqlParameter("@UpdateDate",row["UpdateDate"]) ,
               new SqlParameter("@UpdateUserID",row["UpdateUserID"]) ,
               new SqlParameter("@Country",row["Country"]) ,
               new SqlParameter("@Type",row["Type"]) ,
               new SqlParameter("@TrademarkInfo",row["TrademarkInfo"]) ,
               new SqlParameter("@PatentNumber",row["PatentNumber"]) 
            };
            return new ExcuteData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Appendix rows store the IPR row's RecordID in PRecordID, not the product's.
        /// GetProductByRecordID follows that two-step link with a join.
        /// </summary>
        private ExcuteData ReturnAddBizProductIPRAppendix(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizProductIPRAppendix(");
            strSql.Append("RecordID,PRecordID,AppendixName,AppendixUrl,InputUserID,InputDate)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@PRecordID,@AppendixName,@AppendixUrl,@InputUserID,@InputDate)");
            // AppendixName is placed before PRecordID here, unlike the column list; name binding
            // keeps them matched.
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@RecordID",row["RecordID"]),
               new SqlParameter("@AppendixName",row["AppendixName"]) ,
               new SqlParameter("@PRecordID",row["PRecordID"]) ,
               new SqlParameter("@AppendixUrl",row["AppendixUrl"]) ,
               new SqlParameter("@InputUserID",row["InputUserID"]) ,
               new SqlParameter("@InputDate",row["InputDate"])
            };
            return new ExcuteData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Unlike the other builders this insert has no RecordID column; the row is tied to the
        /// product only through ProductCode and carries Language. Twenty-four columns are copied
        /// one to one, including five Keyword/AmazonBulletPoint pairs.
        /// </summary>
        private ExcuteData ReturnAddBizProductItemDescription(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizProductItemDescription(");
            strSql.Append("ProductCode,Language,ListingTitle,EBayCategoryID,Description,Features,Specification,PackageContents,AmazonCategoryID,AmazonItemType,Keyword1,AmazonBulletPoint1,Keyword2,AmazonBulletPoint2,Keyword3,AmazonBulletPoint3,Keyword4,AmazonBulletPoint4,Keyword5,AmazonBulletPoint5,InputUserID,InputDate,UpdateUserID,UpdateDate)");
            strSql.Append(" values (");
            strSql.Append("@ProductCode,@Language,@ListingTitle,@EBayCategoryID,@Description,@Features,@Specification,@PackageContents,@AmazonCategoryID,@AmazonItemType,@Keyword1,@AmazonBulletPoint1,@Keyword2,@AmazonBulletPoint2,@Keyword3,@AmazonBulletPoint3,@Keyword4,@AmazonBulletPoint4,@Keyword5,@AmazonBulletPoint5,@InputUserID,@InputDate,@UpdateUserID,@UpdateDate)");
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@ProductCode",row["ProductCode"]),
               new SqlParameter("@Language",row["Language"]) ,
               new SqlParameter("@ListingTitle",row["ListingTitle"]) ,
               new SqlParameter("@EBayCategoryID",row["EBayCategoryID"]) ,
               new SqlParameter("@Description",row["Description"]) ,
               new SqlParameter("@Features",row["Features"]) ,
               new SqlParameter("@Specification",row["Specification"]) ,
               new SqlParameter("@PackageContents",row["PackageContents"]) ,
               new SqlParameter("@AmazonCategoryID",row["AmazonCategoryID"]) ,
               new SqlParameter("@AmazonItemType",row["AmazonItemType"]) ,
               new SqlParameter("@Keyword1",row["Keyword1"]) ,
               new SqlParameter("@AmazonBulletPoint1",row["AmazonBulletPoint1"]) ,
               new SqlParameter("@Keyword2",row["Keyword2"]) ,
               new SqlParameter("@AmazonBulletPoint2",row["AmazonBulletPoint2"]) ,
               new SqlParameter("@Keyword3",row["Keyword3"]) ,
               new SqlParameter("@AmazonBulletPoint3",row["AmazonBulletPoint3"]) ,
               new SqlParameter("@Keyword4",row["Keyword4"]) ,
               new SqlParameter("@AmazonBulletPoint4",row["AmazonBulletPoint4"]) ,
               new SqlParameter("@Keyword5",row["Keyword5"]) ,
               new SqlParameter("@AmazonBulletPoint5",row["AmazonBulletPoint5"]) ,
               new SqlParameter("@InputUserID",row["InputUserID"]) ,
               new SqlParameter("@InputDate",row["InputDate"]) ,
               new SqlParameter("@UpdateUserID",row["UpdateUserID"]) ,
               new SqlParameter("@UpdateDate",row["UpdateDate"])
            };
            return new ExcuteData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Column and parameter names here use the spelling PrecordID and Isvalid, and the DataRow
        /// is indexed with those same spellings.
        /// </summary>
        private ExcuteData ReturnAddBizProductItem_ListingTitle(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizProductItem_ListingTitle(");
            strSql.Append("RecordID,PrecordID,ListingTitle,Isvalid,InputUserID,InputDate)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@PrecordID,@ListingTitle,@Isvalid,@InputUserID,@InputDate)");
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@RecordID",row["RecordID"]),
               new SqlParameter("@PrecordID",row["PrecordID"]) ,
               new SqlParameter("@ListingTitle",row["ListingTitle"]) ,
               new SqlParameter("@Isvalid",row["Isvalid"]) ,
               new SqlParameter("@InputUserID",row["InputUserID"]) ,
               new SqlParameter("@InputDate",row["InputDate"])
            };
            return new ExcuteData(strSql.ToString(), parameters);
        }

        /// <summary>
        /// Keyword rows carry Sort, IsRequired and Language alongside the PrecordID link to the
        /// product.
        /// </summary>
        private ExcuteData ReturnAddBizProductItem_Keywords(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizProductItem_Keywords(");
            strSql.Append("RecordID,PrecordID,Keyword,InputDate,InputUserID,Isvalid,Sort,IsRequired,Language)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@PrecordID,@Keyword,@InputDate,@InputUserID,@Isvalid,@Sort,@IsRequired,@Language)");
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@RecordID",row["RecordID"]),
               new SqlParameter("@PrecordID",row["PrecordID"]) ,
               new SqlParameter("@Keyword",row["Keyword"]) ,
               new SqlParameter("@InputDate",row["InputDate"]) ,
               new SqlParameter("@InputUserID",row["InputUserID"]) ,
               new SqlParameter("@Isvalid",row["Isvalid"]) ,
               new SqlParameter("@Sort",row["Sort"]) ,
               new SqlParameter("@IsRequired",row["IsRequired"]) ,
               new SqlParameter("@Language",row["Language"])
            };
            // Fills ExcuteSql and Paramters through an object initializer instead of the
            // two-argument constructor the other builders use.
            return new ExcuteData() { ExcuteSql = strSql.ToString(), Paramters = parameters };
        }

        /// <summary>
        /// Lowest-sale-price rows are keyed to the product by ProductCode and hold one price per
        /// Channel, Site and Currency set taken from the row.
        /// </summary>
        private ExcuteData ReturnAddBizProductItem_LowestSalePrice(DataRow row)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into BizProductItem_LowestSalePrice(");
            strSql.Append("RecordID,ProductCode,InputUserID,InputDate,UpdateDate,UpdateUserID,Channel,Site,SalePrice,Currency,IsValid)");
            strSql.Append(" values (");
            strSql.Append("@RecordID,@ProductCode,@InputUserID,@InputDate,@UpdateDate,@UpdateUserID,@Channel,@Site,@SalePrice,@Currency,@IsValid)");
            SqlParameter[] parameters = new []
            {
               new SqlParameter("@RecordID",row["RecordID"]),
               new SqlParameter("@ProductCode",row["ProductCode"]) ,
               new SqlParameter("@InputDate",row["InputDate"]) ,
               new SqlParameter("@InputUserID",row["InputUserID"]) ,
               new SqlParameter("@UpdateDate",row["UpdateDate"]) ,
               new SqlParameter("@UpdateUserID",row["UpdateUserID"]) ,
               new SqlParameter("@Channel",row["Channel"]) ,
               new SqlParameter("@Site",row["Site"]) ,
               new SqlParameter("@SalePrice",row["SalePrice"]) ,
               new SqlParameter("@Currency",row["Currency"]) ,
               new SqlParameter("@IsValid",row["IsValid"]) 
            };
            return new ExcuteData(strSql.ToString(), parameters);
        }

        #endregion
        /// <summary>
        /// 产品信息添加(多表)
        /// 首先分析语句是否执行完全成功，如果有失败则全部回滚
        /// </summary>
        /// <param name="ds"></param>
        /// <returns></returns>
        public ReturnResponse ProductItemAdd(DataSet ds)
        {
            // IsSuccess is only set in the try and catch below, so every path that returns sets
            // it.
            ReturnResponse response = new ReturnResponse();
            //所有执行语句
            List<ExcuteData> allexcute = new List<ExcuteData>();
            // Only the first BizProductItem row is used, whatever its row state; an empty table
            // throws here, outside the try, so the caller gets an exception instead of a failed
            // response.
            ProductItem header = DataRowToModel(ds.Tables["BizProductItem"].Rows[0]);
            // The header insert goes first, so it comes ahead of every child insert that refers to
            // its RecordID or ProductCode.
            allexcute.Add(ReturnAddData(header));
            // GetChanges(DataRowState.Added) returns a copy holding only new rows, or null when
            // there are none; modified and deleted rows are never turned into statements here. If
            // the DataSet has no table of this name, ds.Tables returns null and the call throws
            // before the try.
            DataTable candidatevendor = ds.Tables["BizProductCandidateVendor"].GetChanges(DataRowState.Added);
            // Both the null check and the count check are needed because GetChanges can return
            // null; an empty child table simply adds no statements.
            if (candidatevendor != null && candidatevendor.Rows.Count > 0)
            {
                foreach (DataRow row in candidatevendor.Rows)
                {
                    allexcute.Add(ReturnAddCandidateVendor(row));
                }
            }
            // Same pattern for declared charges: only added rows, each becoming one insert.
            DataTable declaredcharges = ds.Tables["DeclaredCharges"].GetChanges(DataRowState.Added);
            if (declaredcharges != null && declaredcharges.Rows.Count > 0)
            {
                foreach (DataRow row in declaredcharges.Rows)
                {
                    allexcute.Add(ReturnAddDeclaredCharge(row));
                }
            }
            // Clearance charges follow the same added-rows-only rule.
            DataTable clearancecharges = ds.Tables["ClearanceCharges"].GetChanges(DataRowState.Added);
            if (clearancecharges != null && clearancecharges.Rows.Count > 0)
            {
                foreach (DataRow row in clearancecharges.Rows)
                {
                    allexcute.Add(ReturnAddClearanceCharge(row));
                }
            }
            // Combo headers are queued before their detail rows, so a detail's CRecordID target is
            // inserted earlier in the same list.
            DataTable comboproduct = ds.Tables["BizComboProduct"].GetChanges(DataRowState.Added);
            if (comboproduct != null && comboproduct.Rows.Count > 0)
            {
                foreach (DataRow row in comboproduct.Rows)
                {
                    allexcute.Add(ReturnAddBizComboProduct(row));
                }
            }
            // Combo detail rows are added after the combo headers they refer to.
            DataTable combodetail = ds.Tables["BizComboProductDetail"].GetChanges(DataRowState.Added);
            if (combodetail != null && combodetail.Rows.Count > 0)
            {
                foreach (DataRow row in combodetail.Rows)
                {
                    allexcute.Add(ReturnAddBizComboProductDetail(row));
                }
            }
            // IPR info rows are queued before their appendix rows, whose PRecordID points at them.
            DataTable iprinfo = ds.Tables["BizProductIPRInfo"].GetChanges(DataRowState.Added);
            if (iprinfo != null && iprinfo.Rows.Count > 0)
            {
                foreach (DataRow row in iprinfo.Rows)
                {
                    allexcute.Add(ReturnAddBizProductIPRInfo(row));
                }
            }
            // Appendix rows come after IPR info for the same reason of reference order.
            DataTable iprappendix = ds.Tables["BizProductIPRAppendix"].GetChanges(DataRowState.Added);
            if (iprappendix != null && iprappendix.Rows.Count > 0)
            {
                foreach (DataRow row in iprappendix.Rows)
                {
                    allexcute.Add(ReturnAddBizProductIPRAppendix(row));
                }
            }
            // Description rows are added without a RecordID, matching their builder.
            DataTable codedesc = ds.Tables["BizProductItemDescription"].GetChanges(DataRowState.Added);
            if (codedesc != null && codedesc.Rows.Count > 0)
            {
                foreach (DataRow row in codedesc.Rows)
                {
                    allexcute.Add(ReturnAddBizProductItemDescription(row));
                }
            }
            // Listing titles: added rows only, linked by PrecordID.
            DataTable listingtitle = ds.Tables["BizProductItem_ListingTitle"].GetChanges(DataRowState.Added);
            if (listingtitle != null && listingtitle.Rows.Count > 0)
            {
                foreach (DataRow row in listingtitle.Rows)
                {
                    allexcute.Add(ReturnAddBizProductItem_ListingTitle(row));
                }
            }
            // Keyword rows: added rows only.
            DataTable keyword = ds.Tables["BizProductItem_Keywords"].GetChanges(DataRowState.Added);
            if (keyword != null && keyword.Rows.Count > 0)
            {
                foreach (DataRow row in keyword.Rows)
                {
                    allexcute.Add(ReturnAddBizProductItem_Keywords(row));
                }
            }
            // Sale-price rows are the last child statements in the list.
            DataTable dtsaleprice = ds.Tables["BizProductItem_LowestSalePrice"].GetChanges(DataRowState.Added);
            if (dtsaleprice != null && dtsaleprice.Rows.Count > 0)
            {
                foreach (DataRow row in dtsaleprice.Rows)
                {
                    allexcute.Add(ReturnAddBizProductItem_LowestSalePrice(row));
                }
            }
            // Only execution is guarded; errors while building statements above escape this
            // method.
            try
            {
                // The whole list is passed in one call; the connection string is
                // tokenResponse.DBconnstr passed through ToDBConneactionDESDecrype.
                ExcuteData.ExecuteSqlTrans(allexcute, tokenResponse.DBconnstr.ToDBConneactionDESDecrype());

                response.IsSuccess = true;
                return response;
            }
            catch (Exception ex)
            {
                // Failure is reported through the response rather than rethrown; only the
                // exception message is kept, not its stack or inner exception.
                response.IsSuccess = false;
                response.MessageData = ex.Message;
                return response;
            }
        }

        /// <summary>
        /// 根据产品主档流水号获得相关的数据
        /// return 0：BizProductItem表
        /// return 1：BizProductCandidateVendor表对应数据
        /// return 2：DeclaredCharges表对应数据集
        /// return 3：ClearanceCharges表对应数据集
        /// return 4：BizComboProduct表对应数据集
        /// return 5：BizComboProductDetail表对应数据集
        /// return 6：BizProductIPRInfo表对应数据集
        /// return 7：BizProductIPRAppendix表对应数据集
        /// return 8：BizProductItemDescription表对应数据集
        /// return 9：BizProductItem_ListingTitle表对应数据集
        /// return 10：BizProductItem_Keywords表对应数据集
        /// return 11：BizProductItem_LowestSalePrice表对应数据集
        /// return 12：VariationProductInfo变体产品列表
        /// </summary>
        /// <param name="recordID"></param>
        /// <returns></returns>
        public DataSet GetProductByRecordID(string recordID)
        {
            // One parameter array is shared by every query below; each query filters on the
            // product's RecordID, either directly or through a join.
            SqlParameter[] parameters = new[] { new SqlParameter("@RecordID", recordID) };

            // Query returns a new DataSet, and its first table becomes the result container; it is
            // renamed in place because it already belongs to ds.
            DataSet ds = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), "select * from BizProductItem where RecordID=@RecordID", parameters);
            // Table names are set to the same names ProductItemAdd looks up, so a DataSet loaded
            // here can be edited and passed back.
            ds.Tables[0].TableName = "BizProductItem";
            // The left join keeps candidate-vendor rows even when no BizVendor matches, in which
            // case VendorPurchasers is null. Copy() is needed because a DataTable can belong to
            // only one DataSet, and adding the table still owned by the query's DataSet would
            // throw.
            DataTable dt = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(),@"select a.*,v.Purchasers as VendorPurchasers from BizProductCandidateVendor a
                                                                                                                        left join BizVendor v on a.VendorID=v.VendorID
                                                                                                                        where a.PRecordID=@RecordID", parameters).Tables[0].Copy();
            dt.TableName = "BizProductCandidateVendor";
            ds.Tables.Add(dt);
            // Declared charges are matched through the product's ProductCode, found by joining
            // BizProductItem on RecordID; an unknown RecordID yields an empty table rather than an
            // error.
            DataTable dt_Declared = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select a.* from DeclaredCharges a
                                                                                                                       inner join BizProductItem p on a.ProductCode=p.ProductCode
                                                                                                                       where p.RecordID=@RecordID ", parameters).Tables[0].Copy();
            dt_Declared.TableName = "DeclaredCharges";
            ds.Tables.Add(dt_Declared);
            // Clearance charges use the same ProductCode join as declared charges.
            DataTable dt_Clearance = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select a.* from ClearanceCharges a
                                                                                                                       inner join BizProductItem p on a.ProductCode=p.ProductCode
                                                                                                                       where p.RecordID=@RecordID ", parameters).Tables[0].Copy();
            dt_Clearance.TableName = "ClearanceCharges";
            ds.Tables.Add(dt_Clearance);
            // Two SELECTs in one batch produce two result tables: Tables[0] holds the combo
            // headers and Tables[1] the details of those combos, ordered by SortNo.
            DataSet ds_combo = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @" select * from BizComboProduct where PRecordID=@RecordID 
                                                                                                            select * from BizComboProductDetail where CRecordID in(select RecordID from BizComboProduct where PRecordID=@RecordID) order by SortNo asc ", parameters);
            // Each result table is copied and renamed before being added, since both still belong
            // to ds_combo.
            DataTable dt_combo = ds_combo.Tables[0].Copy(); dt_combo.TableName = "BizComboProduct";
            DataTable dt_combod = ds_combo.Tables[1].Copy(); dt_combod.TableName = "BizComboProductDetail";
            ds.Tables.Add(dt_combo);
            ds.Tables.Add(dt_combod);
            // The second statement reaches appendix rows through their IPR row: appendix.PRecordID
            // = info.RecordID, and info.PRecordID = the product's RecordID.
            DataSet ds_ipr = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select * from BizProductIPRInfo where PRecordID=@RecordID  
                                                                                                         select a.* from BizProductIPRAppendix a inner join BizProductIPRInfo b on a.PRecordID = b.RecordID 
                                                                                                         where b.PRecordID=@RecordID ", parameters);
            DataTable dt_iprinfo = ds_ipr.Tables[0].Copy(); dt_iprinfo.TableName = "BizProductIPRInfo";
            DataTable dt_iprappendix = ds_ipr.Tables[1].Copy(); dt_iprappendix.TableName = "BizProductIPRAppendix";
            ds.Tables.Add(dt_iprinfo);
            ds.Tables.Add(dt_iprappendix);
            // Descriptions, like charges and sale prices, are found by the product's ProductCode
            // rather than its RecordID.
            DataTable dt_desc = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select a.* from BizProductItemDescription a 
                                                                                                                    inner join BizProductItem p on a.ProductCode=p.ProductCode
                                                                                                                    where p.RecordID=@RecordID ", parameters).Tables[0].Copy();
            dt_desc.TableName = "BizProductItemDescription"; ds.Tables.Add(dt_desc);
            // Listing titles and keywords are filtered straight on PrecordID.
            DataTable dt_listingtitle = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select * from BizProductItem_ListingTitle where PrecordID=@RecordID ", parameters).Tables[0].Copy();
            dt_listingtitle.TableName = "BizProductItem_ListingTitle"; ds.Tables.Add(dt_listingtitle);
            DataTable dt_keywords = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select * from BizProductItem_Keywords where PrecordID=@RecordID ", parameters).Tables[0].Copy();
            dt_keywords.TableName = "BizProductItem_Keywords"; ds.Tables.Add(dt_keywords);
            // Sale prices join on ProductCode like the other code-keyed tables.
            DataTable dt_saleprice = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), @"select a.* from BizProductItem_LowestSalePrice a 
                                                                                                                    inner join BizProductItem p on a.ProductCode=p.ProductCode
                                                                                                                    where p.RecordID=@RecordID ", parameters).Tables[0].Copy();
            dt_saleprice.TableName = "BizProductItem_LowestSalePrice"; ds.Tables.Add(dt_saleprice);

            //获取变体产品列表信息
            DataTable dt_variationproductlist = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(),@"select RecordID,ParentRecordID,ProductCode,
                                                                                                                 VariationSort,Style1,Style1AttrName,Style2,Style2AttrName,
                                                                                                                 Style3,Style3AttrName,CName,InputUserID,InputDate,
                                                                                                                 UpdateUserID,UpdateDate from BizProductItem where ParentRecordID=@RecordID order by VariationSort,ProductCode asc",parameters).Tables[0].Copy();
            // Variation products are the BizProductItem rows whose ParentRecordID is this
            // product's RecordID, sorted by VariationSort and then ProductCode. ProductItemAdd
            // never reads this table, so it is for display only.
            dt_variationproductlist.TableName = "VariationProductInfo";ds.Tables.Add(dt_variationproductlist);
           
            // Tables come back in the order given in the summary, with every table present even
            // when it has no rows.
            return ds;
        }

        /// <summary>
        /// 变体列表导出
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public DataTable ExportVariation(string recordId)
        {
            // Uses the same parent filter and sort order as the variation table in
            // GetProductByRecordID, but returns only the columns used for export.
            SqlParameter[] parameters = new[] { new SqlParameter("@RecordID", recordId) };
            // Tables[0] is returned without Copy(), so it stays attached to the DataSet created by
            // Query.
            return UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(),@"select ProductCode,CName,Style1,Style1AttrName,Style2,Style2AttrName,
                                                                                                Style3,Style3AttrName from BizProductItem where ParentRecordID=@RecordID order by VariationSort,ProductCode asc", parameters).Tables[0];
        }

        /// <summary>
        /// 得到产品主档的数据行信息
        /// </summary>
        /// <param name="recordId"></param>
        /// <returns></returns>
        public ProductItem GetProductItemByRecordID(string recordId)
        {
            // Left joins keep the product row when its type, vendor or weight-unit code has no
            // match, leaving ProductType, VendorName, VendorPurchasers, CurrencyCode and
            // WeightUnit null.
            string strsql = @" select p.*,cpt.CName as ProductType,v.Name as VendorName,v.Purchasers as VendorPurchasers,v.CurrencyCode,cwu.Unit as WeightUnit from BizProductItem p
                            left join CodeProductType cpt on cpt.Code=p.ProductTypeCode
                            left join BizVendor v on p.VendorID=v.VendorID
                            left join CodeWeightUnit cwu on cwu.Code=p.WeightUnitCode
                            where p.RecordID=@RecordID ";
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@RecordID", recordId) };
            // An unknown RecordID gives an empty table, which makes the method return null.
            DataTable dt = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), strsql, parameters).Tables[0];
            // Stays null unless a row is found; callers must check for null.
            ProductItem list =null;
            if (dt.Rows.Count>0)
            {
                // Only the first mapped row is used; RecordID filtering should give at most one.
                list = dt.ToDataList<ProductItem>().First();
                // Child lists are loaded only after the header is mapped, because several loaders
                // need its ProductCode.
                if (list != null)
                {
                    list.ImageList = new List<ProductImage>();
                    // Reads columns ImageUrl1 through ImageUrl12 (i runs 1 to 12). Blank or null
                    // cells are skipped, since DBNull converts to an empty string, and the kept
                    // URLs stay in column order with gaps closed. For example "a", " ", "b" gives
                    // [a, b].
                    for (int i = 1; i < 13; i++)
                    {
                        // Each of the twelve ImageUrl columns must exist in the result, or the row
                        // indexer throws.
                        if (dt.Rows[0]["ImageUrl" + i].ToString().Trim() != string.Empty)
                        {
                            list.ImageList.Add(new ProductImage() { ImageUrl = dt.Rows[0]["ImageUrl" + i].ToString().Trim() });
                        }
                    }
                    // Loaders keyed by RecordID (vendors, combos, IPR, titles, keywords,
                    // variations) and loaders keyed by ProductCode (charges, descriptions, sale
                    // prices) follow the same split as the queries in GetProductByRecordID.
                    list.CandidateVendorList = GetCandidateVendorListByProductRecordID(recordId);
                    list.DeclaredChargeList = GetDeclaredChargeListByProductCode(list.ProductCode);
                    list.ClearanceChargeList = GetClearanceChargeListByProductCode(list.ProductCode);
                    list.ComboDetailList = GetComboProductDetailByProductRecordID(recordId);
                    list.IPRInfoList = GetBizProductIPRInfoByProductRecordID(recordId);
                    list.DescriptionList = GetBizProductItemDescriptionByProductCode(list.ProductCode);
                    list.ListingTitleList = GetBizProductItem_ListingTitleByPRecordID(recordId);
                    list.KeywordList = GetBizProductItem_KeywordsByPRecordID(recordId);
                    list.SalePriceList = GetBizProductItem_LowestSalePriceByProductCode(list.ProductCode);
                    list.VariationProductList = GetVariationProductListByParentRecordID(recordId);
                }
            }
            // Returns either null or a fully populated model; there is no partly filled result.
            return list;
        }
    }
}
