using System.Collections.Generic;

namespace QUASATOR.Model.AmazonPPC.APIEntity.Response
{
    /// <summary>
    /// Reply to an SB targeting update. Successes and failures come back in separate lists.
    /// </summary>
    public class SBUpdateTargetingClauseRespone
    {
        /// <summary>
        /// 投放修改成功集合
        /// </summary>
        public List<SBupdateTargetSuccessResults> updateTargetSuccessResults { get; set; }
        /// <summary>
        /// 投放修改失败集合
        /// </summary>
        public List<SBupdateTargetErrorResults> updateTargetErrorResults { get; set; }
    }
    /// <summary>
    /// 投放修改成功集合
    /// </summary>
    public class SBupdateTargetSuccessResults
    {
        /// <summary>
        /// 投放ID
        /// </summary>
        public long targetId { get; set; }
        /// <summary>
        /// 修改引用顺序
        /// </summary>
        public decimal targetRequestIndex { get; set; }
    }
    /// <summary>
    /// 投放修改失败集合
    /// </summary>
    public class SBupdateTargetErrorResults
    {
        /// <summary>
        /// 错误码
        /// </summary>
        public string code { get; set; }
        /// <summary>
        /// 错误详细信息
        /// </summary>
        public string details { get; set; }
        /// <summary>
        /// 投放ID
        /// </summary>
        public long targetId { get; set; }
        /// <summary>
        /// 修改引用顺序
        /// </summary>
        public decimal targetRequestIndex { get; set; }
    }
}
