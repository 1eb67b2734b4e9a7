/*
 * Holds one combo product record as a plain data object: nineteen private fields, each read and
 * written through a matching public property that stores and returns the value unchanged. No
 * setter validates, trims or converts its input, so nulls, empty strings and out-of-range values
 * pass straight through, and every field keeps its type default until it is set.
 */
using System;

namespace QUASATOR.Model.BaseData
{
    /// <summary>
    /// 实体类BizComboProduct 。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class BizComboProduct
    {
        #region Model
        private string _recordid;
        /// <summary>
        /// Read and written as an opaque string; nothing in this class checks that it refers to
        /// another record.
        /// </summary>
        private string _precordid;
        private string _unitname;
        private string _unitcode;
        /// <summary>
        /// A non-nullable decimal, so an unset price reads as 0, and this object alone cannot tell
        /// a missing price from a zero one.
        /// </summary>
        private decimal _sellprice;
        private string _imagedata;
        private string _productcode;
        private string _cname;
        private string _ename;
        private string _imageurl1;
        private string _color;
        private string _specs;
        private string _cnamechilds;
        private string _inputuserid;
        /// <summary>
        /// Nullable, unlike SellPrice, so a record with no input time holds null rather than
        /// DateTime.MinValue; the update time below works the same way.
        /// </summary>
        private DateTime? _inputdate;
        private string _updateuserid;
        private DateTime? _updatedate;
        private string _remark;
        /// <summary>
        /// Stored as a string rather than a bool, so the property accepts any text, including null
        /// or empty, and enforces no particular flag values.
        /// </summary>
        private string _isvalid;
        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        public string PRecordID
        {
            set { _precordid = value; }
            get { return _precordid; }
        }
        public string UnitName
        {
            set { _unitname = value; }
            get { return _unitname; }
        }
        public string UnitCode
        {
            set { _unitcode = value; }
            get { return _unitcode; }
        }
        /// <summary>
        /// SellPrice
        /// </summary>
        public decimal SellPrice
        {
            set { _sellprice = value; }
            get { return _sellprice; }
        }
        public string ImageData
        {
            set { _imagedata = value; }
            get { return _imagedata; }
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
        public string EName
        {
            set { _ename = value; }
            get { return _ename; }
        }
        public string ImageUrl1
        {
            set { _imageurl1 = value; }
            get { return _imageurl1; }
        }
        public string Color
        {
            set { _color = value; }
            get { return _color; }
        }
        public string Specs
        {
            set { _specs = value; }
            get { return _specs; }
        }
        public string CNameChilds
        {
            set { _cnamechilds = value; }
            get { return _cnamechilds; }
        }
        public string InputUserID
        {
            set { _inputuserid = value; }
            get { return _inputuserid; }
        }
        public DateTime? InputDate
        {
            set { _inputdate = value; }
            get { return _inputdate; }
        }
        public string UpdateUserID
        {
            set { _updateuserid = value; }
            get { return _updateuserid; }
        }
        public DateTime? UpdateDate
        {
            set { _updatedate = value; }
            get { return _updatedate; }
        }
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        public string IsValid
        {
            set { _isvalid = value; }
            get { return _isvalid; }
        }
        #endregion Model

    }
}
