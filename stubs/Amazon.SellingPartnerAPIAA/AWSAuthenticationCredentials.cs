// Replacement for Amazon.SellingPartnerAPIAA (not served by any package registry): the AWS
// credentials that AWSSigV4Signer signs with.
namespace Amazon.SellingPartnerAPIAA
{
    public class AWSAuthenticationCredentials
    {
        public string AccessKeyId { get; set; }
        public string SecretKey { get; set; }
        public string Region { get; set; }
    }
}
