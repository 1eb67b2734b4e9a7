namespace QUASATOR.Model.Enum
{
    /// <summary>
    /// Marketplace region. Other (0) is the default.
    /// </summary>
    public enum MarketplaceTypeEnum
    {
        Other = 0,
        NorthAmericaStation = 1,
        EuropeStation = 2,
        JapanStation = 3,
        AustraliaStation = 4,
        SingaporeStation = 5,
        MiddleEastStation = 6,
        IndiaStation = 7,
    }
}
