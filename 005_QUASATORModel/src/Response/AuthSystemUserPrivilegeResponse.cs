/*
 * Extends SysytemModulePrivilege with an IsAuth flag, false until set.
 */
namespace QUASATOR.Model.Response
{
    public class AuthSystemUserPrivilegeResponse : SysytemModulePrivilege
    {
        public bool IsAuth { get; set; }
    }
}
