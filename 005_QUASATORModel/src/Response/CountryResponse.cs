/*
 * Country entry holding Code, EName, CName, IsValid text and marketplace id and name, all plain
 * strings.
 */
namespace QUASATOR.Model.Response
{
    /// <summary>
    /// 国家响应对象
    /// </summary>
    public class CountryResponse
    {
        public string Code { get; set; }
        public string EName { get; set; }
        public string CName { get; set; }
        public string IsValid { get; set; }
        public string MarketplaceId { get; set; }
        public string MarketplaceName { get; set; }

    }
}
