/*
 * Holds one user account as plain data: identity, company and department, contact details, the
 * Password string, validity flags, audit stamps and two login-service identifiers. Each public
 * property reads or writes its own private field with no checks or conversion, so any validation
 * is left to callers. Value-type fields start at their defaults when a user is created: CompanyID
 * at 0, IsRegister at false, and InputDate and UpdateDate at DateTime.MinValue.
 */
using System;

namespace QUASATOR.Model
{
    public class SystemUser
    {
        private string _recordID;
        private string _userID;
        private string _userName;
        /// <summary>
        /// CompanyID is an int here, but LogInfo.CompanyID is a string, so comparing the two needs
        /// a conversion.
        /// </summary>
        private int _companyID;
        private string _sexCode;
        private string _password;
        private string _deptCode;
        private string _email;
        private string _tel;
        private string _remark;
        /// <summary>
        /// IsRegister is a bool, while IsValid and ReceiveSEsystememail are strings, so the flags
        /// do not share one type.
        /// </summary>
        private bool _isRegister;
        private string _isValid;
        private string _receiveSEsystememail;
        private string _inputUserID;
        /// <summary>
        /// These two dates are non-nullable, so a user that has not been stamped reads
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _inputDate;
        private string _updateUserID;
        private DateTime _updateDate;

        private string _area;
        private string _position;
        private string _deptName;


        // 微信字段
        private string _wechatLoginOpenId;
        /// <summary>
        /// UnionID has the same name as the unionid fields on SystemWechatAccount, WeChatLoginData
        /// and wx_Qrcode.
        /// </summary>
        private string _unionID;




        public string RecordID
        {
            get { return _recordID; }
            set { _recordID = value; }
        }
        public string UserID
        {
            get { return _userID; }
            set { _userID = value; }
        }

        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        public int CompanyID
        {
            get { return _companyID; }
            set { _companyID = value; }
        }
        public string SexCode
        {
            get { return _sexCode; }
            set { _sexCode = value; }
        }

        /// <summary>
        /// Password holds whatever string the caller assigns, and the property applies no
        /// transformation.
        /// </summary>
        public string Password
        {
            get { return _password; }
            set { _password = value; }
        }
        public string DeptCode
        {
            get { return _deptCode; }
            set { _deptCode = value; }
        }

        public string Email
        {
            get { return _email; }
            set { _email = value; }
        }

        public string Tel
        {
            get { return _tel; }
            set { _tel = value; }
        }
        public string Remark
        {
            get { return _remark; }
            set { _remark = value; }
        }


        public bool IsRegister
        {
            get { return _isRegister; }
            set { _isRegister = value; }
        }


        public string IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        /// <summary>
        /// 是否接收SES系统电子邮件
        /// </summary>
        public string ReceiveSEsystememail
        {
            get { return _receiveSEsystememail; }
            set { _receiveSEsystememail = value; }
        }

        public string InputUserID
        {
            get { return _inputUserID; }
            set { _inputUserID = value; }
        }

        /// <summary>
        /// InputDate defaults to DateTime.MinValue, so a check for a missing date has to compare
        /// against that value rather than null.
        /// </summary>
        public DateTime InputDate
        {
            get { return _inputDate; }
            set { _inputDate = value; }
        }

        public string UpdateUserID
        {
            get { return _updateUserID; }
            set { _updateUserID = value; }
        }

        public DateTime UpdateDate
        {
            get { return _updateDate; }
            set { _updateDate = value; }
        }
        #region
        /// <summary>
        /// 所在地区(别名)
        /// </summary>
        public string Area
        {
            get { return _area; }
            set { _area = value; }
        }
        /// <summary>
        /// 职务
        /// </summary>
        public string Position
        {
            get { return _position; }
            set { _position = value; }
        }

        /// <summary>
        /// 部门名称
        /// </summary>
        public string DeptName
        {
            get { return _deptName; }
            set { _deptName = value; }
        }

        /// <summary>
        /// 微信登录OpenId
        /// </summary>
        public string WechatLoginOpenId
        {
            // WechatLoginOpenId and UnionID are independent strings, and either one can be null
            // while the other is set.
            get { return _wechatLoginOpenId; }
            set { _wechatLoginOpenId = value; }
        }
        /// <summary>
        /// 微信UnionID
        /// </summary>
        public string UnionID
        {
            get
            {
                return _unionID;
            }

            set
            {
                _unionID = value;
            }
        }

        #endregion
    }
}
