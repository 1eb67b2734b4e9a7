/*
 * Shapes the JSON replies of inventory-summary, catalog-category and catalog-item lookups.
 * Inventory replies wrap one result, a Pagination and a list of Error, and each summary splits its
 * stock into fulfillable and researching counts. Category replies nest each category's parent
 * chain, and item replies give one entry per ASIN whose dimensions, identifiers, images, product
 * types and relationships are each listed per marketplace. Where JsonProperty attributes appear,
 * Newtonsoft.Json maps the named camelCase or snake_case keys onto PascalCase properties; classes
 * without them rely on the property names matching the keys.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace AmazonSPAPISDK.Response
{

	public class GetInventorySummariesResponse
	{
		/// <summary>
		/// payload, pagination and errors each stay null when absent from the reply.
		/// </summary>
		public GetInventorySummariesResult payload { set; get; }
		public Pagination pagination { set; get; }
		public List<Error> errors { set; get; }
	}
	public class GetInventorySummariesResult
	{
		/// <summary>
		/// One Granularity covers every summary in the list.
		/// </summary>
		public Granularity granularity { set; get; }
		public List<InventorySummary> inventorySummaries { set; get; }
	}

	public class Granularity
	{
		public string granularityType { set; get; }
		public string granularityId { set; get; }
	}
	public class ResearchingQuantity
	{
		/// <summary>
		/// Nothing here checks that the breakdown entries add up to the total, e.g. entries of 2
		/// and 3 beside a total of 6 load as given.
		/// </summary>
		public int totalResearchingQuantity { set; get; }
		public List<ResearchingQuantityEntry> researchingQuantityBreakdown { set; get; }
	}

	public class ResearchingQuantityEntry
	{
		public string name { set; get; }
		public int quantity { set; get; }
	}

	/// <summary>
	/// Stock of one seller SKU in the granularity of the reply.
	/// </summary>
	public class InventorySummary
	{
		public string asin { set; get; }
		public string fnSku { set; get; }
		public string sellerSku { set; get; }
		public string condition { set; get; }
		public string productName { set; get; }
		/// <summary>
		/// totalQuantity and fulfillableQuantity are ints that default to 0 when missing, so a zero
		/// can mean none or not reported.
		/// </summary>
		public int totalQuantity { set; get; }
		public InventoryDetails inventoryDetails { set; get; }
	}

	public class InventoryDetails
	{
		public int fulfillableQuantity { set; get; }
		public ResearchingQuantity researchingQuantity { set; get; }
	}

	public class listCatalogCategoriesResponse
	{
		public List<listCatalogCategoriesPayload> payload { set; get; }
	}

	public class listCatalogCategoriesPayload
	{
		public string ProductCategoryId { set; get; }
		public string ProductCategoryName { set; get; }
		/// <summary>
		/// parent is null for a category with no parent above it.
		/// </summary>
		public listCatalogCategoriesParent parent { set; get; }
	}

	public class listCatalogCategoriesParent
	{
		public string ProductCategoryId { set; get; }
		public string ProductCategoryName { set; get; }
		/// <summary>
		/// The type refers to itself, so following parent until it is null climbs to the root, e.g.
		/// a category with two ancestors yields three names.
		/// </summary>
		public listCatalogCategoriesParent parent { set; get; }
	}

	public class ListingItemInfoResponse
    {
        /// <summary>
        /// Nothing ties NumberOfResults to Items, so loops are sized by Items.Count, after checking
        /// Items for null.
        /// </summary>
        [JsonProperty(PropertyName = "numberOfResults")]
        public int NumberOfResults { get; set; }

        [JsonProperty(PropertyName = "items")]
        public List<ItemsItem> Items { get; set; }

    }

    public class ItemsItem
    {
        [JsonProperty(PropertyName = "asin")]
        public string Asin { get; set; }

        /// <summary>
        /// ListingAttributes keeps only item_name; under default settings Newtonsoft skips the
        /// other attribute keys.
        /// </summary>
        [JsonProperty(PropertyName = "attributes")]
        public ListingAttributes ListingAttributes { get; set; }

        /// <summary>
        /// Each of these lists holds one entry per marketplace tagged with its MarketplaceId, so
        /// one marketplace's data is found by searching the list for that id.
        /// </summary>
        [JsonProperty(PropertyName = "dimensions")]
        public List<DimensionsItem> Dimensions { get; set; }

        [JsonProperty(PropertyName = "identifiers")]
        public List<IdentifiersItem> Identifiers { get; set; }

        [JsonProperty(PropertyName = "images")]
        public List<ImagesItem> Images { get; set; }

        [JsonProperty(PropertyName = "productTypes")]
        public List<ProductTypesItem> ProductTypes { get; set; }

        [JsonProperty(PropertyName = "Relationships")]
        public List<RelationshipsItem> relationships { get; set; } 

    }



    public class ListingAttributes
    {
        /// <summary>
        /// item_name is an array of objects whose value key holds the title, so one title is read
        /// as ListingItems[0].Title once the list is known to be non-empty.
        /// </summary>
        [JsonProperty(PropertyName = "item_name")]
        public List<ListingItemName> ListingItems { get; set; }
    }

    public class ListingItemName
    {
        [JsonProperty(PropertyName = "value")]
        public string Title { get; set; }
    }

    public class ListingItemDimension
    {
        [JsonProperty(PropertyName = "unit")]
        public string Unit { get; set; }

        /// <summary>
        /// Value is a decimal, so a size such as 12.7 keeps its exact decimal digits; Unit is a
        /// free string and no conversion happens here.
        /// </summary>
        [JsonProperty(PropertyName = "value")]
        public decimal Value { get; set; }
    }
    
    /// <summary>
    /// ListingItem and Package hold the same four measurements; DimensionsItem keeps one of each
    /// for the same marketplace.
    /// </summary>
    public class ListingItem
    {
        [JsonProperty(PropertyName = "height")]
        public ListingItemDimension Height { get; set; }

        [JsonProperty(PropertyName = "length")]
        public ListingItemDimension Length { get; set; }

        [JsonProperty(PropertyName = "width")]
        public ListingItemDimension Width { get; set; }

        [JsonProperty(PropertyName = "weight")]
        public ListingItemDimension Weight { get; set; }
    }
    
    public class Package
    {
        [JsonProperty(PropertyName = "height")]
        public ListingItemDimension Height { get; set; }

        [JsonProperty(PropertyName = "length")]
        public ListingItemDimension Length { get; set; }

        [JsonProperty(PropertyName = "weight")]
        public ListingItemDimension Weight { get; set; }

        [JsonProperty(PropertyName = "width")]
        public ListingItemDimension Width { get; set; }
    }
    
    public class DimensionsItem
    {
        [JsonProperty(PropertyName = "marketplaceId")]
        public string MarketplaceId { get; set; }

        [JsonProperty(PropertyName = "item")]
        public ListingItem Item { get; set; }

        [JsonProperty(PropertyName = "package")]
        public Package Package { get; set; }
    }

    public class ListingItemIdentifiersItem
    {
        /// <summary>
        /// Each identifier is a type-and-code pair, and a marketplace can list several.
        /// </summary>
        [JsonProperty(PropertyName = "identifierType")]
        public string IdentifierType { get; set; }

        [JsonProperty(PropertyName = "identifier")]
        public string Identifier { get; set; }
    }
    
   public class IdentifiersItem
    {
        [JsonProperty(PropertyName = "marketplaceId")]
        public string MarketplaceId { get; set; }

        [JsonProperty(PropertyName = "identifiers")]
        public List<ListingItemIdentifiersItem> Identifiers { get; set; }
    }
  
    
    public class ListingItemImagesItem
    {
        [JsonProperty(PropertyName = "variant")]
        public string Variant { get; set; }

        [JsonProperty(PropertyName = "link")]
        public string Link { get; set; }

        /// <summary>
        /// Height and Width are ints that read as 0 when missing; Variant tells images of the same
        /// item apart.
        /// </summary>
        [JsonProperty(PropertyName = "height")]
        public int Height { get; set; }

        [JsonProperty(PropertyName = "width")]
        public int Width { get; set; }
    }

    public class ImagesItem
    {
        [JsonProperty(PropertyName = "marketplaceId")]
        public string MarketplaceId { get; set; }

        [JsonProperty(PropertyName = "images")]
        public List<ListingItemImagesItem> Images { get; set; }
    }
    
    public class ProductTypesItem
    {
        [JsonProperty(PropertyName = "marketplaceId")]
        public string MarketplaceId { get; set; }

        [JsonProperty(PropertyName = "productType")]
        public string ProductType { get; set; }
    }

    
    
    public class VariationTheme
    {
        /// <summary>
        /// Attributes and Theme are plain strings, with no check against a fixed set.
        /// </summary>
        [JsonProperty(PropertyName = "attributes")]
        public List<string> Attributes { get; set; }

        [JsonProperty(PropertyName = "theme")]
        public string Theme { get; set; }
    }
    public class ListingItemRelationshipsItem
    {
        /// <summary>
        /// ParentAsins is a list, so one item can name several parents; Type is a raw string, not
        /// an enum.
        /// </summary>
        [JsonProperty(PropertyName = "parentAsins")]
        public List<string> ParentAsins { get; set; }

        [JsonProperty(PropertyName = "type")]
        public string Type { get; set; }

        [JsonProperty(PropertyName = "variationTheme")]
        public VariationTheme VariationTheme { get; set; }
    }


    public class RelationshipsItem
    {
        [JsonProperty(PropertyName = "marketplaceId")]
        public string MarketplaceId { get; set; }

        [JsonProperty(PropertyName = "relationships")]
        public List<ListingItemRelationshipsItem> Relationships { get; set; }
    }
   
}
