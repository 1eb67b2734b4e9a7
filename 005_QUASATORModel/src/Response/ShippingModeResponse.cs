/*
 * Code and name pair for one shipping mode, both plain strings.
 */
namespace QUASATOR.Model.Response
{
    /// <summary>
    /// 运输方式响应对象
    /// </summary>
    public class ShippingModeResponse
    {
        public string Code { set; get; }
        public string Name { set; get; }

    }
}
