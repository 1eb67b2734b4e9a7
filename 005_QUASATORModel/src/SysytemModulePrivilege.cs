//SES系统模块权限类
namespace QUASATOR.Model
{
    /// <summary>
    /// One privilege entry for a module, tied to SystemModule through the ModuleID string, with
    /// PrivilegeID as its own separate text key.
    /// </summary>
    public class SysytemModulePrivilege
    {
        private int _id;
        private string _moduleID;
        private string _privilegeID;
        private string _privilege;
        private string _privilegeDesc;
        private int _sortID;
        private string _isValid;
        /// <summary>
        /// ShowModulePage is an int and defaults to 0 until it is set.
        /// </summary>
        private int _showModulePage;

        public SysytemModulePrivilege()
        { }

        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string ModuleID
        {
            get { return _moduleID; }
            set { _moduleID = value; }
        }

        public string PrivilegeID
        {
            get { return _privilegeID; }
            set { _privilegeID = value; }
        }

        public string Privilege
        {
            get { return _privilege; }
            set { _privilege = value; }
        }

        public string PrivilegeDesc
        {
            get { return _privilegeDesc; }
            set { _privilegeDesc = value; }
        }

        /// <summary>
        /// SortID is an int ordering value, as it is on SystemModule.
        /// </summary>
        public int SortID
        {
            get { return _sortID; }
            set { _sortID = value; }
        }

        /// <summary>
        /// IsValid is a string, so callers compare text values, as on SystemUser.
        /// </summary>
        public string IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        public int ShowModulePage
        {
            get { return _showModulePage; }
            set { _showModulePage = value; }
        }
    }
}
