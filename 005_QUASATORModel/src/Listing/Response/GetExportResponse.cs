/*
 * filePath is a field, not a property, and some serializers skip fields.
 */
namespace QUASATOR.Model.Listing.Response
{
    public class GetExportResponse
    {
        public string filePath;
    }
}
