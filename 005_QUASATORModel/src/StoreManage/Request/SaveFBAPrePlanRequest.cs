/*
 * Save payloads for pre-plans. SaveFBAPrePlan adds an iscopy flag to the plan header, and
 * SaveFBAPrePlanDetail adds product-code data to one detail line. SaveFBAPrePlanDetailList groups
 * detail lines into edited, new, selected and source lists.
 */
using System.Collections.Generic;

namespace QUASATOR.Model.StoreManage.Request
{
    public class SaveFBAPrePlan : FBAPrePlan
    {
        /// <summary>
        /// 是否为复制
        /// </summary>
        public bool iscopy { get; set; }

    }

    public class SaveFBAPrePlanDetail: FBAPrePlanDetail
    {

        public List<Response.FBAPrePlanChooseFBAProductCode> ProductCodeData { get; set;}
    }

    public class SaveFBAPrePlanDetailList
    {
        public List<FBAPrePlanDetail> editChangeRows { get; set; }
        public List<FBAPrePlanDetail> newRows { get; set; }
        public List<FBAPrePlanDetail> selectedRows { get; set; }
        public List<FBAPrePlanDetail> sourceRows { get; set; }
    }
}
