namespace QUASATOR.Model.Listing.Response
{
    /// <summary>
    /// Flag with a sort number; SortNo is null when no order is set.
    /// </summary>
    public class FlagResponse : Flag
    {
        public int? SortNo { get; set; }
    }
}
