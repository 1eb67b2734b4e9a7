/*
 * Describes a manually requested profit task for one seller: the order date range and order type
 * to cover, who asked and when, a status string, a completion date and a file name. Every member
 * is a field-backed get/set with no checks and no defaults beyond the language's own.
 */
using System;

namespace QUASATOR.Model.Reports
{
    /// <summary>
    ///<h1>Amazon_ManualProfitTask 实体类</h1>
    /// </summary>
    [Serializable]
    public class Amazon_ManualProfitTask
    {
        public Amazon_ManualProfitTask()
        { }

        private int _id;
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        private string _sellerid;
        public string SellerID
        {
            set { _sellerid = value; }
            get { return _sellerid; }
        }
        /// <summary>
        /// OrderStartDate, OrderEndDate and RequestDate are non-nullable, so an unassigned one
        /// reads as DateTime.MinValue rather than null; CompleteDate is the only nullable date in
        /// this class.
        /// </summary>
        private DateTime _orderstartdate;
        public DateTime OrderStartDate
        {
            set { _orderstartdate = value; }
            get { return _orderstartdate; }
        }
        private DateTime _orderenddate;
        public DateTime OrderEndDate
        {
            set { _orderenddate = value; }
            get { return _orderenddate; }
        }
        private string _ordertype;
        public string OrderType
        {
            set { _ordertype = value; }
            get { return _ordertype; }
        }
        private string _requestuser;
        public string RequestUser
        {
            set { _requestuser = value; }
            get { return _requestuser; }
        }
        private DateTime _requestdate;
        public DateTime RequestDate
        {
            set { _requestdate = value; }
            get { return _requestdate; }
        }
        /// <summary>
        /// TaskStatus is free text; nothing here limits which values it may take.
        /// </summary>
        private string _taskstatus;
        public string TaskStatus
        {
            set { _taskstatus = value; }
            get { return _taskstatus; }
        }
        private DateTime? _completedate;
        public DateTime? CompleteDate
        {
            set { _completedate = value; }
            get { return _completedate; }
        }
        private string _filename;
        public string FileName

        {
            set { _filename = value; }
            get { return _filename; }
        }
    }
}
