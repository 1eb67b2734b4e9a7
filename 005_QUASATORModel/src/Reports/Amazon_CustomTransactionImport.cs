/*
 * Holds one custom transaction import record: seller, input date and user, a total count, a file
 * name, a memo and an optional start and end time. Each member is a plain get/set with no checks.
 * Two attributes from the EntitySaveHelper namespace mark ID (AutoGrow) and RecordID (Key); this
 * class does nothing more with them.
 */
using System;

using QUASATOR.Model.EntitySaveHelper;

namespace QUASATOR.Model.Reports
{
    /// <summary>
    /// Amazon_CustomTransactionImport:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class Amazon_CustomTransactionImport
    {
        public Amazon_CustomTransactionImport()
        { }
        #region Model
        private int _id;
        [AutoGrow]
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// A new instance starts with RecordID set to the literal text "newid", not null, so a
        /// caller that never assigns it passes that string on as the Key value.
        /// </summary>
        private string _recordid = "newid";
        [Key]
        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        private string _sellerid;
        public string SellerID
        {
            set { _sellerid = value; }
            get { return _sellerid; }
        }
        private DateTime? _inputdate;
        public DateTime? InputDate
        {
            set { _inputdate = value; }
            get { return _inputdate; }
        }
        private string _inputuserid;
        public string InputUserID
        {
            set { _inputuserid = value; }
            get { return _inputuserid; }
        }
        private int? _totalcount;
        public int? TotalCount
        {
            set { _totalcount = value; }
            get { return _totalcount; }
        }
        private string _filename;
        public string FileName
        {
            set { _filename = value; }
            get { return _filename; }
        }
        private string _memo;
        public string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// 任务开始时间 
        /// </summary>
        public DateTime? StartDateTime
        {
            // StartDateTime and EndDateTime are auto-properties with no backing field or default,
            // so each stays null until assigned.
            get;set;
        }
        /// <summary>
        /// 任务结束时间 
        /// </summary>
        public DateTime? EndDateTime
        {
            get; set;
        }
        #endregion Model

    }
}
