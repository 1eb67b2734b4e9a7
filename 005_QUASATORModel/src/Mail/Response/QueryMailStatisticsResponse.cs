namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// Replies of one user counted by how many hours after the mail they came; AverageDuration is
    /// in hours.
    /// </summary>
    public class QueryMailStatisticsResponse
    {
        public string UserID { get; set; }
        public string UserName { get; set; }
        public int Within6Hours { get; set; }
        public int Within6and12Hours { get; set; }
        public int Within12and24Hours { get; set; }
        public int MoreThan24Hours { get; set; }
        public int AverageDuration { get; set; }
    }
}
