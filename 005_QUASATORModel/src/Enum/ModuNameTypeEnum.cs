/*
 * Application module names numbered 0 to 30 without gaps, each with a display label in its
 * Description. Lookups by name and by description therefore give different text.
 */
using System.ComponentModel;

namespace QUASATOR.Model.Enum
{
    public enum ModuNameTypeEnum
    {
        /// <summary>
        /// Auth is zero, so any unset field of this type reads as the authorization module.
        /// </summary>
        [Description("授权")]
        Auth = 0,
        /// <summary>
        /// None is 1 here, unlike the None of zero used by most other enums in this model.
        /// </summary>
        [Description("其他")]
        None = 1,
        [Description("产品")]
        BaseData = 2,
        [Description("采购")]
        Purchase = 3,
        [Description("刊登任务")]
        Publish = 4,
        [Description("广告")]
        Advert = 5,
        [Description("销售")]
        Sale = 6,
        [Description("发货")]
        Shipping = 7,
        [Description("库存")]
        Store = 8,
        [Description("客服")]
        CRM = 9,
        [Description("Listing监控")]
        ListingMonitor = 10,
        [Description("财务")]
        Financial = 11,
        [Description("报表")]
        Reports = 12,
        [Description("索赔")]
        AmazonCompensationTool = 13,
        [Description("自动竞价")]
        AmazonReprice = 14,
        [Description("货件")]
        FBAShipment = 15,
        [Description("系统")]
        System = 16,
        [Description("刊登")]
        Listing = 17,
        [Description("App广告")]
        AppAdvert = 18,
        [Description("App授权")]
        AppAuth = 19,
        [Description("App系统")]
        AppSystem = 20,
        [Description("销量")]
        SaleStatisticsForPhone = 21,
        [Description("App邮件")]
        AppMail = 22,
        [Description("组合品")]
        COMBO = 23,
        [Description("采购计划")]
        PurchasePlan = 24,
        [Description("其它入库")]
        InStore = 25,
        [Description("沃尔玛授权")]
        JalvaviaAccounts = 26,
        [Description("沃尔玛刊登")]
        JalvaviaItems = 27,
        [Description("沃尔玛销售")]
        JalvaviaOrders = 28,
        [Description("首页")]
        MainPage = 29,
        /// <summary>
        /// This is the highest value, 30; a new module taking 31 keeps the sequence gapless.
        /// </summary>
        [Description("沃尔玛广告")]
        JalvaviaAdvertPPC = 30,
    }
}
