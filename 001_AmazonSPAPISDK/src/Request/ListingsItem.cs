/*
 * Plain property classes describe listing attributes and a few request shapes. Each attribute on
 * attributes is a list of entries, each tagged with a marketplace_id and, for text fields, a
 * language_tag, so one listing can carry different values per marketplace and language. Dimension
 * entries nest Width, Length and Height objects, and single-value attributes reuse
 * CommonAttributes<T> with T set to string or bool. The SendMessageContent constructor is the only
 * behavior here.
 */
using System.Collections.Generic;
using AmazonSPAPISDK.Response;

namespace AmazonSPAPISDK.Request
{
    public class Variation_themeItem
    {
        public string name { get; set; }
        public string marketplace_id { get; set; }
    }

    public class ManufacturerItem
    {
        public string language_tag { get; set; }
        public string value { get; set; }
        public string marketplace_id { get; set; }
    }

    public class Recommended_browse_nodesItem
    {
        public string value { get; set; }
        public string marketplace_id { get; set; }
    }

    public class Bullet_pointItem
    {
        public string language_tag { get; set; }
        public string value { get; set; }
        public string marketplace_id { get; set; }
    }

    /// <summary>
    /// value is an int, so fractional measurements cannot be stored; an unset value reads as 0 and
    /// an unset unit as null.
    /// </summary>
    public class Width
    {
        public string unit { get; set; }
        public int value { get; set; }
    }

    public class Length
    {
        public string unit { get; set; }
        public int value { get; set; }
    }

    public class Height
    {
        public string unit { get; set; }
        public int value { get; set; }
    }

    public class Item_dimensionsItem
    {
        public Width width { get; set; }
        public Length length { get; set; }
        public Height height { get; set; }
        public string marketplace_id { get; set; }
    }

    public class BrandItem
    {
        public string language_tag { get; set; }
        public string value { get; set; }
        public string marketplace_id { get; set; }
    }

    public class Generic_keywordItem
    {
        public string language_tag { get; set; }
        public string value { get; set; }
        public string marketplace_id { get; set; }
    }

    public class Item_nameItem
    {
        public string language_tag { get; set; }
        public string value { get; set; }
        public string marketplace_id { get; set; }
    }

    public class product_description
    {
        public string language_tag { get; set; }
        public string value { get; set; }
        public string marketplace_id { get; set; }
    }

    public class Product_site_launch_dateItem
    {
        public string value { get; set; }
        public string marketplace_id { get; set; }
    }

    public class Number_of_itemsItem
    {
        /// <summary>
        /// An int count that reads as 0 when not set, which cannot be told apart from an explicit
        /// zero.
        /// </summary>
        public int value { get; set; }
        public string marketplace_id { get; set; }
    }

    public class SizeItem
    {
        public string value { get; set; }
        public string marketplace_id { get; set; }
    }

    /// <summary>
    /// Every property starts null, so code building this object must create each list it fills, and
    /// unset attributes stay null rather than empty.
    /// </summary>
    public class attributes
    {
        public List<Variation_themeItem> variation_theme { get; set; }
        public List<ManufacturerItem> manufacturer { get; set; }
        public List<Recommended_browse_nodesItem> recommended_browse_nodes { get; set; }
        public List<Bullet_pointItem> bullet_point { get; set; }
        public List<Item_dimensionsItem> item_dimensions { get; set; }
        /// <summary>
        /// Package dimensions reuse the item dimension shape, so each nested measure is null until
        /// assigned.
        /// </summary>
        public List<Item_dimensionsItem> item_package_dimensions { get; set; }
        public List<BrandItem> brand { get; set; }
        public List<Generic_keywordItem> generic_keyword { get; set; }
        public List<Item_nameItem> item_name { get; set; }
        public List<Product_site_launch_dateItem> product_site_launch_date { get; set; }
        public List<Number_of_itemsItem> number_of_items { get; set; }
        public List<SizeItem> size { get; set; }
        public List<product_description> product_description { get; set; }
        public List<CommonAttributes<string>> supplier_declared_dg_hz_regulation { get; set; }
        public List<CommonAttributes<bool>> batteries_required { get; set; }
        public List<CommonAttributes<string>> part_number { get; set; }
        public List<CommonAttributes<bool>> batteries_included { get; set; }
        public List<CommonAttributes<string>> color { get; set; }
        public List<CommonAttributes<string>> material { get; set; }
        public List<Dimension> item_package_weight { get; set; }
        public List<Dimension> item_weight { get; set; }
    }
    /// <summary>
    /// Entry for attributes needing only a value and a marketplace; with T as bool an unset value
    /// reads as false.
    /// </summary>
    public class CommonAttributes<T>
    {
        public T value { get; set; }
        public string marketplace_id { get; set; }
    }

    public class getPrepInstructionsRequest
    {
        public string ShipToCountryCode { get; set; }
        public List<string> SellerSKUList { get; set; }
        public List<string> ASINList { get; set; }
    }

    /// <summary>
    /// Shares its name with the class of that name in AmazonSPAPISDK.Response; this one lists
    /// invalid SKUs and has no errors field, so code that sees both namespaces must qualify the
    /// name.
    /// </summary>
    public class GetPrepInstructionsResponse
    {
        public List<SKUPrepInstructions> SKUPrepInstructionsList { get; set; }
        public List<string> InvalidSKUList { get; set; }
    }
    public class SendMessageRequest
    {
    }
    public class SendMessageContent
    {
        /// <summary>
        /// The only constructor takes the message body, so every instance starts with its text; the
        /// setter still allows later changes.
        /// </summary>
        public SendMessageContent(string content) => this.text = content;
        public string text { get; set; }
    }
    /// <summary>
    /// Underlying values run 0 through 6 in declaration order, so reordering or inserting members
    /// changes any numeric form of them.
    /// </summary>
    public enum SendMessageType
    {
        confirmCustomizationDetails,
        confirmDeliveryDetails,
        confirmServiceDetails,
        legalDisclosure,
        negativeFeedbackRemoval,
        unexpectedProblem,
        invoice
    }
}
