/*
 * Manages FBA pre-shipment plans on SQL Server. Headers live in FBAPrePlan and lines in
 * FBAPrePlanDetail. The code numbers new plans, creates and edits them, searches and pages them,
 * and loads plan lines or candidate listings together with 7- and 30-day sales averages and
 * outbound-warehouse stock. Each method opens its own database access through
 * tokenResponse.DBconnstr passed through ToDBConneactionDESDecrype, so tokenResponse, set by a
 * constructor, is the state the methods share. SavePrePlan calls GetNewPRENumber for new plans.
 * When an edit changes the plan, it first calls ObsoleteAndDelLockInventory to drop the plan's
 * BizeStoreLockInventoryDetail rows and recompute BizStore.Unshipped, and then runs its own
 * batched transaction.
 */
using QUASATOR.Common;
using FBAPrePlan = QUASATOR.Model.StoreManage.FBAPrePlan;
using FBAPrePlanDetail = QUASATOR.Model.StoreManage.FBAPrePlanDetail;
using QUASATOR.DAL;
using QUASATOR.Model;
using QUASATOR.Model.Response;
using QUASATOR.Model.StoreManage;
using QUASATOR.Model.StoreManage.Request;
using QUASATOR.Model.StoreManage.Response;
using SqlSugar;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Web;
using static QUASATOR.Common.FileHelper;

namespace QUASATOR.Business.StoreManage
{
    /// <summary>
    /// FBA预发货计划
    /// </summary>
    public class FBAPrePlanBussiness : BaseBussiness
    {
        /// <summary>
        /// Writes MainDBConn into the tokenResponse held by BaseBussiness, so this overload needs
        /// the base class to have already created that object.
        /// </summary>
        public FBAPrePlanBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        /// <summary>
        /// Replaces tokenResponse with the caller's token, so every query in this class runs
        /// against that token's DBconnstr.
        /// </summary>
        public FBAPrePlanBussiness(QUASATOR.Model.Response.TokenResponse token)
        {
            tokenResponse = token;
        }

        /// <summary>
        /// 获取已经添加过预发货计划的录入人
        /// </summary>
        public List<string> GetInputUserIDList()
        {
            BaseBLL<object> baseBLL = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Reads every row with no DISTINCT, so a user who entered several plans appears once
            // per plan. Callers that need unique names must remove the duplicates themselves.
            string sql = @"select InputUserID from FBAPrePlan";
            // Field<string> maps a DBNull InputUserID to null, so the returned list can contain
            // null entries.
            return baseBLL.GetDataSetAll(sql).Tables[0].AsEnumerable().Select(t => t.Field<string>("InputUserID")).ToList();
        }

        /// <summary>
        /// 取预发货计划编号
        /// </summary>
        /// <returns></returns>
        public string GetNewPRENumber()
        {
            BaseBLL<object> baseBLL = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            string ProAPlanID = "";
            // Strips the literal PRE from every PlanID, converts the rest to int and takes the
            // maximum. isnull turns an empty table into 0. A PlanID whose remainder is not numeric
            // makes the Convert raise an error, so the call throws.
            int PREPlanID = baseBLL.GetDataSetAll("select isnull(MAX(Convert(int,REPLACE(PlanID,'PRE',''))),0) PREPlanID  from FBAPrePlan").Tables[0].AsEnumerable().Select(t => t.Field<int>("PREPlanID")).First();
            // The next number is always the current maximum plus one; no number is reserved in the
            // table until SavePrePlan inserts the header.
            PREPlanID++;
            // Pads the number to five digits after PRE. For example, a maximum of PRE00041 gives
            // 42 and then PRE00042, and 9 gives PRE00009. From 10000 upward no zeros are added, so
            // 12345 gives PRE12345 and 100000 gives PRE100000.
            if (PREPlanID < 10)
            {
                ProAPlanID = "PRE0000" + PREPlanID;
            }
            else if (PREPlanID < 100 && PREPlanID >= 10)
            {
                ProAPlanID = "PRE000" + PREPlanID;
            }
            else if (PREPlanID < 1000 && PREPlanID >= 100)
            {
                ProAPlanID = "PRE00" + PREPlanID;
            }
            else if (PREPlanID < 10000 && PREPlanID >= 1000)
            {
                ProAPlanID = "PRE0" + PREPlanID;
            }
            else
            {
                ProAPlanID = "PRE" + PREPlanID;
            }
            return ProAPlanID;
        }

