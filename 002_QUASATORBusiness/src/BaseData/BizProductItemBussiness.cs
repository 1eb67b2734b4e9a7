/*
 * Builds the image URL for a product code. It returns a known external URL unchanged when one is
 * given, a placeholder image when there is a server but no current URL, or otherwise a path on the
 * image server derived from the escaped code.
 */
using QUASATOR.Business;
using QUASATOR.Common;
using QUASATOR.Model.BaseData.Response;
using QUASATOR.Model.Response;
using SqlSugar;
using System;

namespace QUASATOR.Business.BaseData
{
    public class BizProductItemBussiness : BaseBussiness
    {
        public BizProductItemBussiness()
        {
            tokenResponse.DBconnstr = MainDBConn;
        }
        public BizProductItemBussiness(TokenResponse token)
        {
            this.tokenResponse = token;
        }
        public string GenerateProductImageUrl(string CompanyID, string ProductCode, string ImageServer, int Size, string curImageUrl)
        {
            ProductCode = ProductCode.Replace("'", "%27").Replace("(", "%28").Replace(")", "%29").Replace("!", "%21").Replace("+", "%2B").Replace("#", "%23");
            // Characters that cannot appear in file paths become $10$ to $18$ tokens, so "AB/12"
            // becomes "AB$10$12".
            ProductCode = ProductCode.Replace("/", "$10$").Replace("\\", "$11$").Replace(":", "$12$").Replace("*", "$13$").Replace("?", "$14$").Replace("\"", "$15$").Replace("<", "$16$").Replace(">", "$17$").Replace("|", "$18$");
            // A configured server with an empty current URL yields the placeholder before any
            // product path is considered.
            if (!string.IsNullOrEmpty(ImageServer) && string.IsNullOrEmpty(curImageUrl))
            {
                return ImageServer + "/SystemImage/no-img.jpg";
            }
            else
                if (!string.IsNullOrEmpty(curImageUrl))
            {
                if (curImageUrl.ToLower().Contains("img.productimages.example") || curImageUrl.ToLower().Contains("productimages.oss.example") || curImageUrl.ToLower().Contains("ssl-images-amazon.com"))
                {
                    return curImageUrl;
                }
            }
            if (!string.IsNullOrEmpty(ImageServer) && ProductCode.Length >= 2)
            {
                return ImageServer + "/" + CompanyID + "/" + ProductCode.Trim().Substring(0, 2).Trim() + "/" + ProductCode + "/" + ProductCode + "_" + Size.ToString() + ".jpg";
            }
            return string.Empty;
        }
    }
}
