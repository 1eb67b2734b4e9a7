using System.Collections.Generic;
using System.Data;
using System.Web;

namespace QUASATOR.Model.CommonUtils
{
    /// <summary>
    /// 导出execl
    /// </summary>
    public class ExportExcelInputDto
    {
        /// <summary>
        /// 需要导出的数据
        /// </summary>
        public Dictionary<string, DataTable> ExportData { get; set; }

        /// <summary>
        /// excel文件的绝对路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FullFilePath { get; set; }
        /// <summary>
        /// excel的文件名
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// response(不为空则需要下载)
        /// </summary>
        public HttpResponseBase Response { get; set; }

        /// <summary>
        /// 是否office2007版本及以上版本
        /// </summary>
        public bool IsExcel2007 { get; set; }

        /// <summary>
        /// 导出规则 List<ExportRuleDto>
        /// </summary>
        public List<ExportRuleDto> ExportRuleList { get; set; }

        /// <summary>
        /// 需要进行key/value转的列
        /// </summary>
        public List<string> NeedTransColumnList { get; set; }

        /// <summary>
        /// key/value转的数据
        /// </summary>
        public List<DataValueDto> TransDataList { get; set; }

        /// <summary>
        /// 是否需要英文转小写
        /// </summary>
        public bool IsNeedToLower { get; set; }


        /// <summary>
        /// 是否显示离职员工名字
        /// true显示 false不显示
        /// </summary>
        public bool IsShowResignedEmployeeName { get; set; }
    }
}
