/*
 * A plain name and value string pair, both unvalidated and null by default.
 */
namespace QUASATOR.Model.CommonUtils
{
    public class DataValueDto
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
