/*
 * Serves product-management POST endpoints. Each endpoint resolves the caller's token through
 * authBussiness and throws TokenException when it resolves to null. Most endpoints then build a
 * ProductManageBussiness bound to that token and wrap its result in a ReturnResponse. The read
 * endpoints pass data straight through, and UpdateMoreProductInfoStr turns bad input and business
 * exceptions into an error code. UploadAppendix stores the first multipart file under a
 * company-scoped key with a GUID suffix and returns an appendix record that points at it.
 */
using QUASATOR.Business.BaseData;
using QUASATOR.Common;
using QUASATOR.Common.Method;
using QUASATOR.Model;
using QUASATOR.Model.BaseData.Request;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using QUASATOR.WebApi.Filters;
using QUASATOR.WebApi.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net.Http;
using System.Web;
using System.Web.Http;

namespace QUASATOR.WebApi.Controllers.BaseData
{
    /// <summary>
    /// 产品管理
    /// </summary>
    public partial class ProductManageController : BaseController
    {
        /// <summary>
        /// 通过供应商ID获取币种；
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "1010")]
        [HttpPost]
        public IHttpActionResult GetCurrecyCodeByVendor(Vendor request)
        {
            ReturnResponse<string> response = new ReturnResponse<string>();

            // The token has to be resolved before the business object is built, because
            // ProductManageBussiness takes the token in its constructor.
            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            ProductManageBussiness bussiness = new ProductManageBussiness(token);

            // The request must be non-null because VendorID is read directly. The currency code
            // returned by the business layer becomes Data unchanged.
            string currency = bussiness.GetCurrecyCodeByVendorID(request.VendorID);
            response.Data = currency;
            return response.GetResponse();
        }


        /// <summary>
        /// 判断是否设置零成本,默认是 false
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "1010")]
        [HttpPost]
        public IHttpActionResult GetIsSetPPriceZero()
        {

            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            ReturnResponse<bool> response = new ReturnResponse<bool>();

            ProductManageBussiness bussiness = new ProductManageBussiness(token);
            // The flag is passed through as-is. On the response side it defaults to false until
            // this assignment.
            bool listString = bussiness.GetIsSetPPriceZero();
            response.Data = listString;
            return response.GetResponse();
        }

        /// <summary>
        /// 获取申报国家地区列表
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "1010")]
        [HttpPost]
        public IHttpActionResult GetDeclaredCountryList()
        {

            TokenResponse token = authBussiness.GetTokenResponse(Token());

            if (token == null)
            {
                throw new TokenException("");
            }
            ReturnResponse<DataListResponse<CodeDeclaredCountry>> response = new ReturnResponse<DataListResponse<CodeDeclaredCountry>>();
            DataListResponse<CodeDeclaredCountry> rel = new DataListResponse<CodeDeclaredCountry>();

            ProductManageBussiness bussiness = new ProductManageBussiness(token);
            // ToDataList converts the business result into CodeDeclaredCountry items. Only List is
            // set here, so Total keeps its default.
            rel.List = bussiness.GetDeclaredCountryList().ToDataList<CodeDeclaredCountry>();
            response.Data = rel;
            return response.GetResponse();
        }

        /// <summary>
        /// 查询组合SKU组合明细
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "101002")]
        [HttpPost]
        public IHttpActionResult GetComboDetailList(QueryComboDetailRequest request)
        {

            TokenResponse token = authBussiness.GetTokenResponse(Token());

            if (token == null)
            {
                throw new TokenException("");
            }
            ReturnResponse<DataListResponse<ComboProductDetail>> response = new ReturnResponse<DataListResponse<ComboProductDetail>>();

            ProductManageBussiness bussiness = new ProductManageBussiness(token);
            DataListResponse<ComboProductDetail> datalist = bussiness.GetComboDetailList(request);
            // Only Total and List are copied into a fresh DataListResponse, so no other member of
            // datalist reaches the caller.
            response.Data = new DataListResponse<ComboProductDetail>();
            response.Data.Total  = datalist.Total;
            response.Data.List = datalist.List;
            return response.GetResponse();
        }

        /// <summary>
        /// 获取产品更多信息列表
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "1010")]
        [HttpPost]
        public IHttpActionResult GetMoreProductInfoStr()
        {

            TokenResponse token = authBussiness.GetTokenResponse(Token());
            if (token == null)
            {
                throw new TokenException("");
            }
            ReturnResponse<string> response = new ReturnResponse<string>();

            ProductManageBussiness bussiness = new ProductManageBussiness(token);
            string listString = bussiness.GetMoreProductInfoStr();
            response.Data = listString;
            return response.GetResponse();
        }



        /// <summary>
        /// 更新产品更多信息列表
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "1010")]
        [HttpPost]
        public IHttpActionResult UpdateMoreProductInfoStr(SaveMoreProductInfoRequest request)
        {
            ReturnResponse<long> response = new ReturnResponse<long>();
            TokenResponse token = authBussiness.GetTokenResponse(Token());

            if (token == null)
            {
                throw new TokenException("");
            }

            // A null request or a null MoreInfoStr returns CustomError without calling the
            // business layer. An empty string still passes this check and is saved.
            if (request == null || request.MoreInfoStr == null)
            {
                response.MessageCode = (int)CustomExceptionCode.CustomError;
                response.MessageContent = "参数传递错误";
                return response.GetResponse();
            }
            // Any exception from the update is reported as CustomError with its own message. On
            // success, Data stays at the long default of 0.
            try
            {
                ProductManageBussiness bussiness = new ProductManageBussiness(token);
                bussiness.UpdateMoreProductInfoStr(request.MoreInfoStr);
            }
            catch (Exception ex)
            {
                response.MessageCode = (int)CustomExceptionCode.CustomError;
                response.MessageContent = ex.Message;
                return response.GetResponse();
            }
            return response.GetResponse();
        }


        /// <summary>
        /// 上传附件
        /// </summary>
        /// <returns></returns>
        [ModulePrivilegeAuthorize(ModulesID = "101008")]
        [HttpPost]
        public IHttpActionResult UploadAppendix()
        {
            TokenResponse token = authBussiness.GetTokenResponse(Token());

            if (token == null)
            {
                throw new TokenException("");
            }
            ReturnResponse<BizProductIPRAppendix> response = new ReturnResponse<BizProductIPRAppendix>() { };

            // A non-multipart body is rejected with ParameterError before the file collection is
            // read.
            if (!Request.Content.IsMimeMultipartContent())
            {
                response.MessageCode = (int)CustomExceptionCode.ParameterError;
                response.MessageContent = "请求格式不正确，请求头设置Content-Type:multipart/form-data";
                return response.GetResponse();
            }

            // Files come from the ASP.NET request rather than Request.Content. Only the first file
            // is used below, and any extra files are ignored.
            HttpFileCollection fileCollection = HttpContext.Current.Request.Files;
            if (fileCollection.Count == 0)
            {
                response.MessageCode = (int)CustomExceptionCode.CustomError;
                response.MessageContent = "未检测到上传的文件";
                return response.GetResponse();
            }
            try
            {
                string fileName = fileCollection[0].FileName;
                // Slashes are turned into backslashes so that Path.GetFileName strips a client
                // path written with either separator. For example, "C:/docs/spec.v2.PDF" becomes
                // "spec.v2.PDF".
                string baseFileName = Path.GetFileName(fileName.Replace('/', '\\'));

                // The last dot splits the stem from the extension, and the extension is
                // lower-cased. For example, "spec.v2.PDF" gives the stem "spec.v2" and the
                // extension ".pdf".
                int dotIndex = baseFileName.LastIndexOf(".");
                string fileNameExt = dotIndex >= 0 ? baseFileName.Substring(dotIndex).ToLower() : "";

                // A GUID goes between the stem and the extension so that repeat uploads of the
                // same name get different keys. "spec.v2.PDF" becomes "spec.v2_<guid>.pdf",
                // "README" becomes "README_<guid>", and ".env" becomes "_<guid>.env".
                string fileNeedUpload = (dotIndex >= 0 ? baseFileName.Substring(0, dotIndex) : baseFileName) + "_" + DefaultFunction.GetGuid() + fileNameExt;

                // The key is prefixed with the company ID and "/ProductItem/", so each company's
                // files sit under their own path.
                string key = token.CompanyID.ToString() + "/ProductItem/" + fileNeedUpload;

                // The file's input stream is uploaded under the unescaped key. A failed upload
                // returns CustomError carrying the helper's MessageData text.
                Model.BaseData.ReturnResponse uploadrel = new AliOssHelper().UploadFile(key, fileCollection[0].InputStream);

                if (!uploadrel.IsSuccess)
                {
                    response.MessageCode = (int)CustomExceptionCode.CustomError;
                    response.MessageContent = uploadrel.MessageData.ToString();
                    return response.GetResponse();
                }
                // The URL repeats the key's path, but the file name is passed through
                // Uri.EscapeDataString. Characters such as spaces are therefore percent-encoded in
                // the link while the stored key keeps them raw.
                string url = "https://product-files.example/" + token.CompanyID.ToString() + "/ProductItem/" + Uri.EscapeDataString(fileNeedUpload);

                // AppendixName keeps the client's original file name, while AppendixUrl points to
                // the GUID-suffixed copy. RecordID is a separate GUID, and the record is only
                // returned here, not saved.
                response.Data = new BizProductIPRAppendix()
                {
                    RecordID = DefaultFunction.GetGuid(),
                    AppendixName = fileName,
                    AppendixUrl = url,
                    InputUserID =token.UserID,
                    InputDate = DateTime.Now
                };


            }
            catch  (Exception ex)
            {
                // Any exception during naming or upload, such as a stream error, is reported as
                // ParameterError with the exception message.
                response.MessageCode = (int)CustomExceptionCode.ParameterError;
                response.MessageContent = ex.Message ;
                return response.GetResponse();
            }


            

            // This is reached only on success, with Data holding the new appendix record.
            return response.GetResponse();
        }
    }
}
