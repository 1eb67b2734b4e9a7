using System.Linq;

namespace AmazonSPAPISDK.Response
{
    /// <summary>
    /// The shipping address from where the inbound shipment is going.
    /// </summary>
    public class ShipFromAddress
    {
        /// <summary>
        /// Required when the address is first given.
        /// 
        /// On subsequently changing a shipment: Required when changing the address of a shipment, but you can submit an empty string when not making an address change.
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// First line of the address.
        /// </summary>
        public string AddressLine1 { get; set; }
        /// <summary>
        /// Second line of the address.
        /// </summary>
        public string AddressLine2 { get; set; }
        /// <summary>
        /// District or county of the inbound shipment address.
        /// </summary>
        public string DistrictOrCounty { get; set; }
        /// <summary>
        /// City of the inbound shipment address.
        /// </summary>
        public string City { get; set; }
        /// <summary>
        /// State or province code of the inbound shipment address.
        /// </summary>
        public string StateOrProvinceCode { get; set; }
        /// <summary>
        /// Country code ( ISO 3166-1 alpha-2 ) of the inbound shipment address.
        /// </summary>
        public string CountryCode { get; set; }
        /// <summary>
        /// A postal code is a series of letters or digits that is appended to a postal address for the purpose of sorting and delivering mail. Also known as the post code, ZIP code, or ZIP + 4. For more information, refer to http://en.wikipedia.org/wiki/Postal_code.
        /// </summary>
        public string PostalCode { get; set; }
    }
}
