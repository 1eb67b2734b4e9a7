/*
 * Pairs a user ID with a user name as a plain data holder.
 */
namespace QUASATOR.Model.BaseData.Response
{
    public class Developer
    {
        public string UserID { get; set; }

        public string UserName { get; set; }
    }
}