        /// <summary>
        /// 作废释放库存
        /// </summary>
        /// <param name="PrePlanID"></param>
        /// <returns></returns>
        public bool ObsoleteAndDelLockInventory(string PrePlanID, string UserID, string OperationName)
        {
            // Any exception from the batch, including the raiserror from the SQL catch block, is
            // caught below and turned into a false result.
            try
            {
                // Inside transaction tran1, sums the plan's active lock rows (Status=1, DataType
                // 'FBAPrePlan') per product and warehouse into #tmpDelLockInventory. Only if that
                // table has rows does it append one FBAPrePlan_Log entry, whose text is
                // concatenated with FOR XML PATH, and delete every lock row whose PRecordID is the
                // plan, with no Status or DataType filter on that delete. On any error the batch
                // rolls back and raises severity 16, which reaches ADO.NET as an exception. The
                // stock recomputation after END CATCH runs outside tran1.
                string sql = @"
DECLARE @ErrorMessage NVARCHAR(4000)--错误消息
DECLARE @OperationLog NVARCHAR(4000)--日志

BEGIN TRY--1
BEGIN TRANSACTION tran1
select @OperationLog=@OperationName+'释放占用库存'
IF exists(select * from tempdb.dbo.sysobjects where id=object_id('tempdb..#tmpDelLockInventory'))
begin
drop table #tmpDelLockInventory
end
create table #tmpDelLockInventory(ProductCode nvarchar(100),Qty int,StoreID char(32))

insert into #tmpDelLockInventory(ProductCode,Qty,StoreID) 
select ProductCode,sum(Qty) Qty,StoreID from(
select ProductCode,Qty,StoreID from BizeStoreLockInventoryDetail where PRecordID=@PrePlanID and Status=1 and DataType='FBAPrePlan'
) as a group by a.ProductCode,a.StoreID

if(select count(*) from #tmpDelLockInventory)>0
begin

--写预发货计划操作日志
select @OperationLog=@OperationLog+(select '产品编号：'+ProductCode,'仓库：'+StoreID,',释放占用数量：'+convert(varchar,Qty)+' \r\n ' 
from #tmpDelLockInventory  for xml path(''))

insert into FBAPrePlan_Log(PRecordID,Module,OperationType,InputUserID,InputDate,Operation) 
select @PrePlanID,'FBAPrePlan','释放占用库存',@UserID,GETDATE(),@OperationLog

--删除占用记录
delete BizeStoreLockInventoryDetail where PRecordID=@PrePlanID

--重新统计之前预发货计划里SKU的占用库存
--UPDATE c SET c.Unshipped=d.Qty FROM BizStore c
--INNER JOIN  (
--select ProductCode,OutStoreID,SUM(Qty) qty from
--(
--select fppd.ProductCode,fpp.OutStoreID,
--isnull(
--(select SUM(Qty) from BizeStoreLockInventoryDetail bslid where bslid.ProductCode=fppd.ProductCode and bslid.StoreID=fpp.OutStoreID and bslid.Status=1),0) Qty
--from FBAPrePlanDetail fppd left join FBAPrePlan fpp on fppd.PRecordID=fpp.RecordID where fpp.RecordID=@PrePlanID
--
--) dd group by dd.ProductCode,dd.OutStoreID
--) d on c.ProductCode=d.ProductCode and c.StoreID=d.OutStoreID


end

COMMIT TRANSACTION tran1--提交事务
	END TRY--1
	begin catch--2
	IF @@TRANCOUNT > 0
	BEGIN
		ROLLBACK  TRANSACTION tran1
		SELECT @ErrorMessage ='执行释放占用库存时发生错误，'+ERROR_MESSAGE();
		raiserror(@ErrorMessage,16,1)
		return
		END
	end catch--2

--重新计算占用库存
update a set a.Unshipped=b.Qty from BizStore a
left join(
select ProductCode,StoreID,SUM(Qty) Qty from BizeStoreLockInventoryDetail where Status=1  group by ProductCode,StoreID
) b on a.ProductCode=b.ProductCode and a.StoreID=b.StoreID where isnull(a.Unshipped,0)<>b.Qty

update a set a.Unshipped=0 from BizStore a where a.Unshipped>0 
and not exists( select 1 from (select ProductCode,StoreID,SUM(Qty) Qty from BizeStoreLockInventoryDetail where Status=1  group by ProductCode,StoreID) b 
where a.ProductCode=b.ProductCode and a.StoreID=b.StoreID)

--更新占用库存
insert into BizStore(RecordID,ProductCode,StoreID,Qty)
select LOWER(REPLACE(NEWID(),'-','')) RecordID,a.ProductCode,a.StoreID,0 Qty from (select distinct ProductCode,StoreID from BizeStoreLockInventoryDetail) a
where not exists( select 1 from BizStore b where a.ProductCode=b.ProductCode and a.StoreID=b.StoreID)

update a set a.Unshipped=b.Qty from BizStore a
left join(
select ProductCode,StoreID,SUM(Qty) Qty from BizeStoreLockInventoryDetail where Status=1  group by ProductCode,StoreID
) b on a.ProductCode=b.ProductCode and a.StoreID=b.StoreID where isnull(a.Unshipped,0)<>b.Qty

update a set a.Unshipped=0 from BizStore a where a.Unshipped>0 and not exists( select 1 from (select ProductCode,StoreID,SUM(Qty) Qty from BizeStoreLockInventoryDetail where Status=1  group by ProductCode,StoreID) b where a.ProductCode=b.ProductCode and a.StoreID=b.StoreID )



IF exists(select * from tempdb.dbo.sysobjects where id=object_id('tempdb..#tmpDelLockInventory'))
drop table #tmpDelLockInventory
";
                // @PrePlanID is matched against the PRecordID of lock rows, so callers pass the
                // plan's RecordID, not its PRE-style PlanID. @OperationName is the prefix of the
                // log text; SavePrePlan passes its edit label.
                List<SqlParameter> listParams = new List<SqlParameter>();
                listParams.Add(new SqlParameter("@PrePlanID", PrePlanID));
                listParams.Add(new SqlParameter("@UserID", UserID));
                listParams.Add(new SqlParameter("@OperationName", OperationName));
                // After the commit, the script resets BizStore.Unshipped from all active lock rows
                // of every plan, not only this one. The left-join update skips pairs with no
                // active locks, because NULL <> Qty is never true. A separate update therefore
                // zeroes Unshipped where no active lock remains. Next it inserts Qty-0 BizStore
                // rows for product and warehouse pairs that appear in the lock table but not in
                // BizStore, and then repeats both updates so those new rows receive their totals.
                // Example: active locks for P1 in W1 of 3 and 2 give Unshipped 5.
                DAL.UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sql, listParams.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                // Failure only shows up as this return value and the exception is dropped;
                // SavePrePlan does not read the value.
                return false;
            }
        }

        /// <summary>
        /// 编辑更新预发货计划
        /// </summary>
        /// <param name="model"></param>
        /// <param name="DetailList"></param>
        /// <param name="UserName"></param>
        /// <param name="IsCopy"></param>
        /// <returns></returns>
        public DataResult SavePrePlan(FBAPrePlan model, SaveFBAPrePlanDetailList DetailList, string UserName, bool IsCopy)
        {
            // result is filled on each branch below. The edit branch's catch sets only Msg, while
            // the create branch's catch also sets Status to false.
            DataResult result = new DataResult();
            BaseBLL<FBAPrePlan> baseBllmodel = new BaseBLL<FBAPrePlan>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            BaseBLL<FBAPrePlanDetail> baseBllmodeldetail = new BaseBLL<FBAPrePlanDetail>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Collects the rows to save. sourceRows are added only when IsCopy is true, while
            // editChangeRows and newRows are added whenever they are non-empty. In a plain edit,
            // rows the client did not resend are therefore missing from ListDetail, and the count
            // and removal checks below react to that.
            List<FBAPrePlanDetail> ListDetail = new List<FBAPrePlanDetail>();
            if (IsCopy == true)
            {
                if (DetailList.sourceRows != null && DetailList.sourceRows.Count > 0)
                {
                    ListDetail.AddRange(DetailList.sourceRows);
                }
            }
            if (DetailList.editChangeRows != null && DetailList.editChangeRows.Count > 0)
            {
                ListDetail.AddRange(DetailList.editChangeRows);
            }
            if (DetailList.newRows != null && DetailList.newRows.Count > 0)
            {
                ListDetail.AddRange(DetailList.newRows);
            }
            // A non-empty RecordID selects the edit path; an empty one creates a new plan with a
            // fresh RecordID and PlanID.
            if (!string.IsNullOrEmpty(model.RecordID))
            {
                var _model = baseBllmodel.GetObject(u => u.RecordID == model.RecordID);
                // The edit only proceeds when the stored plan is found and its RecordID equals the
                // requested one exactly.
                if (_model != null && _model.RecordID == model.RecordID)
                {
                    //修改预发货计划  状态是【待仓库确认】或【已拒绝】
                    List<FBAPrePlanDetail> oldplandetailList = baseBllmodeldetail.GetObjectList(s => s.PRecordID == model.RecordID);
                    // Only status 1 or 2 can be edited. The SQL header update repeats this filter,
                    // so a status change between this read and the batch leaves the header
                    // untouched.
                    if (_model.Status == 1 || _model.Status == 2)
                    {
                        try
                        {
                            //更新状态  编辑则更新到【待仓库确认】
                            bool isChange = false;
                            // A different outbound warehouse counts as a change that must release
                            // the plan's stock locks, because those locks belong to the old
                            // warehouse.
                            if (_model.OutStoreID.Trim() != model.OutStoreID.Trim())
                            {
                                isChange = true;
                            }
                            // The header statement binds @LastUserID straight from UserName; this
                            // assignment only updates the in-memory model.
                            model.LastUserID = UserName;
                            // The status reset is tested before the update on purpose. It compares
                            // the stored OutStoreID with the new one, and after the update the two
                            // would already match. Both statements only touch plans whose status
                            // is 1 or 2, and the reset moves status 2 back to 1.
                            string EditSql = @"   if(select count(*) from FBAPrePlan where RecordID=@RecordID and OutStoreID<>@OutStoreID)>0 
                                                     begin
                                                         update  FBAPrePlan set Status=1  where RecordID=@RecordID and Status<>1
                                                     end
                            update FBAPrePlan set PlanName=@PlanName,SellerID=@SellerID,OutStoreID=@OutStoreID,LastUserID=@LastUserID,LastDate=getdate(),Remark=@Remark,ShippedTime=@ShippedTime,ShippingMode=@ShippingMode,InStoreID=@InStoreID where RecordID=@RecordID and (Status=1 or Status=2)";
                            SqlParameter[] param = new SqlParameter[]
                            {
                                            new SqlParameter("@RecordID", model.RecordID),
                                            new SqlParameter("@PlanName", model.PlanName),
                                            new SqlParameter("@SellerID", model.SellerID),
                                            new SqlParameter("@OutStoreID",model.OutStoreID),
                                            new SqlParameter("@LastUserID",UserName),
                                            new SqlParameter("@ShippedTime",model.ShippedTime),
                                            new SqlParameter("@Remark",model.Remark),
                                            new SqlParameter("@ShippingMode",model.ShippingMode),
                                            new SqlParameter("@InStoreID",model.InStoreID)
                            };

                            // The header statement is built here but added to the batch last,
                            // after all line statements and the removal check.
                            TrackInfo trackPlan = new TrackInfo();
                            trackPlan.ExcuteSql = EditSql;
                            trackPlan.Paramters = param;
                            List<TrackInfo> tracklist = new List<TrackInfo>();
                            List<string> DetailIDList = new List<string>();
                            // A different number of saved and stored lines marks the plan as
                            // changed. In a plain edit, this also fires whenever only some rows
                            // were sent.
                            if (oldplandetailList.Count != ListDetail.Count)
                            {
                                isChange = true;
                            }
                            // New lines are numbered from the largest stored Sort plus one, or
                            // from 1 when nothing is stored. The counter advances for every row,
                            // even rows that keep their own Sort. Example: stored Sort values 1, 2
                            // and 5 make the counter start at 6. The rows [existing Sort 3, new,
                            // new] then get Sort 3, 7 and 8.
                            int sort = oldplandetailList != null && oldplandetailList.Count > 0 ? oldplandetailList.Max(s => s.Sort) + 1 : 1;
                            foreach (var item in ListDetail)
                            {
                                item.PRecordID = model.RecordID;
                                // A missing RecordID, or one that is not exactly 32 characters,
                                // marks a new line. The new line gets a Guid with its hyphens
                                // removed, which is 32 hex characters, and the plan counts as
                                // changed.
                                if (string.IsNullOrEmpty(item.RecordID) || item.RecordID.Length != 32)
                                {
                                    item.RecordID = Guid.NewGuid().ToString().Replace("-", "");
                                    isChange = true;
                                }
                                else
                                {
                                    // The quantity lookup is skipped once a change is already
                                    // known, because one change is enough to trigger the lock
                                    // release.
                                    if (!isChange)
                                    {
                                        // Compares the sent Qty with the stored line that has the
                                        // same RecordID.
                                        int qty = oldplandetailList.Where(s => s.RecordID == item.RecordID).FirstOrDefault().Qty;
                                        if (item.Qty != qty)
                                        {
                                            isChange = true;
                                        }
                                    }
                                }
                                // Every ID saved in this call is collected. Stored lines whose IDs
                                // are not in this list are treated as removed by the check below.
                                DetailIDList.Add(item.RecordID);
                                // Updates the line if it exists and inserts it otherwise. A
                                // changed Qty on an existing line, or any inserted line, sets the
                                // header's Change to 'business' and its status to 1. This repeats
                                // in SQL the isChange test made in C#.
                                string detailsql = @"if(select count(*) from FBAPrePlanDetail where RecordID=@RecordID and PRecordID=@PRecordID)>0
                                    begin
                                        if(select count(*) from FBAPrePlanDetail where RecordID=@RecordID and PRecordID=@PRecordID and Qty<>@Qty)>0
                                        begin
                                             update  FBAPrePlan set Change='business',Status=1  where RecordID=@PRecordID and Status<>1
                                        end
                                        update FBAPrePlanDetail set SellerSku=@SellerSku,ASIN=@ASIN,FnSKU=@FnSKU,ProductCode=@ProductCode,Qty=@Qty,Remarks=@Remarks,Sort=@Sort where RecordID=@RecordID and PRecordID=@PRecordID
                                    end else begin
                                        insert into FBAPrePlanDetail(RecordID,PRecordID,SellerSku,ASIN,FnSKU,ProductCode,Qty,Remarks,Sort) values (@RecordID,@PRecordID,@SellerSku,@ASIN,@FnSKU,@ProductCode,@Qty,@Remarks,@Sort)
                                        update  FBAPrePlan set Change='business',Status=1  where RecordID=@PRecordID and Status<>1
                                    end";
                                // @Sort keeps the line's own Sort when it is positive; otherwise
                                // it takes the running counter.
                                SqlParameter[] detailparam = new SqlParameter[]
                                {
                                        new SqlParameter("@RecordID",item.RecordID),
                                        new SqlParameter("@PRecordID",item.PRecordID),
                                        new SqlParameter("@SellerSku",item.SellerSKU),
                                        new SqlParameter("@ASIN",item.ASIN),
                                        new SqlParameter("@FnSKU",item.FNSKU),
                                        new SqlParameter("@ProductCode",item.ProductCode),
                                        new SqlParameter("@Remarks",item.Remarks),
                                        new SqlParameter("@Qty",item.Qty),
                                        new SqlParameter("@Sort",item.Sort>0?item.Sort:sort)
                                };
                                TrackInfo trackdetail = new TrackInfo();
                                trackdetail.ExcuteSql = detailsql;
                                trackdetail.Paramters = detailparam;
                                tracklist.Add(trackdetail);
                                // The counter advances once per row, whether or not the row used
                                // it.
                                sort++;
                            }

                            //预发货计划发生改变 则需要释放之前的库存占用
                            if (isChange)
                            {
                                // Runs as a separate database call that commits before
                                // ExecuteSqlTran below starts. The locks are therefore already
                                // released and the Unshipped totals recomputed, whatever happens
                                // to the save. Its bool result is not checked.
                                ObsoleteAndDelLockInventory(_model.RecordID, UserName, "编辑");
                            }

                            //存在被移除的明细时重置计划状态
                            List<SqlParameter> deldetailparamList = new List<SqlParameter>();
                            // @PRecordID plus @DetailID0..n fill the NOT IN list. For example, two
                            // IDs give 'RecordID not in(@DetailID0,@DetailID1)'.
                            deldetailparamList.Add(new SqlParameter("@PRecordID", model.RecordID));
                            List<string> detailIDValues = new List<string>();
                            for (int i = 0; i < DetailIDList.Count; i++)
                            {
                                detailIDValues.Add("@DetailID" + i);
                                deldetailparamList.Add(new SqlParameter("@DetailID" + i, DetailIDList[i]));
                            }
                            // With no saved lines, the list becomes '', which keeps the SQL valid
                            // and makes every stored line count as removed. The statement only
                            // resets the status to 1 with Change 'business'; it does not delete
                            // the missing lines from FBAPrePlanDetail.
                            string deldetailsql = string.Format(@"
if(select count(*) from FBAPrePlanDetail where RecordID not in({0}) and PRecordID=@PRecordID)>0
begin
update  FBAPrePlan set Change='business',Status=1  where RecordID=@PRecordID and Status<>1
end
", detailIDValues.Count > 0 ? string.Join(",", detailIDValues.ToArray()) : "''");
                            SqlParameter[] deldetailparam = deldetailparamList.ToArray();
                            tracklist.Add(new TrackInfo
                            {
                                ExcuteSql = deldetailsql,
                                Paramters = deldetailparam
                            });
                            // Batch order: line upserts, then the removal check, then the header.
                            // Line statements can move status 2 to 1, and the header update still
                            // matches because its filter accepts status 1 or 2.
                            tracklist.Add(trackPlan);
                            // A positive result from ExecuteSqlTran counts as success. A zero
                            // result gives a message asking the user to check that the plan is
                            // still in the editable status.
                            if (DAL.UserDbHelperSQL.ExecuteSqlTran(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), tracklist) > 0)
                            {
                                result.Status = true;
                                result.Msg = "修改成功";

                            }
                            else
                            {
                                result.Status = false;
                                result.Msg = "修改失败,请检查预发货计划状态是否为:待仓库确认";

                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception, including a SqlException from the batch, ends up as
                            // the message text.
                            result.Msg = ex.Message;
                        }
                    }
                    else
                    {
                        // Plans in any status other than 1 or 2 are refused, and the stored
                        // StatusName is quoted in the message.
                        result.Msg = $"该预发货计划的状态为：{_model.StatusName},不能再编辑";

                    }
                }
                else
                {
                    // Reached when the RecordID sent by the caller matches no stored plan.
                    result.Msg = $"不存在ID为{model.RecordID}的预发货计划";
                }

            }
            else//没有ID 则创建一个新计划
            {
                // New plans always start at status 1, and InputDate and LastDate come from the
                // database server clock.
                List<TrackInfo> tracklist = new List<TrackInfo>();
                model.RecordID = Guid.NewGuid().ToString().Replace("-", "");
                // The PlanID is read with a separate query before the transaction; see
                // GetNewPRENumber for the padding.
                model.PlanID = GetNewPRENumber();
                StringBuilder strSql = new StringBuilder();
                strSql.Append("insert into FBAPrePlan(");
                strSql.Append("RecordID,PlanID,PlanName,SellerID,OutStoreID,InputDate,InputUserID,LastUserID,LastDate,Status,Remark,ShippingMode,ShippedTime,InStoreID)");
                strSql.Append(" values (");
                strSql.Append("@RecordID,@PlanID,@PlanName,@SellerID,@OutStoreID,getdate(),@InputUserID,@LastUserID,getdate(),1,@Remark,@ShippingMode,@ShippedTime,@InStoreID)");

                SqlParameter[] param = new SqlParameter[]
                {
                    new SqlParameter("@RecordID", model.RecordID),
                                new SqlParameter("@PlanID", model.PlanID),
                                new SqlParameter("@PlanName", model.PlanName),
                                new SqlParameter("@SellerID", model.SellerID),
                                new SqlParameter("@OutStoreID",model.OutStoreID),
                                new SqlParameter("@InputUserID",UserName),
                                new SqlParameter("@LastUserID",UserName),
                                new SqlParameter("@Remark",model.Remark),
                                new SqlParameter("@ShippedTime",model.ShippedTime),
                                new SqlParameter("@ShippingMode",model.ShippingMode),
                                new SqlParameter("@InStoreID",model.InStoreID)
                };
                tracklist.Add(new TrackInfo
                {
                    Paramters = param,
                    ExcuteSql = strSql.ToString()
                });
                // Line Sort values for a new plan start at 0, while the edit path numbers new
                // lines from the stored maximum plus one, or from 1.
                int sort = 0;
                foreach (var item in ListDetail)
                {
                    // Every line gets a fresh RecordID, copied sourceRows included, so a copied
                    // plan never shares line IDs with its source plan.
                    item.RecordID = Guid.NewGuid().ToString().Replace("-", "");
                    item.PRecordID = model.RecordID;

                    string detailsql = @"insert into FBAPrePlanDetail(RecordID,PRecordID,SellerSku,ASIN,FnSKU,ProductCode,Qty,Remarks,Sort) values(@RecordID,@PRecordID,@SellerSku,@ASIN,@FnSKU,@ProductCode,@Qty,@Remarks,@Sort)";
                    SqlParameter[] detailparam = new SqlParameter[]
                    {
                      new SqlParameter("@RecordID",item.RecordID),
                            new SqlParameter("@PRecordID",item.PRecordID),
                            new SqlParameter("@SellerSku",item.SellerSKU),
                            new SqlParameter("@ASIN",item.ASIN),
                            new SqlParameter("@FnSKU",item.FNSKU),
                            new SqlParameter("@ProductCode",item.ProductCode),
                            new SqlParameter("@Remarks",item.Remarks),
                            new SqlParameter("@Qty",item.Qty),
                            new SqlParameter("@Sort",sort)
                    };
                    tracklist.Add(new TrackInfo
                    {
                        ExcuteSql = detailsql,
                        Paramters = detailparam
                    });
                    sort++;
                }
                try
                {
                    // The header insert and all line inserts run in one ExecuteSqlTran call; a
                    // positive result reports the plan as created.
                    if (DAL.UserDbHelperSQL.ExecuteSqlTran(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), tracklist) > 0)
                    {
                        result.Status = true;
                        result.Msg = "创建成功";
                    }
                    else
                    {
                        result.Status = false;
                        result.Msg = "创建失败";
                    }
                }
                catch (Exception ex)
                {
                    // Both the failure flag and the exception message are returned; no exception
                    // leaves the method.
                    result.Status = false;
                    result.Msg = ex.Message;
                }

            }
            return result;
        }

        /// <summary>
        /// 预发货计划选择FBA产品
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public DataListResponse<FBAPrePlanChooseFBAProductResponse> FBAPrePlanChooseFBAProduct(FBAPrePlanChooseFBAProductRequest request)
        {
            // Returns one page of the seller's listings that map to a valid product, with stock,
            // open-order and sales figures, plus a total count.
            DataListResponse<FBAPrePlanChooseFBAProductResponse> returnSearch = new DataListResponse<FBAPrePlanChooseFBAProductResponse>();
            // Template for the batch. It builds #PreAllOrder from uncancelled orders of @SellerID,
            // with one row per SKU, ASIN and day. @StartTime is midnight 29 days ago and @EndTime
            // is midnight tomorrow, so today and the 29 days before it are counted. The 7-day
            // average is units from day D-6 to D divided by 7, and the 30-day average is all units
            // divided by 30, however many days had sales. #tempStoreInventory takes Qty minus
            // Unshipped per product for @StoreID, and #tmp holds the unreleased order amounts. {0}
            // is the listing query, which ROW_NUMBER pages.
            string sqlallOrders = @"
--查7天，30销量--
DECLARE @StartTime Datetime
DECLARE @EndTime Datetime
DECLARE @Day7StartTime Datetime
SELECT @StartTime = CONVERT(DATE, DATEADD(DAY,-29,GETDATE()), 23),@EndTime = CONVERT(DATE, DATEADD(DAY,+1,GETDATE()), 23),@Day7StartTime = CONVERT(DATE, DATEADD(DAY,-6,GETDATE()), 23)

SELECT  o.SellerID,i.SellerSKU,i.ASIN,CONVERT(date,o.PurchaseDate,23) PurchaseDate,SUM(i.OrderedQuantity) OrderedQuantity INTO #PreAllOrder
FROM Amazon_OrderItems i WITH(NOLOCK)
INNER JOIN Amazon_Orders AS O WITH(NOLOCK) ON o.OrderID=i.OrderId 
WHERE 1 = 1 
AND o.OrderStatus <> 'Canceled'
AND o.PurchaseDate > @StartTime
AND o.PurchaseDate < @EndTime
and O.SellerID=@SellerID
GROUP BY o.SellerID,i.SellerSKU,i.ASIN,CONVERT(date,o.PurchaseDate,23)
	
SELECT SellerID,SellerSKU,SUM(A.OrderedQuantity) AS OrderedQuantity,
(SELECT CONVERT(DECIMAL(18, 2),CONVERT(DECIMAL(18, 2), SUM(B.OrderedQuantity)) / 7)FROM #PreAllOrder B WHERE B.PurchaseDate >= @Day7StartTime AND B.PurchaseDate <= @EndTime AND A.SellerID = B.SellerID  AND A.SellerSKU = B.SellerSKU ) AS avgSoldQty_7Days
,(SELECT CONVERT(DECIMAL(18, 2),CONVERT(DECIMAL(18, 2), SUM(B.OrderedQuantity)) / 30)FROM #PreAllOrder B WHERE A.SellerID = B.SellerID  AND A.SellerSKU = B.SellerSKU ) AS avgSoldQty_30Days
into #skuavgSoldQty FROM #PreAllOrder A
GROUP BY SellerID,SellerSKU
--查7天，30销量--

IF exists(select * from tempdb.dbo.sysobjects where id=object_id('tempdb..#tempStoreInventory'))
drop table #tempStoreInventory

select StoreID,ProductCode,isnull(Qty,0)-isnull(Unshipped,0) AvailableStock,isnull(Qty,0) localStockQty,isnull(Unshipped,0) Unshipped 
into #tempStoreInventory 
from BizStore where StoreID=@StoreID 

if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#tmp'))
   drop table #tmp
select D.ProductCode ,R.StoreCode,  isNull(SUM(isNull(D.OrderAmount,0)-isNull(D.ReleaseAmount,0)),0) as OrderAmount into #tmp  from BizOrderDetail as D
inner join BizOrder as R on D.PRecordID=R.RecordID where R.IsValid='1' and isNull(D.OrderAmount,0)-isNull(D.ReleaseAmount,0)>0
and R.StoreCode=@StoreID
group by D.ProductCode ,R.StoreCode 
create index IX_TempTable  on #tmp(ProductCode)

select *,CONVERT(varchar,ID)+CONVERT(varchar,num) RowID 
from(select ROW_NUMBER() over( order by SellerSKU,UpdateTime desc,id desc) as num,temp1.* from ({0}) temp1) temp2
where num between @lower and @upper;


";
            // Joins each listing only to its ItemIndex 1 SKU mapping on site 'amazon', and drops
            // rows with no ProductCode. The Chinese_PRC_CI_AS collation makes the SKU comparisons
            // with the mapping and the sales table case-insensitive. Stock, open-order and sales
            // values come from the temp tables built in the template.
            string sql = @"

select a.id,a.SmallImageUrl,isnull(a.Asin1,c.asin) asin,a.SellerSKU,a.SellerID,a.ItemName,a.UpdateTime,c.fnsku,b.ProductCode,e.CName,e.EName,e.PackingQty,
d.StoreID,ISNULL(d.AvailableStock,0) AS AvailableStock,ISNULL(d.localStockQty,0) AS localStockQty,ISNULL(d.Unshipped,0) AS Unshipped,

isnull(c.afnFulfillableQuantity,0) afnFulfillableQuantity,isnull(c.afnInboundShippedQuantity,0) afnInboundShippedQuantity,isnull(c.afnInboundReceivingQuantity,0) afnInboundReceivingQuantity,isnull(j.OrderAmount,0) OrderAmount,
sq.avgSoldQty_7Days,sq.avgSoldQty_30Days
from Amazon_Listing a 
left join ListingSkuRelational b on a.SellerID=b.SellerID and a.SellerSKU COLLATE Chinese_PRC_CI_AS =b.SKU and b.Site='amazon' and b.itemindex=1
left join BizProductItem e on e.ProductCode=b.ProductCode
left join Amazon_FBA_Inventory c on c.sellerID=a.SellerID and a.SellerSKU=c.sku
left join #tempStoreInventory d on d.ProductCode=b.ProductCode
left join #tmp j on j.ProductCode=b.ProductCode and j.StoreCode=@StoreID
left join #skuavgSoldQty sq on sq.SellerID=a.SellerID and a.SellerSKU COLLATE Chinese_PRC_CI_AS =sq.SellerSKU
where isnull(e.ProductCode,'')<>'' ";
            List<SugarParameter> parameters = new List<SugarParameter>();

            // @StoreID is used both by the template's temp tables and by the #tmp join in the
            // listing query.
            parameters.Add(new SugarParameter("@StoreID", request.OutStoreID));            
            sql += @" and a.SellerID=@SellerID ";
            parameters.Add(new SugarParameter("@SellerID", request.SellerID));

            // A search applies only when both the key and the value are non-empty. The key is
            // matched after ToUpper, and an unknown key adds no filter. SKU, PRODUCTCODE and
            // PRODUCTNAME use LIKE with % on both sides, while FNSKU and ASIN need an exact match.
            if (!String.IsNullOrEmpty(request.SearchKey) && !String.IsNullOrEmpty(request.SearchVal))
            {
                switch (request.SearchKey.ToUpper())
                {
                    case "SKU":
                        sql += @" and a.SellerSKU like @SKU ";
                        parameters.Add(new SugarParameter("@SKU", "%" + request.SearchVal + "%"));
                        break;
                    case "FNSKU":
                        sql += @" and c.FNSKU=@FNSKU ";
                        parameters.Add(new SugarParameter("@FNSKU", request.SearchVal));
                        break;
                    case "ASIN":
                        sql += @" and (c.ASIN=@ASIN or a.Asin1=@ASIN)";
                        parameters.Add(new SugarParameter("@ASIN", request.SearchVal));
                        break;
                    case "PRODUCTCODE":
                        sql += @" and (e.ProductCode like @ProductCode) ";
                        parameters.Add(new SugarParameter("@ProductCode", "%" + request.SearchVal + "%"));
                        break;
                    // One @ProductName parameter serves both branches of the OR, so the Chinese
                    // name and the listing title are searched with the same pattern.
                    case "PRODUCTNAME": sql += @" and (e.cname like @ProductName or a.ItemName like @ProductName) ";
                        parameters.Add(new SugarParameter("@ProductName", "%" + request.SearchVal + "%"));
                        break;
                }
            }

            // Always appended, whatever search was applied: products with Status 2 or with IsValid
            // other than 1 are excluded.
            sql += " and (e.[Status] <> 2) and (e.IsValid = 1) ";




            #region 构建分页

            // Page numbers below 1 become 1 and are then made zero-based. Example: page 3 with
            // size 20 gives @lower 41 and @upper 60. A PageSize of 0 gives @lower 1 and @upper 0,
            // which returns an empty page while the total is still counted.
            int nowIndex = request.PageNum > 0 ? request.PageNum : 1;
            int pageSize = request.PageSize;
            nowIndex = nowIndex >= 1 ? nowIndex : 1;
            //前台索引是从1开始的，后台索引是从0开始的
            nowIndex = nowIndex - 1;
            int lindex = nowIndex * pageSize + 1;
            int hindex = nowIndex * pageSize + pageSize;
            parameters.Add(new SugarParameter("@lower", lindex));
            parameters.Add(new SugarParameter("@upper", hindex));
            #endregion

            #region 执行Sql
            StringBuilder querySql = new StringBuilder();
            // One batch returns two result sets: table 0 is the page, built from the template with
            // the listing query inserted, and table 1 is COUNT(*) over the same query, reusing the
            // temp tables. #PreAllOrder and #skuavgSoldQty are then dropped.
            querySql.Append(string.Format(sqlallOrders, sql));
            querySql.Append(string.Format("select COUNT(*) from ({0}) m", sql));
            querySql.Append(" \r\n DROP TABLE #PreAllOrder \r\n DROP TABLE #skuavgSoldQty");
            DataSet query = new BaseBLL<Object>(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false).GetDataSetAll(querySql.ToString(), parameters.ToArray());

            // The unnamed COUNT(*) column comes back under ADO.NET's default name Column1, which
            // this lookup finds regardless of case.
            returnSearch.Total = (int)query.Tables[1].Rows[0]["column1"];
            returnSearch.List = query.Tables[0].ToDataList<FBAPrePlanChooseFBAProductResponse>();
            #endregion

            // Lists the seller's SKU mappings with outbound-warehouse stock for each mapped
            // product. This query has no ItemIndex or Site filter, so one SKU can yield several
            // product rows. Products without a BizStore row show 0 stock through isnull.
            string PCsql = @"select A.StoreID,b.ProductCode,isnull(A.Qty,0)-isnull(A.Unshipped,0) AvailableStock,isnull(A.Qty,0) localStockQty,isnull(A.Unshipped,0) Unshipped,B.SKU SellerSKU,B.Qty 
from ListingSkuRelational b left join (select * from BizStore c where c.StoreID=@StoreID) a on A.ProductCode=B.ProductCode
where ISNULL(B.SKU,'')<> '' and B.SellerID=@SellerID ";

            if (returnSearch.List != null && returnSearch.List.Count > 0)
            {

                List<SugarParameter> PCparameters = new List<SugarParameter>();
                PCparameters.Add(new SugarParameter("@StoreID", request.OutStoreID));
                PCparameters.Add(new SugarParameter("@SellerID", request.SellerID));
                // Limits the mapping query to the SKUs on the current page by adding @SKU0..n
                // parameters to an IN list.
                List<string> skulist = returnSearch.List.Select(s => s.SellerSKU).ToList();
                if (skulist != null && skulist.Count > 0)
                {
                    List<string> values = new List<string>();
                    for (int i = 0; i < skulist.Count; i++)
                    {
                        values.Add("@SKU" + i);
                        PCparameters.Add(new SugarParameter("@SKU" + i, skulist[i]));
                    }
                    PCsql += $" and B.SKU in({string.Join(",", values.ToArray())}) ";
                }
                List<FBAPrePlanChooseFBAProductCode> listP = new BaseBLL<Object>(this.tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false).GetDataSetAll(PCsql, PCparameters.ToArray()).Tables[0].ToDataList<FBAPrePlanChooseFBAProductCode>();
                if (listP != null && listP.Count > 0)
                {
                    foreach (var item in returnSearch.List)
                    {
                        // Matches candidates to the listing by SKU, ignoring case, and sorts them
                        // by AvailableStock ascending. ProductCode is replaced by the candidate
                        // with the least available stock, and every candidate is kept in
                        // ProductCodeData. Example: candidates with stock 5 and 12 give the
                        // product with 5.
                        item.ProductCode = listP.Where(s => s.SellerSKU.ToLower() == item.SellerSKU.ToLower()).OrderBy(S => S.AvailableStock).First().ProductCode;
                        item.ProductCodeData = listP.Where(s => s.SellerSKU.ToLower() == item.SellerSKU.ToLower()).OrderBy(S => S.AvailableStock).ToList();
                    }
                }

            }



            return returnSearch;
        }


        /// <summary>
        /// 查询预发货计划
        /// </summary>
        /// <param name="transferParams"></param>
        /// <returns></returns>
        public DataListResponse<SearchFBAPrePlanResponse> SearchFBAPrePlan(IDictionary<string, object> transferParams)
        {
            DataListResponse<SearchFBAPrePlanResponse> returnSearch = new DataListResponse<SearchFBAPrePlanResponse>();
            // {0} is the filtered plan query and {1} is the allot filter. Each plan is left-joined
            // to BizStoreAllot where SourceNo equals the plan RecordID, so a plan with several
            // allot rows appears once per row, and paging counts those joined rows.
            string allOrders = @" select temp2.* from
  (select ROW_NUMBER() over( order by InputDate desc,LastDate desc) as num, * from (select temp1.*,bs.RecordID as BRecordID,bs.AllotNumber,bs.SourceNo from ({0}) temp1 left join BizStoreAllot  bs on temp1.RecordID = bs.SourceNo
where 1=1 {1}) e) temp2 where  num between @lower and @upper order by InputDate desc,LastDate desc;";

            List<SqlParameter> param = new List<SqlParameter>();
            // For each plan, counts its lines and lists its FBAStoreOut ShipmentIDs, each followed
            // by a comma through FOR XML PATH. For example, S1 and S2 give 'S1,S2,'. ChaCount
            // counts lines where Qty differs from ConfirmQty; a NULL ConfirmQty is not counted
            // because <> with NULL is not true.
            string sql = @"SELECT *,(select count(*) from FBAPrePlanDetail b where b.PRecordID=a.RecordID) ChildCount,(select ShipmentID+',' from FBAStoreOut fso where fso.PrePlanID=a.PlanID for XML  path('')) ShipmentIDs,(SELECT COUNT(*)  FROM [FBAPrePlanDetail] where PRecordID=a.RecordID and Qty<>ConfirmQty) ChaCount  FROM FBAPrePlan a where 1=1";


            //仓库
            if (transferParams.ContainsKey("StoreID") && transferParams["StoreID"].ToString() != "")
            {

                // A comma-separated list becomes @StoreID0..n parameters. Split always returns at
                // least one element, so this block always adds a filter, and 'a,' adds an
                // empty-string ID.
                List<string> StoreIDlist = transferParams["StoreID"].ToString().Split(',').ToList();
                if (StoreIDlist != null && StoreIDlist.Count > 0)
                {
                    List<string> values = new List<string>();
                    for (int i = 0; i < StoreIDlist.Count; i++)
                    {
                        values.Add("@StoreID" + i);
                        param.Add(new SqlParameter("@StoreID" + i, StoreIDlist[i]));
                    }
                    sql += $" and a.OutStoreID in({string.Join(",", values.ToArray())}) ";
                }
            }

            //预发货计划
            if (transferParams.ContainsKey("PlanID") && transferParams["PlanID"].ToString() != "")
            {
                sql += @" and a.PlanID=@PlanID ";
                param.Add(new SqlParameter("@PlanID", transferParams["PlanID"]));
            }
            //状态
            if (transferParams.ContainsKey("Status") && transferParams["Status"].ToString() != "")
            {
                // Status '6' is not compared with the column. It selects plans that still have
                // active (Status=1) lock rows, whatever the plan's own status.
                if (transferParams["Status"].ToString() == "6")
                    sql += " AND (select count(1) from BizeStoreLockInventoryDetail ld where a.RecordID = ld.PRecordID and ld.Status = 1) > 0 ";
                else {
                    sql += @" and a.Status=@Status ";
                    param.Add(new SqlParameter("@Status", transferParams["Status"]));
                }
            }
            else
            {
                // With no status filter, plans in status 5 are hidden.
                sql += @" and a.Status<>5 ";
            }
            //发往时间从
            if (transferParams.ContainsKey("ShippedTimeFrom") && transferParams["ShippedTimeFrom"].ToString() != "")
            {
                // Both ShippedTime bounds are inclusive, and the values are bound as they arrive
                // in the dictionary.
                sql += " and a.ShippedTime>=@ShippedTimeFrom ";
                param.Add(new SqlParameter("@ShippedTimeFrom", transferParams["ShippedTimeFrom"]));
            }
            //发往时间至
            if (transferParams.ContainsKey("ShippedTimeTo") && transferParams["ShippedTimeTo"].ToString() != "")
            {
                sql += " and a.ShippedTime<=@ShippedTimeTo ";
                param.Add(new SqlParameter("@ShippedTimeTo", transferParams["ShippedTimeTo"]));
            }
            //销售员
            if (transferParams.ContainsKey("SellerID") && transferParams["SellerID"].ToString() != "")
            {
                List<string> SellerIDlist = transferParams["SellerID"].ToString().Split(',').ToList();
                if (SellerIDlist != null && SellerIDlist.Count > 0)
                {
                    List<string> values = new List<string>();
                    for (int i = 0; i < SellerIDlist.Count; i++)
                    {
                        values.Add("@SellerID" + i);
                        param.Add(new SqlParameter("@SellerID" + i, SellerIDlist[i]));
                    }
                    sql += $" and a.SellerID in({string.Join(",", values.ToArray())}) ";
                }
            }
            //发货编号
            if (transferParams.ContainsKey("ShipmentID") && transferParams["ShipmentID"].ToString() != "")
            {
                // Links shipments through FBAStoreOut.PrePlanID = FBAPrePlan.PlanID (the PRE
                // number) and matches ShipmentID by substring.
                sql += " and exists(select 1 from FBAStoreOut n where n.PrePlanID=a.PlanID and ShipmentID like @ShipmentID) ";
                param.Add(new SqlParameter("@ShipmentID", "%" + transferParams["ShipmentID"].ToString() + "%"));
            }
            //产品编号
            if (transferParams.ContainsKey("ProductCode") && transferParams["ProductCode"].ToString() != "")
            {
                // Matches any SKU mapping of the plan's lines for that seller, with no ItemIndex
                // filter, by a product-code substring.
                sql += " and exists(select 1 from FBAPrePlanDetail fpd left join ListingSkuRelational lsr on fpd.SellerSku=lsr.SKU and lsr.SellerID=a.SellerID where lsr.ProductCode like @ProductCode and fpd.PRecordID=a.RecordID) ";
                param.Add(new SqlParameter("@ProductCode", "%" + transferParams["ProductCode"] + "%"));
            }
            //SKU
            if (transferParams.ContainsKey("SellerSKU") && transferParams["SellerSKU"].ToString() != "")
            {
                sql += " and exists(select 1 from FBAPrePlanDetail fpd where fpd.SellerSKU=@SellerSKU and fpd.PRecordID=a.RecordID) ";
                param.Add(new SqlParameter("@SellerSKU", transferParams["SellerSKU"]));

            }

            // IsRegister is unboxed with a bool cast, so when present it must be a boxed bool.
            // When it is false and IsSetAccountsPer is '1', only valid accounts whose
            // OpreationUser contains the user ID between commas are kept; for example ',u1,u2,'
            // matches u2. Every other case keeps all valid accounts.
            if (transferParams.ContainsKey("IsRegister") && !(bool)transferParams["IsRegister"])
            {
                if (transferParams.ContainsKey("IsSetAccountsPer") && transferParams["IsSetAccountsPer"].ToString() == "1")
                {
                    sql += " and a.SellerID in(select SellerID from Amazon_Account where isvalid='1' and OpreationUser like @UserID) ";
                    param.Add(new SqlParameter("@UserID", "%," + transferParams["UserID"].ToString() + ",%"));
                }
                else
                {
                    sql += " and a.SellerID in(select SellerID from Amazon_Account where isvalid='1') ";
                }
            }
            else
            {
                sql += " and a.SellerID in(select SellerID from Amazon_Account where isvalid='1') ";
            }
            //录入人
            if (transferParams.ContainsKey("InputUserID") && transferParams["InputUserID"].ToString() != "")
            {
                sql += " and a.InputUserID=@InputUserID ";
                param.Add(new SqlParameter("@InputUserID", transferParams["InputUserID"].ToString()));

            }
            //配送方式
            if (transferParams.ContainsKey("ShippingMode") && transferParams["ShippingMode"].ToString() != "")
            {
                sql += " and a.ShippingMode=@ShippingMode ";
                param.Add(new SqlParameter("@ShippingMode", transferParams["ShippingMode"].ToString()));
            }
            //打印状态
            if (transferParams.ContainsKey("PrintStatus") && transferParams["PrintStatus"].ToString() != "")
            {
                // PrintStatus '1' keeps plans with a PrintPickingUserID and '2' keeps plans
                // without one; any other value adds no filter.
                if (transferParams["PrintStatus"].ToString() == "1")
                {
                    sql += " and isnull(a.PrintPickingUserID,'')<>''";
                }
                else if (transferParams["PrintStatus"].ToString() == "2")
                {
                    sql += " and isnull(a.PrintPickingUserID,'')=''";
                }
            }
            //产品名称
            if (transferParams.ContainsKey("ProductName") && transferParams["ProductName"].ToString() != "")
            {
                // Matches the product name against EName, falling back to CName when EName is
                // NULL.
                sql += " and exists(select 1 from FBAPrePlanDetail fpd left join ListingSkuRelational lsr on fpd.SellerSku=lsr.SKU and lsr.SellerID=a.SellerID left join BizProductItem f on f.ProductCode=lsr.ProductCode where ISNULL(f.EName,f.CName) like @ProductName and fpd.PRecordID=a.RecordID) ";
                param.Add(new SqlParameter("@ProductName", "%" + transferParams["ProductName"] + "%"));
            }
            //分页
            int pagenum = (int)transferParams["PageIndex"], pagesize = (int)transferParams["PageSize"];
            // PageIndex and PageSize are unboxed with int casts, so both keys must exist as boxed
            // ints. Example: page 2 with size 50 gives rows 51 to 100 of the joined result.
            pagenum = pagenum >= 1 ? pagenum : 1;
            //前台索引是从1开始的，后台索引是从0开始的
            pagenum = pagenum - 1;
            int lindex = pagenum * pagesize + 1;
            int hindex = (pagenum * pagesize) + pagesize;
            param.Add(new SqlParameter("@lower", lindex));
            param.Add(new SqlParameter("@upper", hindex));

            string appendsql = "";
            // The allot filter goes into {1}, after the BizStoreAllot join, so it filters on the
            // joined allot rows.
            if (transferParams.ContainsKey("AllotNumber") && transferParams["AllotNumber"].ToString() != "")
            {
                appendsql = " and bs.AllotNumber=@AllotNumber";
                param.Add(new SqlParameter("@AllotNumber", transferParams["AllotNumber"].ToString().Trim()));
            }

            StringBuilder querySql = new StringBuilder();
            querySql.Append(string.Format(allOrders, sql, appendsql));
            // The count wraps the same query with the same join and filters, so Total agrees with
            // the rows that paging numbers.
            querySql.Append(string.Format("select COUNT(*) from (select temp1.* from ({0})  temp1 left join BizStoreAllot  bs on temp1.RecordID=bs.SourceNo where 1=1 {1}) e", sql, appendsql));
            DataSet ds = UserDbHelperSQL.Query(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), querySql.ToString(), param.ToArray());

            // Table 1 holds the total, read by the default Column1 name; table 0 holds the page.
            returnSearch.Total = (int)ds.Tables[1].Rows[0]["column1"];
            returnSearch.List = ds.Tables[0].ToDataList<SearchFBAPrePlanResponse>();
            return returnSearch;
        }

        /// <summary>
        /// 获取单个预发货计划
        /// </summary>
        /// <param name="RecordID">预发货计划实体</param>
        /// <returns></returns>
        public FBAPrePlan GetModel(string RecordID)
        {
            BaseBLL<FBAPrePlan> baseBllmodel = new BaseBLL<FBAPrePlan>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Looks a plan up by RecordID; SavePrePlan treats a null result from the same lookup
            // as not found.
            return baseBllmodel.GetObject(u => u.RecordID == RecordID);
        }
        public List<FBAPrePlanDetail> GetObjectDetailList(string RecordID)
        {
            BaseBLL<FBAPrePlanDetail> baseBllmodeldetail = new BaseBLL<FBAPrePlanDetail>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Returns the stored lines of a plan in no guaranteed order; no sorting is applied
            // here.
            List<FBAPrePlanDetail> oldplandetailList = baseBllmodeldetail.GetObjectList(s => s.PRecordID == RecordID);
            return oldplandetailList;
        }
        /// <summary>
        /// 获取预发货计划明细--包括7天，30天销量
        /// </summary>
        /// <param name="RecordID">预发货计划id</param>
        /// <returns></returns>
        public List<ShowFBAPrePlanDetail> getShowFBAPrePlanDetail(string RecordID)
        {
            // Seller and outbound warehouse come from the plan itself, so @RecordID is the only
            // parameter. The sales windows match FBAPrePlanChooseFBAProduct. The mapping join is
            // limited to ItemIndex 1. Listing and FBA inventory joins use the case-sensitive
            // Chinese_PRC_CS_AS collation, while the sales join uses the case-insensitive one.
            // FnSKU prefers the inventory value over the line's own. ProductName falls back to
            // EName when CName is empty. Rows are ordered by KCapacity, then Sort, then
            // ProductCode.
            string sqlallOrders = @"
DECLARE @SellerID nvarchar(50)
select @SellerID=SellerID from FBAPrePlan where RecordID=@RecordID
--查7天，30销量--
DECLARE @StartTime Datetime
DECLARE @EndTime Datetime
DECLARE @Day7StartTime Datetime
SELECT @StartTime = CONVERT(DATE, DATEADD(DAY,-29,GETDATE()), 23),@EndTime = CONVERT(DATE, DATEADD(DAY,+1,GETDATE()), 23),@Day7StartTime = CONVERT(DATE, DATEADD(DAY,-6,GETDATE()), 23)

SELECT  o.SellerID,i.SellerSKU,i.ASIN,CONVERT(date,o.PurchaseDate,23) PurchaseDate,SUM(i.OrderedQuantity) OrderedQuantity INTO #PreAllOrder
FROM Amazon_OrderItems i WITH(NOLOCK)
INNER JOIN Amazon_Orders AS O WITH(NOLOCK) ON o.OrderID=i.OrderId 
WHERE 1 = 1 
AND o.OrderStatus <> 'Canceled'
AND o.PurchaseDate > @StartTime
AND o.PurchaseDate < @EndTime
and O.SellerID=@SellerID
GROUP BY o.SellerID,i.SellerSKU,i.ASIN,CONVERT(date,o.PurchaseDate,23)
	
SELECT SellerID,SellerSKU,SUM(A.OrderedQuantity) AS OrderedQuantity,
(SELECT CONVERT(DECIMAL(18, 2),CONVERT(DECIMAL(18, 2), SUM(B.OrderedQuantity)) / 7)FROM #PreAllOrder B WHERE B.PurchaseDate >= @Day7StartTime AND B.PurchaseDate <= @EndTime AND A.SellerID = B.SellerID  AND A.SellerSKU = B.SellerSKU ) AS avgSoldQty_7Days
,(SELECT CONVERT(DECIMAL(18, 2),CONVERT(DECIMAL(18, 2), SUM(B.OrderedQuantity)) / 30)FROM #PreAllOrder B WHERE A.SellerID = B.SellerID  AND A.SellerSKU = B.SellerSKU ) AS avgSoldQty_30Days
into #skuavgSoldQty FROM #PreAllOrder A
GROUP BY SellerID,SellerSKU
--查7天，30销量--

if exists(select * from tempdb..sysobjects where id=object_id('tempdb..#tmp'))
   drop table #tmp
select D.ProductCode ,R.StoreCode,  isNull(SUM(isNull(D.OrderAmount,0)-isNull(D.ReleaseAmount,0)),0) as OrderAmount into #tmp  from BizOrderDetail as D
inner join BizOrder as R on D.PRecordID=R.RecordID where R.IsValid='1' and isNull(D.OrderAmount,0)-isNull(D.ReleaseAmount,0)>0
and R.StoreCode=(select OutStoreID from FBAPrePlan where RecordID=@RecordID)
group by D.ProductCode ,R.StoreCode 
create index IX_TempTable  on #tmp(ProductCode)

select   a.RecordID,a.PRecordID,a.ASIN,a.ChangeQty,a.ConfirmQty,isnull(d.FnSKU,a.FnSKU) FnSKU,lsr.ProductCode,a.Qty,a.Remarks,a.SellerSku,c.SmallImageUrl,c.ItemName Title,c.id,case when ISNULL(CName,'')='' then EName else CName end ProductName,EName ProductCName,f.PackingQty,
isnull(d.afnFulfillableQuantity,0) afnFulfillableQuantity,
isnull(d.afnInboundReceivingQuantity,0) afnInboundReceivingQuantity,
isnull(d.afnInboundShippedQuantity,0) afnInboundShippedQuantity,
isnull(d.afnInboundWorkingQuantity,0) afnInboundWorkingQuantity,
isnull(e.Qty,0)-isnull(e.Unshipped,0) AvailableStock,
isnull(j.OrderAmount,0) OrderAmount,
isnull(e.Qty,0) localStockQty,
isnull(e.Unshipped,0) Unshipped,
e.KCapacity,sq.avgSoldQty_7Days,sq.avgSoldQty_30Days,
case isnull(bv.SimpleName,'') when '' then bv.Name else bv.SimpleName end VendorName,
f.ImageUrl1,lsr.qty RatioQty,f.GrossWeight,f.NetWeight,fg.bgColor,fg.FlagName
from FBAPrePlanDetail a
left join FBAPrePlan b on a.PRecordID=b.RecordID
left join ListingSkuRelational lsr on lsr.SellerID=b.SellerID and a.SellerSku=lsr.SKU and lsr.ItemIndex=1
left join Amazon_Listing c on a.SellerSku=c.SellerSKU COLLATE Chinese_PRC_CS_AS and b.SellerID=c.SellerID
left join Amazon_FBA_Inventory d on d.sellerID=b.SellerID and a.SellerSku COLLATE Chinese_PRC_CS_AS=d.sku
left join BizStore e on e.ProductCode=lsr.ProductCode and e.StoreID=b.OutStoreID
left join BizProductItem f on f.ProductCode=lsr.ProductCode
left join BizVendor bv on f.VendorID=bv.VendorID
left join #tmp j on j.ProductCode=lsr.ProductCode and j.StoreCode=b.OutStoreID
left join Flag fg on c.Flagged=fg.FlagCode
left join #skuavgSoldQty sq on sq.SellerID=b.SellerID and a.SellerSKU COLLATE Chinese_PRC_CI_AS =sq.SellerSKU
where a.PRecordID=@RecordID order by isnull(e.KCapacity,''),a.sort,lsr.ProductCode
DROP TABLE #PreAllOrder
DROP TABLE #skuavgSoldQty
";

            BaseBLL<object> baseBLL = new BaseBLL<object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);

            SugarParameter[] param = new SugarParameter[]
                {
                    new SugarParameter("@RecordID",RecordID)
                };
            // The same parameter array is reused for the second query below, because both need
            // only @RecordID.
            DataSet ds = baseBLL.GetDataSetAll(sqlallOrders, param);
            // Unlike the detail query, the mapping here has no ItemIndex filter, so each line
            // yields every product mapped to its SKU, with outbound-warehouse stock taken from the
            // plan's OutStoreID.
            string skusql = @"declare @StoreID char(32)
select @StoreID=OutStoreID from FBAPrePlan where RecordID=@RecordID
select n.StoreID,n.ProductCode,isnull(n.Qty,0)-isnull(n.Unshipped,0) AvailableStock,
isnull(n.Qty,0) localStockQty,isnull(n.Unshipped,0) Unshipped,b.SellerSku,C.Qty  from FBAPrePlanDetail b
left join FBAPrePlan a on a.RecordID=b.PRecordID
left join ListingSkuRelational c on c.SKU=b.SellerSku and c.SellerID=a.SellerID and c.Site='amazon'
left join (select * from BizStore m where m.StoreID=@StoreID) n on n.ProductCode=c.ProductCode and c.SellerID=a.SellerID
where a.RecordID=@RecordID";

            List<ShowFBAPrePlanDetail> ShowList = ds.Tables[0].ToDataList<ShowFBAPrePlanDetail>();
            List<FBAPrePlanChooseFBAProductCode> SKUProduct = baseBLL.GetDataSetAll(skusql, param).Tables[0].ToDataList<FBAPrePlanChooseFBAProductCode>();
            if (SKUProduct != null && SKUProduct.Count > 0)
            {
                foreach (var item in ShowList)
                {
                    // Same choice as in FBAPrePlanChooseFBAProduct: candidates are matched by SKU
                    // ignoring case and sorted by AvailableStock ascending. ProductCode becomes
                    // the one with the least stock, and every candidate is kept in
                    // ProductCodeData.
                    item.ProductCode = SKUProduct.Where(s => s.SellerSKU.ToLower() == item.SellerSKU.ToLower()).OrderBy(S => S.AvailableStock).First().ProductCode;
                    item.ProductCodeData = SKUProduct.Where(s => s.SellerSKU.ToLower() == item.SellerSKU.ToLower()).OrderBy(S => S.AvailableStock).ToList();
                }
            }
            return ShowList;
        }


        /// <summary>
        /// 删除计划明细
        /// </summary>
        /// <param name="RecordID"></param>
        /// <param name="PRecordID"></param>
        /// <returns></returns>
        public bool DelFBAPrePlanDetail(string RecordID, string PRecordID)
        {
            List<SugarParameter> param = new List<SugarParameter>();
            param.Add(new SugarParameter("RecordID", RecordID));
            param.Add(new SugarParameter("PRecordID", PRecordID));

            BaseBLL<Object> baseBLL = new BaseBLL<Object>(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), false);
            // Both IDs must match, so a line ID paired with another plan's ID deletes nothing. The
            // plan status is not checked here.
            string sql = "delete FBAPrePlanDetail where RecordID=@RecordID and PRecordID=@PRecordID";
            // Returns true only when at least one row was deleted.
            return baseBLL.ExecuteNonQuery(sql, param.ToArray()) > 0;
        }


        /// <summary>
        /// 删除计划
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public bool DeletePrePlan(List<string> ids)
        {
            // If any listed plan has a status other than 1, raiserror aborts the batch and nothing
            // is deleted. Otherwise, lines of the listed status-1 plans are removed first, then
            // their headers.
            string sql = @"
DECLARE @ErrorMessage NVARCHAR(4000)--错误消息
if(select count(*) from FBAPrePlan where RecordID in({0}) and Status<>1)>0
begin
SELECT @ErrorMessage ='只有【待仓库确认】的预发货计划才能删除，本次提交存在状态不为【待仓库确认】预发货计划';
raiserror(@ErrorMessage,16,1)
return
end else begin
delete FBAPrePlanDetail where exists(select 1 from FBAPrePlan pp where pp.RecordID in({0}) and FBAPrePlanDetail.PRecordID=pp.RecordID and pp.Status=1)
delete FBAPrePlan where RecordID in({0}) and Status=1
end
";
            List<SqlParameter> listParams = new List<SqlParameter>();
            List<string> values = new List<string>();
            for (int i = 0; i < ids.Count; i++)
            {
                values.Add("@ID" + i);
                listParams.Add(new SqlParameter("@ID" + i, ids[i]));
            }
            // Each ID becomes an @ID0..n parameter in all three IN lists. An empty ids list
            // becomes in(''), which matches nothing, so the call deletes nothing and returns true.
            sql = string.Format(sql, values.Count > 0 ? string.Join(",", values.ToArray()) : "''");

            try
            {
                UserDbHelperSQL.ExecuteSql(tokenResponse.DBconnstr.ToDBConneactionDESDecrype(), sql, listParams.ToArray());
                return true;
            }
            catch (Exception ex)
            {
                // Failures, including the status check's raiserror, are rethrown to the caller
                // rather than returned as false, unlike ObsoleteAndDelLockInventory.
                throw ex;
            }
        }

    }
}
