/*
 * Holds four strings, Code, CName, EName and UpperCode, each null until set, with no checks.
 */
namespace QUASATOR.Model.Reports.Response
{
    public class AllTypeInfoConnectOnceResponse
    {
        public string CName { get; set; }
        public string Code { get; set; }
        public string EName { get; set; }
        public string UpperCode { get; set; }
    }
}
