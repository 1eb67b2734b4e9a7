namespace QUASATOR.Model.ListingMonitor.Response
{
    /// <summary>
    /// An ID and name pair for a review category, unlike the name-only AmazonCategoryResponse.
    /// </summary>
    public class ReviewCategory
    {
        /// <summary>
        /// ID
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }


    }
}
