/*
 * Request shapes for saving a combo product: SaveComboProduct adds nothing to BizComboProduct, and
 * SaveComboProductDetail carries added detail rows plus sourceRows.
 */
using System.Collections.Generic;

// 必须加载以下命名空间

namespace QUASATOR.Model.BaseData.Request
{
    /// <summary>
    /// 产品档案信息
    /// </summary>
    public class SaveComboProduct: BizComboProduct
    {
        
    }
    public class SaveComboProductDetail
    {
        /// <summary>
        /// 新增的
        /// </summary>
        public List<BizComboProductDetail> newRows { get; set; }
        public List<BizComboProductDetail> sourceRows { get; set; }
    }
}
