/*
 * Binds BaseServices to Model.SystemUser and adds no members of its own.
 */
using QUASATOR.Common;

namespace QUASATOR.Business.SystemService
{
    public class SystemUserBussiness : BaseServices<Model.SystemUser>
    {
        public SystemUserBussiness()
        {

        }
    }

}
