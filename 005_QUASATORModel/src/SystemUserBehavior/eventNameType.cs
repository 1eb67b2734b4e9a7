/*
 * Kinds of user action: search, file download and upload, add, update, delete and manual refresh.
 */
namespace QUASATOR.Model.SystemUserBehavior
{
    using System.ComponentModel;

    public enum eventNameType
    {
        /// <summary>
        /// None is value 0, so an unset field of this type holds it.
        /// </summary>
        [Description("空")]
        None,

        [Description("查询")]
        Search,

        [Description("下载文件")]
        DownLoad,

        [Description("上传文件")]
        Upload,

        [Description("新增")]
        Add,

        [Description("修改")]
        Update,

        [Description("删除")]
        Delete,

        [Description("手动刷新")]
        ManualRefresh,
    }
}
