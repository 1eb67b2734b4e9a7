// Replacement for the Amazon MWS Products client (MarketplaceWebServiceProducts, which no package
// registry serves): the operation and model members that the callers use. GetMatchingProduct makes
// the signed query to the Products section (2011-10-01) of the service address and reads the answer.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using MarketplaceWebService;
using MarketplaceWebServiceProducts.Model;

namespace MarketplaceWebServiceProducts
{
    public class MarketplaceWebServiceProductsConfig
    {
        /// <summary>The service address; without a path the calls go to /Products/2011-10-01.</summary>
        public string ServiceURL { get; set; }

        public string UserAgent { get; private set; }

        public void SetUserAgent(string applicationName, string applicationVersion)
        {
            UserAgent = (string.IsNullOrEmpty(applicationName) ? "MarketplaceWebServiceProducts" : applicationName) + "/" + applicationVersion + " (Language=C#)";
        }
    }

    public class MarketplaceWebServiceProductsClient
    {
        private readonly MwsConnection connection;

        public MarketplaceWebServiceProductsClient(string applicationName, string applicationVersion, string accessKey, string secretKey, MarketplaceWebServiceProductsConfig config)
        {
            if (config.UserAgent == null) config.SetUserAgent(applicationName, applicationVersion);
            connection = new MwsConnection(config.ServiceURL, "/Products/2011-10-01", "2011-10-01", config.UserAgent, accessKey, secretKey);
        }

        public GetMatchingProductResponse GetMatchingProduct(GetMatchingProductRequest request)
        {
            var parameters = new Dictionary<string, string>
            {
                { "SellerId", request.SellerId },
                { "MWSAuthToken", request.MWSAuthToken },
                { "MarketplaceId", request.MarketplaceId }
            };
            for (int i = 0; request.ASINList?.ASIN != null && i < request.ASINList.ASIN.Count; i++)
            {
                parameters["ASINList.ASIN." + (i + 1)] = request.ASINList.ASIN[i];
            }
            return connection.Call<GetMatchingProductResponse>("GetMatchingProduct", parameters);
        }
    }
}

namespace MarketplaceWebServiceProducts.Model
{
    public class GetMatchingProductRequest
    {
        public string SellerId { get; set; }
        public string MWSAuthToken { get; set; }
        public string MarketplaceId { get; set; }
        public ASINListType ASINList { get; set; }
    }

    public class ASINListType
    {
        public List<string> ASIN { get; set; }
    }

    public class GetMatchingProductResponse
    {
        /// <summary>One result for each ASIN asked for.</summary>
        public List<GetMatchingProductResult> GetMatchingProductResult { get; set; }
    }

    public class GetMatchingProductResult
    {
        public string ASIN { get; set; }
        public Product Product { get; set; }

        public bool IsSetProduct()
        {
            return Product != null;
        }
    }

    public class Product
    {
        public AttributeSetList AttributeSets { get; set; }
        public RelationshipList Relationships { get; set; }

        public bool IsSetAttributeSets()
        {
            return AttributeSets != null;
        }
    }

    public class AttributeSetList
    {
        /// <summary>The attribute sets, each an XmlElement as the service sent it.</summary>
        public List<object> Any { get; set; }
    }

    public class RelationshipList
    {
        /// <summary>The relationships, each an XmlElement as the service sent it.</summary>
        public List<object> Any { get; set; }
    }

    public static class ProductsUtil
    {
        /// <summary>The element as indented XML text.</summary>
        public static string FormatXml(XmlElement element)
        {
            var text = new StringWriter();
            using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
            {
                element.WriteTo(writer);
            }
            return text.ToString();
        }
    }
}
