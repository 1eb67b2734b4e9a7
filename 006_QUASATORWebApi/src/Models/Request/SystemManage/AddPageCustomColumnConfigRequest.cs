using QUASATOR.Model.Enum;
using QUASATOR.WebApi.Models.Request;
using System.ComponentModel.DataAnnotations;

namespace QUASATOR.WebApi.Models.Request.SystemManage
{
    /// <summary>
    /// 添加页面自定义列配置请求
    /// </summary>
    public class AddPageCustomColumnConfigRequest : BaseRequest
    {
        /// <summary>
        /// 页面ID
        /// </summary>
        [Required(ErrorMessage = "PageID不能为空!")]
        public string PageID { get; set; }

        /// <summary>
        /// 操作类型:add-新增/edit-修改/delete-删除/query-查询/page-分页查询
        /// </summary>
        public BaseOperateTypeEnum OperateType { get; set; }
        /// <summary>
        /// 表字段名json数组
        /// </summary>
        public string ColumnJson { get; set; }
    }
}
