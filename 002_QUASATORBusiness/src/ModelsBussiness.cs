/*
 * Declares an empty business class deriving from BaseBussiness, adding no members.
 */
using System.Data.SqlClient;
using System.Web;
using QUASATOR.Common;
using QUASATOR.DAL;
using QUASATOR.Model;

namespace QUASATOR.Business
{
    public class ModelsBussiness : BaseBussiness
    {

    }
}
