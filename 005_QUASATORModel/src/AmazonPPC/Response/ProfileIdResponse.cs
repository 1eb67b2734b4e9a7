using SqlSugar;
namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// ProfileId
    /// </summary>
    public class ProfileIdResponse
    {
        /// <summary>
        /// ProfileId
        /// </summary>
        public string ProfileId { get; set; }
        /// <summary>
        /// sellerId
        /// </summary>
        [SugarColumn(IsIgnore = true)]
        public string SellerID { get; set; }               
    }
}
