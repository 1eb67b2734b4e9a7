/*
 * Models a pre-plan as a SqlSugar-mapped FBAPrePlan header with FBAPrePlanDetail lines, each
 * mapped to its table by property name. ShippedTimeStr, StatusName and Details are ignored by
 * SqlSugar. The header's Details list therefore has to be loaded and saved apart from the header
 * row. StatusName turns the numeric Status into a display label.
 */
using SqlSugar;
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage
{
    [SugarTable("FBAPrePlan")]
    public class FBAPrePlan
    {
        public string RecordID { get; set; }
        public string PlanID { get; set; }
        public string PlanName { get; set; }
        public DateTime? ShippedTime { get; set; }
        public string SellerID { get; set; }
        public string OutStoreID { get; set; }
        public DateTime? InputDate { get; set; }
        public string InputUserID { get; set; }
        public string LastUserID { get; set; }
        public DateTime? LastDate { get; set; }
        public DateTime? LastConfirmDate { get; set; }
        public string LastConfirmUserID { get; set; }
        public DateTime? LastApproveDate { get; set; }
        public string LastApproveUserID { get; set; }
        public int? Status { get; set; }
        public string Remark { get; set; }

        public int? CheckStatus { get; set; }
        /// <summary>
        /// 配送方式
        /// </summary>
        public string ShippingMode { get; set; }
        /// <summary>
        /// 船排备注
        /// </summary>
        public string SchedulRemark { set; get; }
        /// <summary>
        /// 采购计划更改内容
        /// </summary>
        public string Change { get; set; }
        /// <summary>
        /// 配货打印人
        /// </summary>
        public string PrintPickingUserID { get; set; }
        /// <summary>
        /// 配货打印时间
        /// </summary>
        public DateTime? PrintPickingDate { get; set; }
        public string InStoreID { set; get; }

        [SqlSugar.SugarColumn(IsIgnore = true)]
        public string ShippedTimeStr { get; set; }

        [SqlSugar.SugarColumn(IsIgnore = true)]
        public string StatusName
        {
            // Maps Status 1 to 5 to fixed labels: awaiting warehouse confirmation, warehouse
            // confirmed, pending review, reviewed, and shipment created. Any other value returns
            // the "other" label. That includes null, because comparing a null int? with a number
            // is false. For example, Status 4 gives '已审核' and a null Status gives '其它'.
            get
            {
                 if (Status == 1)
                {
                    return "待仓库确认";
                }
                else if (Status == 2)
                {
                    return "仓库已确认";
                }
                else if (Status == 3)
                {
                    return "待审核";
                }
                else if (Status == 4)
                {
                    return "已审核";
                }
                else if (Status == 5)
                {
                    return "已创建货件";
                }
                else
                {
                    return "其它";
                }
            }
        }

        /// <summary>
        /// Ignored by SqlSugar, so inserting or querying the header neither writes nor fills these
        /// lines.
        /// </summary>
        [SqlSugar.SugarColumn(IsIgnore = true)]
        public List<FBAPrePlanDetail> Details { get; set; }
    }

    [SugarTable("FBAPrePlanDetail")]
    public class FBAPrePlanDetail
    {
        public string RecordID { get; set; }
        public string PRecordID { get; set; }
        public string SellerSKU { get; set; }
        public string ASIN { get; set; }
        public string FNSKU { get; set; }
        public string ProductCode { get; set; }
        public int Qty { get; set; }
        /// <summary>
        /// ConfirmQty and ChangeQty are nullable, so a line where they were never set reads null
        /// rather than 0, while Qty always holds a number.
        /// </summary>
        public int? ConfirmQty { get; set; } 
        public int? ChangeQty { set; get; }
        /// <summary>
        /// 操作情况
        /// </summary>
        public string Remarks { set; get; }
        public int Sort { get; set; }
    }
}
