/*
 * Code and name pair for one warehouse, both plain strings.
 */
namespace QUASATOR.Model.Response
{
    /// <summary>
    /// 仓库响应对象
    /// </summary>
    public class WarehouseResponse
    {
        public string Code { set; get; }
        public string Name { set; get; }

    }
}
