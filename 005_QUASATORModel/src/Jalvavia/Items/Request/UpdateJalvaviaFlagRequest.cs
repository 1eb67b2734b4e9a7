using System.Collections.Generic;
using QUASATOR.Model.SqlSugarEntity;

namespace QUASATOR.Model.Jalvavia.Items.Request
{
    /// <summary>
    ///     更新沃尔玛的促销flag对象
    /// </summary>
    public class UpdateJalvaviaFlagRequest
    {
        /// <summary>
        ///     需要更新的数据
        /// </summary>
        public List<JalvaviaFlag> Flags { get; set; }
    }
}
