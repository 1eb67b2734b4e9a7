/*
 * A response pair of an input user's ID and name, both held as plain strings.
 */
namespace QUASATOR.Model.ListingMonitor.Response
{
   public class InputUserIDResponse
    {
        /// <summary>
        /// InputUserID
        /// </summary>
        public string InputUserID { get; set; }
        /// <summary>
        /// InputUserName
        /// </summary>
        public string InputUserName { get; set; }
    }
}
