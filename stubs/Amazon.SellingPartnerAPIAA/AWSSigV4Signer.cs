// Replacement for Amazon.SellingPartnerAPIAA (not served by any package registry): signs a
// RestSharp request with AWS Signature Version 4 for the execute-api service.
using RestSharp;
using System;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Amazon.SellingPartnerAPIAA
{
    public class AWSSigV4Signer
    {
        private const string Algorithm = "AWS4-HMAC-SHA256";
        private const string Service = "execute-api";
        private readonly AWSAuthenticationCredentials credentials;

        public AWSSigV4Signer(AWSAuthenticationCredentials awsAuthenticationCredentials)
        {
            credentials = awsAuthenticationCredentials;
        }

        /// <summary>
        /// Adds the x-amz-date and Authorization headers. The request must already hold its
        /// query parameters and body; host is the host name the request is sent to.
        /// </summary>
        public void Sign(IRestRequest request, string host)
        {
            DateTime now = DateTime.UtcNow;
            string amzDate = now.ToString("yyyyMMdd'T'HHmmss'Z'", CultureInfo.InvariantCulture);
            string scope = now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + "/" + credentials.Region + "/" + Service + "/aws4_request";

            // The path as it goes out (escaped once by Uri), each segment encoded again.
            string path = new Uri(new Uri("https://" + host), request.Resource ?? "").AbsolutePath;
            string canonicalUri = string.Join("/", path.Split('/').Select(UriEncode));

            string canonicalQuery = string.Join("&", request.Parameters
                .Where(p => p.Type == ParameterType.QueryString)
                .Select(p => UriEncode(p.Name) + "=" + UriEncode(p.Value?.ToString() ?? ""))
                .OrderBy(s => s, StringComparer.Ordinal));

            Parameter body = request.Parameters.FirstOrDefault(p => p.Type == ParameterType.RequestBody);
            string payloadHash = Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(body?.Value?.ToString() ?? "")));

            const string signedHeaders = "host;x-amz-date";
            string canonicalRequest = request.Method.ToString() + "\n" + canonicalUri + "\n" + canonicalQuery + "\n"
                + "host:" + host + "\n" + "x-amz-date:" + amzDate + "\n\n" + signedHeaders + "\n" + payloadHash;

            string stringToSign = Algorithm + "\n" + amzDate + "\n" + scope + "\n"
                + Hex(SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(canonicalRequest)));

            byte[] key = Encoding.UTF8.GetBytes("AWS4" + credentials.SecretKey);
            foreach (string part in scope.Split('/'))
                key = HmacSha256(key, part);
            string signature = Hex(HmacSha256(key, stringToSign));

            request.AddHeader("x-amz-date", amzDate);
            request.AddHeader("Authorization", Algorithm + " Credential=" + credentials.AccessKeyId + "/" + scope
                + ", SignedHeaders=" + signedHeaders + ", Signature=" + signature);
        }

        private static byte[] HmacSha256(byte[] key, string data)
        {
            using (var hmac = new HMACSHA256(key))
                return hmac.ComputeHash(Encoding.UTF8.GetBytes(data));
        }

        private static string Hex(byte[] bytes)
        {
            return string.Concat(bytes.Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// RFC 3986 encoding: letters, digits and -_.~ stay, every other UTF-8 byte becomes %XX.
        /// </summary>
        private static string UriEncode(string value)
        {
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(value))
            {
                char c = (char)b;
                if ((c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || (c >= '0' && c <= '9') || c == '-' || c == '_' || c == '.' || c == '~')
                    sb.Append(c);
                else
                    sb.Append('%').Append(b.ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
