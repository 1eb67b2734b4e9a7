/*
 * Gathers, under several names and types, the status codes the controllers return: 2000 for
 * success, 2001 for a plain failure, and the rest taken from ResultTypes so that they follow that
 * enum. Several names share one value, so within an enum a value maps back to more than one
 * member, and Enum.ToString or parsing may give a different name of the same value.
 */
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
        /// <summary>
        /// Both constants take their value from ResultTypes, so changing that enum changes these
        /// codes too.
        /// </summary>
        public const int InsufficientAuthority = (int)ResultTypes.没有权限;
        public const int ValidataFail = (int)ResultTypes.参数有误;
    }

    public static class MessageCode
    {
        /// <summary>
        /// OK and Success are both 2000, and Faild and ErrCheckFail are both 2001, so a caller may
        /// compare against either name.
        /// </summary>
        public const int OK = 2000;
        public const int Success = 2000;
        public const int Faild = 2001;
        public const int ErrCheckFail = 2001;
        public const int ParaIsEmpty = (int)ResultTypes.参数有误;
    }

    public enum MessageCodeEnum
    {
        /// <summary>
        /// OK and Success share 2000, and the last three members share one ResultTypes value, so
        /// printing NoDataError may give ParameterError or ParamsError.
        /// </summary>
        OK = 2000,
        Success = 2000,
        EmailValidateError = 2001,
        NoDataError = (int)ResultTypes.参数有误,
        ParameterError = (int)ResultTypes.参数有误,
        ParamsError = (int)ResultTypes.参数有误
    }

    public enum ApiResultMessage
    {
        Success = 2000,
        Alreadyexists = 2001,
        Validerror = (int)ResultTypes.参数有误,
        Sysexception = (int)ResultTypes.系统错误
    }

    public static class ResponseCode
    {
        /// <summary>
        /// Code is nested, so callers write ResponseCode.Code.Success.
        /// </summary>
        public enum Code
        {
            Success = 2000,
            Failed = 2001
        }
    }

    public static class ResponseType
    {
        public const int Success = 2000;
        public const int Exception = (int)ResultTypes.系统错误;
    }

    public enum ResultsCode
    {
        Successful = 2000,
        Unsuccessful = 2001
    }

    public enum ReturnCode
    {
        Success = 2000,
        TheParameterIsWrong = (int)ResultTypes.参数有误
    }

    public enum RequestCodeStatus
    {
        Success = 2000,
        NoInformationSubmitted = (int)ResultTypes.参数有误
    }

    public enum CustomExceptionCode
    {
        CustomError = 2001,
        ParameterError = (int)ResultTypes.参数有误
    }

    public enum ErrorCodeEnum
    {
        InvalidData = (int)ResultTypes.参数有误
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
        /// <summary>
        /// This is the only member. The value is stored by name, so renaming it would stop stored
        /// rows from matching.
        /// </summary>
        Unsubmit
    }
}
