/*
 * Holds cost figures for one product code over a reporting period as a serializable data object,
 * with each property storing and returning its backing field unchanged. The three cost amounts and
 * both period dates are nullable, so null marks a value that was not supplied, which stays
 * distinct from zero.
 */
using System;

namespace QUASATOR.Model.BaseData
{
    /// <summary>
    /// 实体类ProductItemCost 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class BizProductItemCost
    {
        #region Model
        /// <summary>
        /// A non-nullable int, so a new object reads 0 until an Id is assigned.
        /// </summary>
        private int _id;
        private string _productcode;
        private decimal? _buyprice;
        private decimal? _purchasepricermb;
        private decimal? _othercost;
        /// <summary>
        /// No check keeps the start date before the end date, and either date may be null on its
        /// own.
        /// </summary>
        private DateTime? _reportstartdate;
        private DateTime? _reportenddate;
        /// <summary>
        /// Initialised to DateTime.Now when the object is constructed, so a new object carries its
        /// local creation time unless the setter replaces it, with null or any other value.
        /// </summary>
        private DateTime? _inputdatetime = DateTime.Now;
        /// <summary>
        /// 自增ID
        /// </summary>
        public int Id
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// 产品编号
        /// </summary>
        public string ProductCode
        {
            set { _productcode = value; }
            get { return _productcode; }
        }
        /// <summary>
        /// 备货成本
        /// </summary>
        public decimal? BuyPrice
        {
            set { _buyprice = value; }
            get { return _buyprice; }
        }
        /// <summary>
        /// 采购价人民币
        /// </summary>
        public decimal? PurchasePriceRMB
        {
            set { _purchasepricermb = value; }
            get { return _purchasepricermb; }
        }
        /// <summary>
        /// 其他成本
        /// </summary>
        public decimal? OtherCost
        {
            set { _othercost = value; }
            get { return _othercost; }
        }
        /// <summary>
        /// 开始时间
        /// </summary>
        public DateTime? ReportStartDate
        {
            set { _reportstartdate = value; }
            get { return _reportstartdate; }
        }
        /// <summary>
        /// 结束时间
        /// </summary>
        public DateTime? ReportEndDate
        {
            set { _reportenddate = value; }
            get { return _reportenddate; }
        }
        /// <summary>
        /// 录入时间
        /// </summary>
        public DateTime? InputDateTime
        {
            set { _inputdatetime = value; }
            get { return _inputdatetime; }
        }
        #endregion Model
    }
}
