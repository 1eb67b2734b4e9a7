namespace QUASATOR.WebApi.Models.Request.Walmat.Request
{
    /// <summary>
    /// 查询账户列表请求
    /// </summary>
    public class QueryJalvaviaAccountRequest: PageBaseRequest
    {


    }
}
