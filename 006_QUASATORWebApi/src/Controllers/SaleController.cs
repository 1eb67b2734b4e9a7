using QUASATOR.Common;
using SqlSugar;
using System.Net.Http;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers
{
    /// <summary>
    /// amazon, ebay, jalvavia销量统计
    /// </summary>
    public class SaleController : BaseController
    {
        #region SaleController
        /// <summary>
        /// 构造函数
        /// </summary>
        public SaleController()
            : base()
        {
        }
        #endregion

    }
}
