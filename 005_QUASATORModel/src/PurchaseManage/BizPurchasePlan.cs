/*
 * Holds one purchase plan header: who entered, checked and last updated it, its status and audit
 * fields, plus display-only totals and names. The backed properties only store and return their
 * private fields. The auto-properties such as Amount, SegmentName and CheckInfo have no backing
 * field and are filled separately by whatever reads the plan.
 */
using System;

namespace QUASATOR.Model.PurchaseManage
{
    /// <summary>
    /// *BizPurchasePlan(采购计划单)
    /// </summary>
    public class BizPurchasePlan
    {
        private string _recordid;
        private string _plnumber;
        private string _storecode;
        private string _inputuserid;
        /// <summary>
        /// Not nullable, so an unset input date reads as DateTime.MinValue, while the check and
        /// update dates below stay null until assigned.
        /// </summary>
        private DateTime _inputdate;
        private string _checkuserid;
        private DateTime? _checkdate;
        private string _updateuserid;
        private DateTime? _updatedate;
        private string _remark;
        private string _status;
        private string _isvalid;
        private string _auditsegmentrecordid;
        private string _auditstatus;
        private string _requiredarrivaldate;
        private string _plantype;
        /// <summary>
        /// Nullable, so a plan with no BStatus reads as null rather than 0.
        /// </summary>
        private int? _bstatus;
        /// <summary>
        /// Amount is a double, unlike the decimal prices on the detail lines, so sums here can
        /// carry binary rounding error; Qty is a non-nullable int that defaults to 0.
        /// </summary>
        public double  Amount { get; set; }
        public string Currency { get; set; }
        public int Qty { get; set; }

        public string SegmentName { get; set; }//当前审批节点

        public string AuditUserID { get; set; }//申请人

        public string PlanTypeName { get; set; }//计划类型

        public string StatuName { get; set; }//审核状态

        public string CheckInfo { get; set; }//审核意见

        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        public string PLNumber
        {
            set { _plnumber = value; }
            get { return _plnumber; }
        }
        public string StoreCode
        {
            set { _storecode = value; }
            get { return _storecode; }
        }
        public string InputUserID
        {
            set { _inputuserid = value; }
            get { return _inputuserid; }
        }
        public DateTime InputDate
        {
            set { _inputdate = value; }
            get { return _inputdate; }
        }
        public string CheckUserID
        {
            set { _checkuserid = value; }
            get { return _checkuserid; }
        }
        public DateTime? CheckDate
        {
            set { _checkdate = value; }
            get { return _checkdate; }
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
        /// <summary>
        /// Status, IsValid and AuditStatus are all free strings; this class does not restrict their
        /// values.
        /// </summary>
        public string Status
        {
            set { _status = value; }
            get { return _status; }
        }
        public string IsValid
        {
            set { _isvalid = value; }
            get { return _isvalid; }
        }
        public string AuditSegmentRecordID
        {
            set { _auditsegmentrecordid = value; }
            get { return _auditsegmentrecordid; }
        }
        public string AuditStatus
        {
            set { _auditstatus = value; }
            get { return _auditstatus; }
        }
        /// <summary>
        /// The required arrival date is kept as text, not a DateTime, so its format is whatever the
        /// caller stores.
        /// </summary>
        public string RequiredArrivalDate
        {
            set { _requiredarrivaldate = value; }
            get { return _requiredarrivaldate; }
        }
        /// <summary>
        /// 计划类型
        /// </summary>
        public string PlanType
        {
            set { _plantype = value; }
            get { return _plantype; }
        }

        /// <summary>
        /// BStatus is separate from the string Status above; this class does not keep the two in
        /// step.
        /// </summary>
        public int? BStatus
        {
            set { _bstatus = value; }
            get { return _bstatus; }
        }
    }
}
