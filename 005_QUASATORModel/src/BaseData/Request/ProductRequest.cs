using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;

namespace QUASATOR.Model.BaseData.Request
{
    /// <summary>
    /// 查询商品类型列表请求实体模型
    /// </summary>
    public class QueryListRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 类型代码
        /// </summary>
        public string TypeCode { set; get; }

        /// <summary>
        /// 用户邮箱账号
        /// </summary>
        public string UserCode { set; get; }

        /// <summary>
        /// 中文名
        /// </summary>
        public string CName { set; get; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { set; get; }

        /// <summary>
        /// 搜索内容
        /// </summary>
        public string SearchContent { set; get; }

        /// <summary>
        /// 搜索类型
        /// </summary>
        public string SearchType { set; get; }
    }

    /// <summary>
    /// 查询商品列表
    /// </summary>
    public class QueryProductListRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 商品料号搜索内容
        /// </summary>
        public string ProductCodeSearchContent { set; get; }

        /// <summary>
        /// 商品料号搜索类型
        /// </summary>
        public string ProductCodeSearchType { set; get; }

        /// <summary>
        /// 商品料号
        /// </summary>
        public string ProductCode { set; get; }

        /// <summary>
        /// 商品完整精确料号
        /// </summary>
        public string ProductCodeExact { set; get; }

        /// <summary>
        /// 供应商授权代码
        /// </summary>
        public string VendorID { set; get; }

        /// <summary>
        /// 搜索内容
        /// </summary>
        public string SearchContent { set; get; }

        /// <summary>
        /// 搜索类型
        /// </summary>
        public string SearchType { set; get; }

        /// <summary>
        /// 中文品名
        /// </summary>
        public string ProductCName { set; get; }

        /// <summary>
        /// 英文品名
        /// </summary>
        public string ProductEName { set; get; }

        /// <summary>
        /// 供应商SKU编码
        /// </summary>
        public string VendorSKU { set; get; }

        /// <summary>
        /// 规格
        /// </summary>
        public string Specs { set; get; }

        /// <summary>
        /// 父商品料号
        /// </summary>
        public string ParentProductCode { set; get; }

        /// <summary>
        /// 内部SKU
        /// </summary>
        public string WarehouseSKU { set; get; }

        /// <summary>
        /// 1688求购备注
        /// </summary>
        public string Message1688 { set; get; }

        /// <summary>
        /// 商品状态
        /// </summary>
        public string Status { set; get; }

        /// <summary>
        /// ABC等级
        /// </summary>
        public string ABCCode { set; get; }

        /// <summary>
        /// 建档日期起
        /// </summary>
        public string InputDateFrom { set; get; }

        /// <summary>
        /// 建档日期止
        /// </summary>
        public string InputDateTo { set; get; }

        /// <summary>
        /// 店铺
        /// </summary>
        public string StoreID { set; get; }

        /// <summary>
        /// 开发专员
        /// </summary>
        public string Developer { set; get; }

        /// <summary>
        /// 建档人
        /// </summary>
        public string InputUser { set; get; }

        /// <summary>
        /// 是否组合商品
        /// </summary>
        public string IsCombo { set; get; }

        /// <summary>
        /// This filter takes several ingredient values at once, where most other filters here take
        /// a single string.
        /// </summary>
        public List<string> Ingredients { set; get; }

        /// <summary>
        /// 是否显示混合模式
        /// </summary>
        public bool isShowOldMode { set; get; }

        /// <summary>
        /// This is the list of column names the caller wants on the page. It may be null when no
        /// list is sent.
        /// </summary>
        public List<string> PageColumnList { set; get; }

        /// <summary>
        /// This is a single product type filter, and ProductTypeCodeList on the next line allows
        /// several. The two are separate properties, so a caller may set either one or both.
        /// </summary>
        public string ProductTypeCode { set; get; }

        /// <summary>
        /// This holds several product type codes for one query. It may be null or empty.
        /// </summary>
        public List<string> ProductTypeCodeList { set; get; }

        /// <summary>
        /// 选中项主键
        /// </summary>
        public List<string> SelectedRowKeys { set; get; }

        /// <summary>
        /// These are the export column values chosen by the user. They are separate from
        /// SelectedRowKeys, which picks rows, not columns.
        /// </summary>
        public List<string> ExportSelectedItemValueList { set; get; }
    }

    /// <summary>
    /// 查询变更日志
    /// </summary>
    public class QueryModifyLogRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 商品RecordID
        /// </summary>
        public string ProductRecordID { get; set; }
        /// <summary>
        /// 字段名
        /// </summary>
        public string Field { get; set; }
        /// <summary>
        /// 操作日期起始
        /// </summary>
        public string OperateDateFrom { get; set; }
        /// <summary>
        /// 操作日期截止
        /// </summary>
        public string OperateDateTo { get; set; }
    }

    /// <summary>
    /// 查询商品成本变更日志
    /// </summary>
    public class QueryCostModifyLogRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 商品代号
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 修改日期起始
        /// </summary>
        public string ModifyDateFrom { get; set; }
        /// <summary>
        /// 修改日期截止
        /// </summary>
        public string ModifyDateTo { get; set; }
    }

    /// <summary>
    /// 查询商品采购记录
    /// </summary>
    public class QueryPurchaseLogRequest : PageBaseModelRequest
    {
        /// <summary>
        /// 商品代号
        /// </summary>
        public string ProductCode { get; set; }
        /// <summary>
        /// 输入日期起始
        /// </summary>
        public string InputDateFrom { get; set; }
        /// <summary>
        /// 输入日期截止
        /// </summary>
        public string InputDateTo { get; set; }
        /// <summary>
        /// PO编号
        /// </summary>
        public string PONumber { get; set; }
    }
}
