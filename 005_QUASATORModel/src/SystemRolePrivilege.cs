/*
 * Holds one role–privilege pairing row as plain properties: an int Id plus two strings, PRecordID
 * and PrivilegeCode, with no validation or link checks.
 */
namespace QUASATOR.Model
{
    public class SystemRolePrivilege
    {
        #region 成员变量
        private int _id;
        private string _pRecordID;
        private string _privilegeCode;
        #endregion
        #region 属性
        /// <summary>
        /// Defaults to 0 until assigned; the class does not generate it.
        /// </summary>
        public int Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        public string PRecordID
        {
            get
            {
                return _pRecordID;
            }
            set
            {
                _pRecordID = value;
            }
        }

        public string PrivilegeCode
        {
            get
            {
                return _privilegeCode;
            }
            set
            {
                _privilegeCode = value;
            }
        }
        #endregion
    }
}
