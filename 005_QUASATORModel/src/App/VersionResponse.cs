// 必须加载以下命名空间
namespace QUASATOR.Model.App
{
    /// <summary>
    /// 系统升级
    /// </summary>
    public class VersionResponse
    {
        /// <summary>
        /// 是否升级
        /// </summary>
        public bool IsUpgrade { get; set; }

        /// <summary>
        /// 升级方式
        /// </summary>
        public int UpgradeMode { get; set; }

        /// <summary>
        /// 当前版本号
        /// </summary>
        public string VersionNumber { get; set; }

        /// <summary>
        /// 最小前版本号
        /// </summary>
        public string MinVersionNumber { get; set; }

        /// <summary>
        /// 更新内容
        /// </summary>
        public string UpgradeContent { get; set; }
        /// <summary>
        /// 安装包类型
        /// </summary>
        public string PackageType { get; set; }
        /// <summary>
        /// 下载地址
        /// </summary>
        public string DownLoadUrl { get; set; }

        //IsUpgrade 是否升级
        //UpgradeMode 升级方式
        //VersionNumber 当前版本号
        //MinVersionNumber 最小前版本号
        //UpgradeContent 更新内容
        //PackageType 安装包类型
        //DownLoadUrl 下载地址

        // UpgradeMode 升级方式（ 0手动升级 1自动升级  2强制升级） 
    }
}
