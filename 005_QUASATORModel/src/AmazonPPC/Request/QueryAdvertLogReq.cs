/*
 * Paged filter for the advert operation log: creator, rule name, API object type, an operation
 * date range as strings, and a module type with that module's id. Both enum filters default to
 * None, which is zero.
 */
using QUASATOR.Model.Enum.AmazonPPC;

namespace QUASATOR.Model.AmazonPPC.Request
{
    public class QueryAdvertLogReq : AdvertPageBaseReq
    {
        public string InputUserID { get; set; }
        public string RulesName { get; set; }
        public AdvertApiTypeEnum AdvertType { get; set; }
        public string OperateDateFrom { get; set; }
        public string OperateDateTo { get; set; }
        /// <summary>
        /// Advert模块类型
        /// </summary>
        public AdvertModuleTypeEnum advertModuleType { get; set; }
        /// <summary>
        /// Advert模块唯一ID
        /// </summary>
        public string AdvertModuleTypeID { get; set; }
    }
}
