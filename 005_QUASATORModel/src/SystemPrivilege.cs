/*
 * Describes one privilege as plain properties over private fields: a string ID and name, a parent
 * code, a validity flag and a sort number.
 */
namespace QUASATOR.Model
{
    public class SystemPrivilege
    {
        #region 成员变量
        private string _privilegeID;
        private string _privilegeName;
        private string _parentCode;
        private string _isValid;
        private int _sortID;
        #endregion
        #region 属性
        public string PrivilegeID
        {
            get
            {
                return _privilegeID;
            }
            set
            {
                _privilegeID = value;
            }
        }

        public string PrivilegeName
        {
            get
            {
                return _privilegeName;
            }
            set
            {
                _privilegeName = value;
            }
        }

        /// <summary>
        /// ParentCode is an unchecked string; callers decide how a null or empty value is treated.
        /// </summary>
        public string ParentCode
        {
            get
            {
                return _parentCode;
            }
            set
            {
                _parentCode = value;
            }
        }

        /// <summary>
        /// IsValid is a string, not a bool, so callers define which values are accepted.
        /// </summary>
        public string IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                _isValid = value;
            }
        }

        /// <summary>
        /// Defaults to 0 when unset.
        /// </summary>
        public int SortID
        {
            get
            {
                return _sortID;
            }
            set
            {
                _sortID = value;
            }
        }
        #endregion
    }
}
