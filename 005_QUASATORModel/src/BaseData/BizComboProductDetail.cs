/*
 * Holds one line of a combo product as a plain data object with seven fields, each exposed through
 * a property that stores and returns the value unchanged.
 */
namespace QUASATOR.Model.BaseData
{
    /// <summary>
    /// 实体类BizComboProductDetail 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class BizComboProductDetail
    {
        #region Model
        private string _recordid;
        /// <summary>
        /// Kept alongside RecordID and PRecordID as a plain string; this class does not relate the
        /// three values to each other.
        /// </summary>
        private string _crecordid;
        private string _precordid;
        private string _productcode;
        private string _cname;
        private string _specs;
        /// <summary>
        /// A non-nullable decimal, so an unset amount reads as 0; because it is decimal rather than
        /// int, it can hold fractional amounts.
        /// </summary>
        private decimal _productamount;
        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        public string CRecordID
        {
            set { _crecordid = value; }
            get { return _crecordid; }
        }
        public string PRecordID
        {
            set { _precordid = value; }
            get { return _precordid; }
        }
        public string ProductCode
        {
            set { _productcode = value; }
            get { return _productcode; }
        }
        public string CName
        {
            set { _cname = value; }
            get { return _cname; }
        }
        public string Specs
        {
            set { _specs = value; }
            get { return _specs; }
        }
        public decimal ProductAmount
        {
            set { _productamount = value; }
            get { return _productamount; }
        }
        #endregion Model

    }
}
