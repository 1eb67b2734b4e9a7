using QUASATOR.Common;

namespace QUASATOR.WebApi.Models
{
    /// <summary>
    /// MessageCode values under the names the controllers use for them. They are the codes that
    /// Config\ErrorCode.config holds: 2000 success, 2001 failure, 4002 parameter error, and the
    /// codes of ResultTypes.
    /// </summary>
    public static class ResultCode
    {
        public const int InsufficientAuthority = (int)ResultTypes.没有权限;
        public const int ValidataFail = (int)ResultTypes.参数有误;
    }

    public static class MessageCode
    {
        public const int OK = 2000;
        public const int Success = 2000;
        public const int Faild = 2001;
        public const int ErrCheckFail = 2001;
        public const int ParaIsEmpty = (int)ResultTypes.参数有误;
    }

    public static class MessageCodeEnum
    {
        public const int OK = 2000;
        public const int Success = 2000;
        public const int EmailValidateError = 2001;
        public const int NoDataError = (int)ResultTypes.参数有误;
        public const int ParameterError = (int)ResultTypes.参数有误;
        public const int ParamsError = (int)ResultTypes.参数有误;
    }

    public static class ApiResultMessage
    {
        public const int Success = 2000;
        public const int Alreadyexists = 2001;
        public const int Validerror = (int)ResultTypes.参数有误;
        public const int Sysexception = (int)ResultTypes.系统错误;
    }

    public static class ResponseCode
    {
        public static class Code
        {
            public const int Success = 2000;
            public const int Failed = 2001;
        }
    }

    public static class ResponseType
    {
        public const int Success = 2000;
        public const int Exception = (int)ResultTypes.系统错误;
    }

    public static class ResultsCode
    {
        public const int Successful = 2000;
        public const int Unsuccessful = 2001;
    }

    public static class ReturnCode
    {
        public const int Success = 2000;
        public const int TheParameterIsWrong = (int)ResultTypes.参数有误;
    }

    public static class RequestCodeStatus
    {
        public const int Success = 2000;
        public const int NoInformationSubmitted = (int)ResultTypes.参数有误;
    }

    public static class CustomExceptionCode
    {
        public const int CustomError = 2001;
        public const int ParameterError = (int)ResultTypes.参数有误;
    }

    public static class ErrorCodeEnum
    {
        public const int InvalidData = (int)ResultTypes.参数有误;
    }

    public static class WarningResultEnum
    {
        public const int Validation = (int)ResultTypes.参数有误;
    }

    /// <summary>
    /// Status of a price change task, stored by name.
    /// </summary>
    public enum AmazonListingChangePriceEnum
    {
        Unsubmit
    }
}
