/*
 * Holds one order-level adjustment record as settable properties. Money amounts, workflow fields
 * (check user and time, status, refund type), upload tracking fields and audit fields all pass
 * straight through their setters with no validation or cross-checking. The integer ID carries
 * [AutoGrow] and the string RecordID carries [Key], both attributes coming from the
 * EntitySaveHelper namespace. The only non-default initial value is IsValid, which starts as "1".
 */
using System;
using QUASATOR.Model;
using QUASATOR.Model.EntitySaveHelper;

namespace QUASATOR.Model.SaleManage
{
    /// <summary>
    /// Amazon_OrderAdjustment:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    public class Amazon_OrderAdjustment
    {
        /// <summary>
        /// After construction every field is at its CLR default except _isvalid. AddTime is
        /// DateTime.MinValue, the three amounts are 0m, and the nullable times and AmountRefunded
        /// are null.
        /// </summary>
        public Amazon_OrderAdjustment()
        { }
        #region Model
        /// <summary>
        /// ID (marked [AutoGrow]) and RecordID (marked [Key]) are separate values; setting one
        /// never changes the other.
        /// </summary>
        private int _id;
        private string _recordid;
        private string _sellerid;
        private string _orderid;
        private string _merchantorderid;
        private string _adjustmentreason;
        /// <summary>
        /// Amount, ReturnShippingAmount and GoodwillAmount are non-nullable, so unset amounts read
        /// 0m. No total across them is computed here.
        /// </summary>
        private decimal _amount;
        private decimal _returnshippingamount;
        private decimal _goodwillamount;
        /// <summary>
        /// One CurrencyID covers all amounts on the record; the amounts carry no currency of their
        /// own.
        /// </summary>
        private string _currencyid;
        private string _memo;
        private string _adduser;
        /// <summary>
        /// AddTime is the only non-nullable DateTime, so an instance never given one reports
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _addtime;
        private DateTime? _updatetime;
        private string _checkuserid;
        private DateTime? _checktime;
        /// <summary>
        /// Status, RefundedType and IsValid are free strings; this class accepts any text,
        /// including null or empty.
        /// </summary>
        private string _status;
        private string _refundedtype;
        /// <summary>
        /// AmountRefunded is nullable while Amount is not. For example, Amount 10m with
        /// AmountRefunded null lets code tell "nothing refunded yet" apart from a refund of 0m.
        /// </summary>
        private decimal? _amountrefunded;
        private string _errormessage;
        /// <summary>
        /// The upload transaction ID, upload time and download-result time are independent fields.
        /// Nothing here requires them to be set together or in that order.
        /// </summary>
        private string _uploadtransactionid;
        private DateTime? _uploadtime;
        private DateTime? _downloadresulttime;
        /// <summary>
        /// IsValid starts as the string "1" rather than null, so a freshly built record already
        /// carries a value.
        /// </summary>
        private string _isvalid = "1";

        /// <summary>
        /// UpdateUser and UpdateUserTime sit beside UpdateTime with no link between them; updating
        /// one leaves the others untouched.
        /// </summary>
        private string _UpdateUser;
        private DateTime? _UpdateUserTime;

        public string UpdateUser
        {
            set { _UpdateUser = value; }
            get { return _UpdateUser; }
        }
        public DateTime? UpdateUserTime
        {
            set { _UpdateUserTime = value; }
            get { return _UpdateUserTime; }
        }

        /// <summary>
        /// ID
        /// </summary>
        [AutoGrow]
        public int ID
        {
            set { _id = value; }
            get { return _id; }
        }
        /// <summary>
        /// RecordID
        /// </summary>
        [Key]
        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        /// <summary>
        /// SellerID
        /// </summary>
        public string SellerID
        {
            set { _sellerid = value; }
            get { return _sellerid; }
        }
        /// <summary>
        /// OrderID
        /// </summary>
        public string OrderID
        {
            set { _orderid = value; }
            get { return _orderid; }
        }
        /// <summary>
        /// MerchantOrderID
        /// </summary>
        public string MerchantOrderID
        {
            set { _merchantorderid = value; }
            get { return _merchantorderid; }
        }
        /// <summary>
        /// AdjustmentReason
        /// </summary>
        public string AdjustmentReason
        {
            set { _adjustmentreason = value; }
            get { return _adjustmentreason; }
        }
        /// <summary>
        /// Amount
        /// </summary>
        public decimal Amount
        {
            set { _amount = value; }
            get { return _amount; }
        }
        /// <summary>
        /// ReturnShippingAmount
        /// </summary>
        public decimal ReturnShippingAmount
        {
            set { _returnshippingamount = value; }
            get { return _returnshippingamount; }
        }
        /// <summary>
        /// GoodwillAmount
        /// </summary>
        public decimal GoodwillAmount
        {
            set { _goodwillamount = value; }
            get { return _goodwillamount; }
        }
        /// <summary>
        /// CurrencyID
        /// </summary>
        public string CurrencyID
        {
            set { _currencyid = value; }
            get { return _currencyid; }
        }
        /// <summary>
        /// Memo
        /// </summary>
        public string Memo
        {
            set { _memo = value; }
            get { return _memo; }
        }
        /// <summary>
        /// AddUser
        /// </summary>
        public string AddUser
        {
            set { _adduser = value; }
            get { return _adduser; }
        }
        /// <summary>
        /// AddTime
        /// </summary>
        public DateTime AddTime
        {
            set { _addtime = value; }
            get { return _addtime; }
        }
        /// <summary>
        /// UpdateTime
        /// </summary>
        public DateTime? UpdateTime
        {
            set { _updatetime = value; }
            get { return _updatetime; }
        }
        /// <summary>
        /// CheckUserID
        /// </summary>
        public string CheckUserID
        {
            set { _checkuserid = value; }
            get { return _checkuserid; }
        }
        /// <summary>
        /// CheckTime
        /// </summary>
        public DateTime? CheckTime
        {
            set { _checktime = value; }
            get { return _checktime; }
        }
        /// <summary>
        /// Status
        /// </summary>
        public string Status
        {
            set { _status = value; }
            get { return _status; }
        }
        /// <summary>
        /// RefundedType
        /// </summary>
        public string RefundedType
        {
            set { _refundedtype = value; }
            get { return _refundedtype; }
        }
        /// <summary>
        /// AmountRefunded
        /// </summary>
        public decimal? AmountRefunded
        {
            set { _amountrefunded = value; }
            get { return _amountrefunded; }
        }
        /// <summary>
        /// ErrorMessage
        /// </summary>
        public string ErrorMessage
        {
            set { _errormessage = value; }
            get { return _errormessage; }
        }
        /// <summary>
        /// UploadTransactionID
        /// </summary>
        public string UploadTransactionID
        {
            set { _uploadtransactionid = value; }
            get { return _uploadtransactionid; }
        }
        /// <summary>
        /// UploadTime
        /// </summary>
        public DateTime? UploadTime
        {
            set { _uploadtime = value; }
            get { return _uploadtime; }
        }
        /// <summary>
        /// DownLoadResultTime
        /// </summary>
        public DateTime? DownLoadResultTime
        {
            set { _downloadresulttime = value; }
            get { return _downloadresulttime; }
        }

        /// <summary>
        /// IsValid
        /// </summary>
        public string IsValid
        {
            set { _isvalid = value; }
            get { return _isvalid; }
        }
        #endregion Model

    }
}
