using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// 亚马逊(海外仓)运输计划表
    /// </summary>
    [SugarTable("FBAPrePlan")]
    public class FBAPrePlan
    {
        /// <summary>
        /// 主键编号
        /// </summary>
        [SugarColumn(ColumnName = "RecordID", IsPrimaryKey = true)]
        public string RecordID { get; set; }
        /// <summary>
        /// 亚马逊传入的Shipment ID
        /// </summary>
        [SugarColumn(ColumnName = "PlanID")]
        public string PlanID { get; set; }
        /// <summary>
        /// 运输计划名称（一个名称过长时，可以把该出货计划拆分成多个Plan）
        /// </summary>
        [SugarColumn(ColumnName = "PlanName")]
        public string PlanName { get; set; }
        /// <summary>
        /// Amazon账户ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 出库单编号
        /// </summary>
        [SugarColumn(ColumnName = "OutStoreID")]
        public string OutStoreID { get; set; }
        /// <summary>
        /// 添加时间
        /// </summary>
        [SugarColumn(ColumnName = "InputDate")]
        public DateTime? InputDate { get; set; }
        /// <summary>
        /// 添加人
        /// </summary>
        [SugarColumn(ColumnName = "InputUserID")]
        public string InputUserID { get; set; }
        /// <summary>
        /// 最后修改人
        /// </summary>
        [SugarColumn(ColumnName = "LastUserID")]
        public string LastUserID { get; set; }
        /// <summary>
        /// 最后修改时间
        /// </summary>
        [SugarColumn(ColumnName = "LastDate")]
        public DateTime? LastDate { get; set; }
        /// <summary>
        /// 最后确认时间
        /// </summary>
        [SugarColumn(ColumnName = "LastConfirmDate")]
        public DateTime? LastConfirmDate { get; set; }
        /// <summary>
        /// 最后确认人（不允许跨越批次组合为一个运输计划）
        /// </summary>
        [SugarColumn(ColumnName = "LastConfirmUserID")]
        public string LastConfirmUserID { get; set; }
        /// <summary>
        /// 最后审批时间
        /// </summary>
        [SugarColumn(ColumnName = "LastApproveDate")]
        public DateTime? LastApproveDate { get; set; }
        /// <summary>
        /// 最后审批人
        /// </summary>
        [SugarColumn(ColumnName = "LastApproveUserID")]
        public string LastApproveUserID { get; set; }
        /// <summary>
        /// 状态：0待确认、1待审批、2审批通过出运
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public int? Status { get; set; }
        /// <summary>
        /// 备注
        /// </summary>
        [SugarColumn(ColumnName = "Remark")]
        public string Remark { get; set; }
        /// <summary>
        /// 核对状态。0=未核对，1=核对通过
        /// </summary>
        [SugarColumn(ColumnName = "CheckStatus")]
        public int? CheckStatus { get; set; }
        /// <summary>
        /// 预计发货时间
        /// </summary>
        [SugarColumn(ColumnName = "ShippedTime")]
        public DateTime? ShippedTime { get; set; }
        /// <summary>
        /// 配货方式：DEFALULT、ASIN_AND_SKU、SKU_AND_QTY、NODISPLAY
        /// </summary>
        [SugarColumn(ColumnName = "ShippingMode")]
        public string ShippingMode { get; set; }
        /// <summary>
        /// 海外仓库攻业务计划备注
        /// </summary>
        [SugarColumn(ColumnName = "SchedulRemark")]
        public string SchedulRemark { get; set; }
        /// <summary>
        /// 本次计划是否生成过物流，1已生成，2生成结果被删除，之后允许重生成。
        /// </summary>
        [SugarColumn(ColumnName = "Change")]
        public string Change { get; set; }
        /// <summary>
        /// 打印备配单人ID
        /// </summary>
        [SugarColumn(ColumnName = "PrintPickingUserID")]
        public string PrintPickingUserID { get; set; }
        /// <summary>
        /// 打印备配单时间
        /// </summary>
        [SugarColumn(ColumnName = "PrintPickingDate")]
        public DateTime? PrintPickingDate { get; set; }
        /// <summary>
        /// 仓库PE专用，确认已到分仓
        /// </summary>
        [SugarColumn(ColumnName = "InStoreID")]
        public string InStoreID { get; set; }
    }
}
