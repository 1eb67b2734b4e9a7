using System.Collections.Generic;

namespace QUASATOR.Model.CommonUtils
{
    /// <summary>
    /// 树形控件（列表样式的）
    /// </summary>
    public class SelectTreeDto
    {
        /// <summary>
        /// ID
        /// </summary>
        public string NodeId { get; set; }
        /// <summary>
        /// 名称
        /// </summary>
        public string NodeName { get; set; }
        /// <summary>
        /// 父ID
        /// </summary>
        public string ParentNodeId { get; set; }
        /// <summary>
        /// 子ID集合
        /// </summary>
        public List<string> ChildNodeIdList { get; set; }
        /// <summary>
        /// 子类对象
        /// </summary>
        public List<SelectTreeDto> ChildNodes { get; set; }
        /// <summary>
        /// 是否选中
        /// </summary>
        public bool IsCheck { get; set; }
    }
}
