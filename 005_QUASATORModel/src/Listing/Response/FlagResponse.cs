namespace QUASATOR.Model.Listing.Response
{
    /// <summary>
    /// Adds nothing to Flag, so it serializes exactly like Flag and can be returned wherever a Flag
    /// is expected.
    /// </summary>
    public class FlagResponse : Flag
    {

    }
}
