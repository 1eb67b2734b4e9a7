/*
 * Pairs a user ID with a user name, the same shape as Developer.
 */
namespace QUASATOR.Model.BaseData.Response
{
    public class InputUser
    {
        public string UserID { get; set; }

        public string UserName { get; set; }
    }
}
