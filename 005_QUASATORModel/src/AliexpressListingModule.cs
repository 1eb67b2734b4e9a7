/*
 * Maps one product-detail description module of a seller onto the Aliexpress_Listing_Module table
 * through SqlSugar attributes. The row holds the module's identity and type, its status, its
 * content as JSON text, and a second JSON column for the most recently updated content, along with
 * create, modify and last-update times.
 */
using SqlSugar;
using System;

namespace QUASATOR.Model
{
    /// <summary>
    /// ModuleID is stored as a string, so the unsigned 64-bit value named in its comment is kept as
    /// digits and never squeezed into a signed numeric type; it may be null for the default module,
    /// so it cannot serve as the key, and ID plays that role. Type, ModuleStatus and Status are
    /// strings holding codes, so comparisons must use text such as "1" or "normal", not numbers.
    /// ModuleContents and LastModuleContents are plain strings to SqlSugar: any JSON parsing or
    /// validation happens outside this class.
    /// </summary>
    [SugarTable("Aliexpress_Listing_Module")]
    public class AliexpressListingModule
    {
        /// <summary>
        /// 编号
        /// </summary>
        [SugarColumn(IsPrimaryKey = true, IsIdentity = true, ColumnName = "ID")]
        public int ID { get; set; }
        /// <summary>
        /// 卖家ID
        /// </summary>
        [SugarColumn(ColumnName = "SellerID")]
        public string SellerID { get; set; }
        /// <summary>
        /// 产品详情描述模块ID，如果是默认模块返回null，模块ID数据类型unsigned long
        /// </summary>
        [SugarColumn(ColumnName = "ModuleID")]
        public string ModuleID { get; set; }
        /// <summary>
        /// 创建时间
        /// </summary>
        [SugarColumn(ColumnName = "GmtCreate")]
        public DateTime? GmtCreate { get; set; }
        /// <summary>
        /// 更新时间
        /// </summary>
        [SugarColumn(ColumnName = "GmtModified")]
        public DateTime? GmtModified { get; set; }
        /// <summary>
        /// 产品详情描述模块名称，如果是默认模块返回null
        /// </summary>
        [SugarColumn(ColumnName = "Name")]
        public string Name { get; set; }
        /// <summary>
        /// 产品详情描述模块类型(0表示图片,1 表示img，2表示video，3表示text,4表示tbody)
        /// </summary>
        [SugarColumn(ColumnName = "Type")]
        public string Type { get; set; }
        /// <summary>
        /// 模块状态，normal:有效，delete：已删除
        /// </summary>
        [SugarColumn(ColumnName = "ModuleStatus")]
        public string ModuleStatus { get; set; }
        /// <summary>
        /// 模块内容,json字符串的格式
        /// </summary>
        [SugarColumn(ColumnName = "ModuleContents")]
        public string ModuleContents { get; set; }
        /// <summary>
        /// 阿里账号
        /// </summary>
        [SugarColumn(ColumnName = "AliMemberId")]
        public string AliMemberId { get; set; }
        /// <summary>
        /// 展示内容
        /// </summary>
        [SugarColumn(ColumnName = "DisplayContent")]
        public string DisplayContent { get; set; }
        /// <summary>
        /// 当前状态（1成功 2失败3审核中）
        /// </summary>
        [SugarColumn(ColumnName = "Status")]
        public string Status { get; set; }
        /// <summary>
        /// 最后更新时间
        /// </summary>
        [SugarColumn(ColumnName = "LastUpdateTime")]
        public DateTime? LastUpdateTime { get; set; }
        /// <summary>
        /// 最后更新的内容（json文本）
        /// </summary>
        [SugarColumn(ColumnName = "LastModuleContents")]
        public string LastModuleContents { get; set; }

    }
}
