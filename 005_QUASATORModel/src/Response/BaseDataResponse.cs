/*
 * Small response shapes: a generic total-plus-data wrapper; module, salesperson, seller and shop
 * descriptors; grouped option lists for selectors; module metadata for navigation; and login token
 * details. Each is a bag of auto-properties with no logic, and collections are not initialized, so
 * they stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace QUASATOR.Model.Response
{
    /// <summary>
    /// Data is a single T rather than a list, so when T is itself a collection, Total is still set
    /// on its own and need not equal its size.
    /// </summary>
    public class MailBoxResponse<T>
    {
        public int Total { get; set; }

        public T Data { get; set; }
    }

    public class ModuleIDResponse
    {
        /// <summary>
        /// 所属模块
        /// </summary>
        public string ModuleID { get; set; }
    }

    public class SalesManResponse
    {
        public string UserID { get; set; }

        public string UserName { get; set; }
    }

    public class SellerIDResponse
    {
        public string SellerID { get; set; }
        public string MarketplaceId { get; set; }

        public string MarketplaceName { get; set; }

        public string CountryName { get; set; }

        /// <summary>
        /// An unset MarketplaceType holds the zero value of MarketplaceTypeEnum.
        /// </summary>
        public Enum.MarketplaceTypeEnum MarketplaceType { get; set; }

        public Boolean selected { get; set; }
    }

    public class HomePageShopResponse
    {
        public string SellerID { get; set; }
        public string ProfileID { get; set; }
        public string MarketplaceId { get; set; }

        public string MarketPlaceName { get; set; }

        public string CountryCode { get; set; }

        public string CountryName { get; set; }

        public string CurrencyCode { get; set; }

        /// <summary>
        /// CurrencySort defaults to 0, so shops that never had it set sort together at that value.
        /// </summary>
        public int CurrencySort { get; set; }
    }
    /// <summary>
    /// Redeclaring MarketplaceId hides the property inherited from SellerIDResponse. The two are
    /// separate slots, so a value set through a SellerIDResponse reference is not seen through an
    /// AdvertSellerIDResponse reference, and the reverse.
    /// </summary>
    public class AdvertSellerIDResponse : SellerIDResponse
    {
        public string ProfileId { get; set; }

        public string MarketplaceId { get; set; }
    }

    /// <summary>
    /// Text and Value describe the group, options holds its entries, and options stays null when no
    /// entries are assigned.
    /// </summary>
    public class SellerIDs
    {
        public string Text { get; set; }

        public string Value { get; set; }

        public List<option> options { get; set; }
    }

    public class option
    {
        public string Text { get; set; }

        public string Value { get; set; }
    }



    /// <summary>
    /// ParentID points to a parent module and TopLevelModuleID to the top of that chain, so a menu
    /// tree can be built from flat rows, with SortID ordering modules that share a parent.
    /// </summary>
    public class AuthSystemModuleResponse
    {

        public int ID { get; set; }

        /// <summary>
        /// 模块ID
        /// </summary>
        public string ModuleID { get; set; }

        /// <summary>
        /// 模块名称
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// 模块标识
        /// </summary>
        public string ModuleEName { get; set; }

        /// <summary>
        /// 页面路径
        /// </summary>
        public string PageUrl { get; set; }

        /// <summary>
        /// 站点地址
        /// </summary>
        public string SiteUrl { get; set; }

        /// <summary>
        /// 上级模块ID
        /// </summary>
        public string ParentID { get; set; }

        /// <summary>
        /// 排序
        /// </summary>
        public int SortID { get; set; }

        /// <summary>
        /// 查询最上级模块ID
        /// </summary>
        public string TopLevelModuleID { get; set; }
        /// <summary>
        /// 模块类型
        /// </summary>
        public string ModuleType { get; set; }
        /// <summary>
        /// 功能模块
        /// </summary>
        public string FunctionModule { get; set; }

        /// <summary>
        /// 模块图表
        /// </summary>
        public string Icon { get; set; }

    }

    /// <summary>
    /// Inherits every member of Model.SystemUser and adds session details. ExpirationTime is a
    /// string, so checking expiry means parsing it first. Both connection-string properties are
    /// ordinary public properties, so they go wherever this object is serialized with its public
    /// members.
    /// </summary>
    public class TokenResponse : Model.SystemUser
    {
        /// <summary>
        /// 2024-03-05 14:50:33
        /// 有效截至时间
        /// </summary>
        public string ExpirationTime { get; set; }

        /// <summary>
        /// 数据库连接
        /// </summary>
        public string DBconnstr { get; set; }

        /// <summary>
        /// 办公数据库连接
        /// </summary>
        public string NetWorkDBconnstr { get; set; }

        /// <summary>
        /// 模块集合
        /// </summary>
        public List<string> authModules { get; set; }

        /// <summary>
        /// 权限集合
        /// </summary>
        public List<string> authPrivilege { get; set; }

        /// <summary>
        /// 极光推送注册码
        /// </summary>
        public string PushID { get; set; }

        /// <summary>
        /// 当前登录设备
        /// </summary>
        public string DeviceID { get; set; }

        /// <summary>
        /// 当前登录设备平台
        /// </summary>
        public string Platform { get; set; }

        /// <summary>
        /// 公司token
        /// </summary>
        public string token { get; set; }
        public string CStatus { get; set; }

        /// <summary>
        /// 全员状态生效时间
        /// </summary>
        public DateTime? StartTime { get; set; }
    }

    /// <summary>
    /// Carries only a token string, which is null until it is assigned.
    /// </summary>
    public class CompanyTokenResponse
    {


        /// <summary>
        /// TOKEN
        /// </summary>
        public string token { get; set; }
    }

}
