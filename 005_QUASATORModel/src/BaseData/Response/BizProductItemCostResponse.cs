// 必须加载以下命名空间
namespace QUASATOR.Model.BaseData.Response
{
    /// <summary>
    /// Adds no members of its own to BizProductItemCost.
    /// </summary>
    public class BizProductItemCostResponse : BizProductItemCost
    {
    }
}
