using System;

namespace QUASATOR.Model.StoreManage
{
    /// <summary>
    /// Options that control which fields appear on fulfilment-centre labels.
    /// </summary>
    public class FBALabelPrintSetting
    {
        public int ID { set; get; }
        /// <summary>
        /// 是否打印生产厂家
        /// </summary>
        public Boolean IsPrintMadeBy { set; get; }
        /// <summary>
        /// 生产厂家
        /// </summary>
        public string MadeByName { set; get; }
        /// <summary>
        /// 是否打印店铺名
        /// </summary>
        public Boolean IsPrintStoreName { set; get; }
        /// <summary>
        /// 是否打印商品名，默认打印
        /// </summary>
        public Boolean IsPrintTitle { set; get; }
        /// <summary>
        /// 是否打印货件编号
        /// </summary>
        public Boolean IsPrintShipmentID { set; get; }
        /// <summary>
        /// 是否打印SKU或产品编码
        /// </summary>
        public Boolean IsPrintSKUOrProductCode { set; get; }
        /// <summary>
        /// 打印名字类型
        /// </summary>
        public string PrintNameType { set; get; }


    }
}
