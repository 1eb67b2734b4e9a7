/*
 * Binds the SystemUser entity to BaseRepository, passing only the connection string through.
 */
using QUASATOR.DAL.SqlSugar;
using QUASATOR.Model;

namespace QUASATOR.DAL.Repository.System
{
    public class SystemUserRepository : BaseRepository<SystemUser>
    {
        public SystemUserRepository(string strConnectionString) : base(strConnectionString)
        {

        }
    }
}
