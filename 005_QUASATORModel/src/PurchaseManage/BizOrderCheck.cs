using System;
using QUASATOR.Model;

namespace QUASATOR.Model.PurchaseManage
{
    /// <summary>
    /// *BizOrderCheck(*BizOrderCheck)实体类
    /// </summary>
    public class BizOrderCheck
    {

        /// <summary>
        /// Each field comment describes the property declared just above it, not the field on the
        /// next line; for example, the primary-key comment below belongs to _recordid.
        /// </summary>
        private string _recordid;

        //主键,供应商ID+验货任务编号
        //可为空,默认值=0
        private string _pcnumber;

        //采购单号
        //可为空,默认值=0
        private DateTime _checkdate = DateTime.Now;

        //验货日期
        //可为空,默认值=(getdate())
        private string _inputuserid;

        //申请单建立者
        //可为空,默认值=0
        private DateTime _inputdate;

        //申请单建立日期
        //可为空,默认值=(getdate())
        private string _checker;

        //验货负责人
        //可为空,默认值=0
        private DateTime? _approvedate;

        //验货负责人确认日期
        //可为空
        private string _passder;

        //验货负责人放行
        //可为空,默认值=0
        private DateTime? _passdate;

        //验货负责人放行日期
        //可为空
        private string _sendno;

        //源信箱单编号
        //可为空,默认值=0
        private string _vendorid;

        //供应商
        //可为空,默认值=0 
        private DateTime _lastupdate = DateTime.Now;

        //最后修改日期
        //格式:yyyy-mm-dd
        //可为空,默认值=(getdate())
        private string _remark;

        //备注
        //可为空,默认值=0

        private string _scanid;
        //  扫码编号
        // 可为空
        public BizOrderCheck()
        {

        }


        /// <summary>
        /// 主键,供应商ID+验货任务编号
        ///可为空,默认值=0
        /// </summary>
        public string RecordID
        {
            set { _recordid = value; }
            get { return _recordid; }
        }
        /// <summary>
        /// 采购单号
        ///可为空,默认值=0
        /// </summary>
        public string PCNumber
        {
            set { _pcnumber = value; }
            get { return _pcnumber; }
        }
        /// <summary>
        /// 验货日期
        ///可为空,默认值=(getdate())
        /// </summary>
        public DateTime CheckDate
        {
            set { _checkdate = value; }
            get { return _checkdate; }
        }
        /// <summary>
        /// 申请单建立者
        ///可为空,默认值=0
        /// </summary>
        public string InputUserID
        {
            set { _inputuserid = value; }
            get { return _inputuserid; }
        }
        /// <summary>
        /// 申请单建立日期
        ///可为空,默认值=(getdate())
        /// </summary>
        public DateTime InputDate
        {
            set { _inputdate = value; }
            get { return _inputdate; }
        }
        /// <summary>
        /// 验货负责人
        ///可为空,默认值=0
        /// </summary>
        public string Checker
        {
            set { _checker = value; }
            get { return _checker; }
        }
        /// <summary>
        /// 验货负责人已经审核日期
        ///可为空
        /// </summary>
        public DateTime? ApproveDate
        {
            set { _approvedate = value; }
            get { return _approvedate; }
        }
        /// <summary>
        /// 验货负责人放行
        ///可为空,默认值=0
        /// </summary>
        public string Passder
        {
            set { _passder = value; }
            get { return _passder; }
        }
        /// <summary>
        /// 验货负责人放行日期
        ///可为空
        /// </summary>
        public DateTime? PassDate
        {
            set { _passdate = value; }
            get { return _passdate; }
        }
        /// <summary>
        /// 源信箱单编号
        ///可为空,默认值=0
        /// </summary>
        public string SendNO
        {
            set { _sendno = value; }
            get { return _sendno; }
        }
        /// <summary>
        /// 供应商
        ///可为空,默认值=0 
        /// </summary>
        public string VendorID
        {
            set { _vendorid = value; }
            get { return _vendorid; }
        }
        /// <summary>
        /// 最后修改日期
        ///格式:yyyy-mm-dd
        ///可为空,默认值=(getdate())
        /// </summary>
        public DateTime LastUpdate
        {
            set { _lastupdate = value; }
            get { return _lastupdate; }
        }
        /// <summary>
        /// 备注
        ///可为空,默认值=0
        /// </summary>
        public string Remark
        {
            set { _remark = value; }
            get { return _remark; }
        }
        /// <summary>
        /// 扫码编号
        ///可为空
        /// </summary>
        public string ScanID
        {
            set { _scanid = value; }
            get { return _scanid; }
        }

        public string PoNumber { get; set; }

        public string VendorName { get; set; }

        /// <summary>
        /// The inspection receipt date is held as a string, separate from the DateTime CheckDate.
        /// </summary>
        public string TakeCheckDate { get; set; }//收验日期
    }
}
