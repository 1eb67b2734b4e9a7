/*
 * Marketplace regions numbered one to seven, with Other as zero.
 */
namespace QUASATOR.Model.Enum
{
    public enum MarketplaceTypeEnum
    {
        Other = 0,
        北美站 = 1,
        欧洲站 = 2,
        日本站 = 3,
        澳大利亚站 = 4,
        新加坡站 = 5,
        中东站 = 6,
        IndiaStation = 7,
    }
}
