/*
 * Extends SystemUser with RoleNames, a single comma-separated string kept in a private field, null
 * until set.
 */
namespace QUASATOR.Model.Response
{
    public class SystemUserResponse : SystemUser
    {
        /// <summary>
        /// 用户对应的角色名称
        /// 多个角色名称，用逗号分隔
        /// </summary>
        public string RoleNames {
            get { return _roleNames; }
            set { _roleNames = value; }
        }
        string _roleNames;
    }
}
