namespace QUASATOR.Model.AmazonPPC.Response
{
    /// <summary>
    /// 广告产品定位返回公用部分实体
    /// </summary>
    public class TargetingResponse:ReportBaseResponse
    {
    }
}
