/*
 * Carries a label-print request: the page it comes from, the seller, printer and template choices,
 * the platform, and a list of row IDs, each paired with a label count. FBAInventoryPrintButton
 * describes a print button's defaults, and FBAFNSKULabelTemplate describes a stored label template
 * record.
 */
using QUASATOR.Model.Enum.App;
using System.Collections.Generic;

namespace QUASATOR.Models.StoreManage.Request
{
    public class FBAPrintLabelRequest
    {
        /// <summary>
        /// 1：列表  2：编辑
        /// </summary>
        public string PageType { get; set; }

        public string SellerID { get; set; }
        public PrintType PrintType { get; set; }
        public TemplateType TemplateType { get; set; }
        public OperPlatformTypeEnum platformType { get; set; }
        /// <summary>
        /// Each entry carries its own PrintCount, so one request can ask for a different number of
        /// labels per row.
        /// </summary>
        public List<FBAPrintLabelCount> list_FBAPrintLabelCount { get; set; }
    }

    public class FBAPrintLabelCount
    {
        /// <summary>
        /// FBA型号库龄表ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// 产品标签打印数量
        /// </summary>
        public int PrintCount { get; set; }
    }

    /// <summary>
    /// PrintCount here is a string while FBAPrintLabelCount.PrintCount is an int, so a button's
    /// default count has to be parsed before it fills a request.
    /// </summary>
    public class FBAInventoryPrintButton
    {
        /// <summary>
        /// 按钮名称
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 打印弹窗类型
        /// </summary>
        public string PageType { get; set; }

        /// <summary>
        /// 点击默认数量
        /// </summary>
        public string PrintCount { get; set; }

        /// <summary>
        /// 打印机类型
        /// </summary>
        public PrintType PrintType { get; set; }

        /// <summary>
        /// 产品标签打印默认模板
        /// </summary>
        public TemplateType TemplateType { get; set; }
    }

    /// <summary>
    /// None of these template fields has a SqlSugar attribute, and IsValid is a bool here where the
    /// table classes use strings.
    /// </summary>
    public class FBAFNSKULabelTemplate
    {
        public string RecordID { get; set; }

        public string Name { get; set; }

        public int DateType { get; set; }

        public int CheckStatus { get; set; }

        public int Status { get; set; }

        public string ContentData { get; set; }

        public string InputUserID { get; set; }

        public System.DateTime InputDateTime { get; set; }

        public bool IsValid { get; set; }
    }

}
