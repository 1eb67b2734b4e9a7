using System;
using SqlSugar;

namespace QUASATOR.Model.StoreManage.Response
{
    /// <summary>
    /// Label layout template; the IsPrint flags are ints where 0 means no and 1 means yes, as their
    /// summaries state.
    /// </summary>
    public class LocalProductLabelSet
    {
        public string RecordID { get; set; }

        public string LableName { get; set; }

        public decimal PageWidth { get; set; }

        public decimal PageHeight { get; set; }

        public decimal ObjectWidth { get; set; }

        /// <summary>
        /// Page and object sizes are decimals in the unit the label printer layout uses.
        /// </summary>
        public decimal ObjectHeight { get; set; }

        /// <summary>
        /// 是否打印条码（0-否，1-是）
        /// </summary>
        public int IsPrintBarcode { get; set; }

        /// <summary>
        /// 是否打印SKU（0-否，1-是）
        /// </summary>
        public int IsPrintSKU { get; set; }

        /// <summary>
        /// 是否打印商品名称(英文)（0-否，1-是）
        /// </summary>
        public int IsPrintProductName { get; set; }

        /// <summary>
        /// 是否打印商品名称(中文)（0-否，1-是）
        /// </summary>
        public int IsPrintCNProductName { get; set; }

        /// <summary>
        /// 是否打印产品K值（0-否，1-是）
        /// </summary>
        public int IsPrintKCapacity { get; set; }

        /// <summary>
        /// 添加人
        /// </summary>
        public string InputUserID { get; set; }

        /// <summary>
        /// 添加时间
        /// </summary>
        public DateTime InputDate { get; set; }

        /// <summary>
        /// 更新人
        /// </summary>
        public string UpdateUserID { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        public DateTime? UpdateDate { get; set; }



        /// <summary>
        /// 条码宽度
        /// </summary>
        public decimal? BarcodeWidth { get; set; }

        /// <summary>
        /// 条码高度
        /// </summary>
        public decimal? BarcodeHeight { get; set; }

        /// <summary>
        /// 产品名称（英文）高度
        /// </summary>
        public decimal? ProductNameHeight { get; set; }

        /// <summary>
        /// 产品名称（中文）高度
        /// </summary>
        public decimal? CNProductNameHeight { get; set; }

        /// <summary>
        /// 标签类型
        /// </summary>
        public string LabelType { get; set; }

        /// <summary>
        /// 是否默认
        /// </summary>
        public int isDefault { get; set; }

        /// <summary>
        /// 字体大小
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// 字体宽度
        /// </summary>
        public double FontHeight { get; set; }


    }


    /// <summary>
    /// One product to print; Qty is how many copies of its label to print.
    /// </summary>
    public class BatchPrintModel
    {
        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public string CNProductName { get; set; }

        public string KCapacity { get; set; }

        public int Qty { get; set; }

    }

}
