/*
 * Renames the flag whose integer FlagCode matches to the given FlagName.
 */
namespace QUASATOR.Model.Listing.Request
{
    public class UpdateFlagNameRequest
    {
        public int FlagCode { get; set; }
        public string FlagName { get; set; }
    }
}
