/*
 * Holds one pairing of a role and a user as three plain string properties, RecordID, RoleID and
 * UserID. Each is backed by its own field with no checks.
 */
namespace QUASATOR.Model
{
    public class SystemRoleUser
    {
        #region 成员变量
        private string _recordID;
        private string _roleID;
        private string _userID;
        #endregion
        #region 属性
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
        /// Same type as SystemRole.RoleID; nothing here verifies that the role exists.
        /// </summary>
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

        public string UserID
        {
            get
            {
                return _userID;
            }
            set
            {
                _userID = value;
            }
        }
        #endregion
    }
}
