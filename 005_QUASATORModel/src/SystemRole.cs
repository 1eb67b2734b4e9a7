/*
 * Describes one role as plain properties over private fields. It holds a record ID, an int company
 * ID, a role ID and name, who created and last changed it and when, a description and a validity
 * string.
 */
using System;

namespace QUASATOR.Model
{
    public class SystemRole
    {  
        #region 成员变量
        private string _recordID;
        private int _companyID;
        private string _roleID;
        private string _roleName;
        private string _inputUserID;
        private DateTime _inputDate;
        private string _updateUserID;
        private DateTime _updateDate;
        private string _descripition;
        private string _isvalid;
        #endregion
        #region 属性
        /// <summary>
        /// RecordID and RoleID are separate strings; nothing here derives one from the other or
        /// enforces uniqueness.
        /// </summary>
        public string RecordID
        {
            get
            {
                return _recordID;
            }
            set
            {
                _recordID = value;
            }
        }

        /// <summary>
        /// Typed int like CompanyInfo.CompanyID, and 0 when unassigned.
        /// </summary>
        public int CompanyID
        {
            get
            {
                return _companyID;
            }
            set
            {
                _companyID = value;
            }
        }

        public string RoleID
        {
            get
            {
                return _roleID;
            }
            set
            {
                _roleID = value;
            }
        }

        public string RoleName
        {
            get
            {
                return _roleName;
            }
            set
            {
                _roleName = value;
            }
        }

        public string InputUserID
        {
            get
            {
                return _inputUserID;
            }
            set
            {
                _inputUserID = value;
            }
        }

        /// <summary>
        /// Both InputDate and UpdateDate are non-nullable, so a role that was never updated still
        /// reports a date, DateTime.MinValue unless the caller sets one. This differs from
        /// SystemPageColumnsSetup, where UpdateDate is nullable.
        /// </summary>
        public DateTime InputDate
        {
            get
            {
                return _inputDate;
            }
            set
            {
                _inputDate = value;
            }
        }

        public string UpdateUserID
        {
            get
            {
                return _updateUserID;
            }
            set
            {
                _updateUserID = value;
            }
        }

        public DateTime UpdateDate
        {
            get
            {
                return _updateDate;
            }
            set
            {
                _updateDate = value;
            }
        }

        public string Descripition
        {
            get
            {
                return _descripition;
            }
            set
            {
                _descripition = value;
            }
        }

        /// <summary>
        /// Isvalid is a string, matching CompanyInfo.Isvalid rather than the bool IsValid on
        /// SystemPageColumnsSetup, so callers compare it as text.
        /// </summary>
        public string Isvalid
        {
            get
            {
                return _isvalid;
            }
            set
            {
                _isvalid = value;
            }
        }
        #endregion
    }
}
