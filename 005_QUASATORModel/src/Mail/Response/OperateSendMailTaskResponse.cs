namespace QUASATOR.Model.Mail.Response
{
    /// <summary>
    /// 发件箱操作结果返回模型
    /// </summary>
    public class OperateSendMailTaskResponse
    {
    }
}
